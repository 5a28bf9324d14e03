/*
 * Reads the signed-in account's record from the account service and reports its platform as a
 * LoginType.
 */
namespace BELRODEX.UIController
{
    public enum LoginType
    {
        None,
        LoginByQQ,
        LoginByWeiXin
    }

    /// <summary>
    /// The login type of the account signed in through the sign-in SDK.
    /// </summary>
    public class PlayerLoginDataMgr
    {
        private static PlayerLoginDataMgr mInstance;

        /// <summary>
        /// Created on the first call and kept for the rest of the run.
        /// </summary>
        public static PlayerLoginDataMgr GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new PlayerLoginDataMgr();
            }
            return mInstance;
        }

        public LoginType GetLoginType()
        {
            Apollo.ApolloAccountInfo tempInfo = new Apollo.ApolloAccountInfo();
            // A failed read, including the case of no record, means no login.
            if (Apollo.IApollo.Instance.GetAccountService().GetRecord(ref tempInfo) != Apollo.ApolloResult.Success)
            {
                return LoginType.None;
            }
            // Only the two platforms listed map to a type; any other reads as None.
            switch (tempInfo.Platform)
            {
                case Apollo.ApolloPlatform.QQ:
                    return LoginType.LoginByQQ;
                case Apollo.ApolloPlatform.Wechat:
                    return LoginType.LoginByWeiXin;
                default:
                    return LoginType.None;
            }
        }
    }
}
