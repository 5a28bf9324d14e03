// Stand-in for the Apollo SDK's entry point: hands out its pay and account services.
namespace Apollo
{
    public enum ApolloServiceType
    {
        APOLLO_SERVICE_PAY
    }

    public class IApollo
    {
        public static readonly IApollo Instance = new IApollo();

        private readonly IApolloAccountService mAccountService = new ApolloAccountService();

        public object GetService(ApolloServiceType type)
        {
            return type == ApolloServiceType.APOLLO_SERVICE_PAY ? ApolloPayService.Instance : null;
        }

        public IApolloAccountService GetAccountService()
        {
            return mAccountService;
        }
    }
}
