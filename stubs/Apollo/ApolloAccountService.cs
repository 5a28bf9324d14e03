// Stand-in for the Apollo sign-in service: starts signed out; Login/Logout are the stand-in's own (host and tests).
namespace Apollo
{
    public enum ApolloResult
    {
        Success,
        NeedLogin
    }

    public enum ApolloPlatform
    {
        None,
        QQ,
        Wechat
    }

    public class ApolloAccountInfo
    {
        public string OpenId;
        public ApolloPlatform Platform;
    }

    public interface IApolloAccountService
    {
        ApolloResult GetRecord(ref ApolloAccountInfo info);
        void Login(ApolloPlatform platform, string openId);
        void Logout();
    }

    internal class ApolloAccountService : IApolloAccountService
    {
        private ApolloPlatform mPlatform;
        private string mOpenId;

        public ApolloResult GetRecord(ref ApolloAccountInfo info)
        {
            if (mPlatform == ApolloPlatform.None)
                return ApolloResult.NeedLogin;
            info.OpenId = mOpenId;
            info.Platform = mPlatform;
            return ApolloResult.Success;
        }

        public void Login(ApolloPlatform platform, string openId)
        {
            mPlatform = platform;
            mOpenId = openId;
        }

        public void Logout()
        {
            mPlatform = ApolloPlatform.None;
            mOpenId = null;
        }
    }
}
