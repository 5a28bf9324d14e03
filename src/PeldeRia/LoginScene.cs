using Apollo;

namespace PeldeRia
{
    /// <summary>
    /// Waits for the account to sign in; the battle flow moves on to the battle scene when the
    /// server starts a match.
    /// </summary>
    public class LoginScene : GameScene
    {
        private bool mSignedIn;

        public override void OnEnter()
        {
            if (PlayerManager.GetSingleton().pHero == null)
            {
                PlayerManager.GetSingleton().pHero = new Player(new PlayerData(), AirplaneColor.Null);
            }
            ReadAccount();
        }

        public override void OnUpdate()
        {
            if (!mSignedIn)
            {
                ReadAccount();
            }
        }

        private void ReadAccount()
        {
            ApolloAccountInfo tempInfo = new ApolloAccountInfo();
            if (IApollo.Instance.GetAccountService().GetRecord(ref tempInfo) == ApolloResult.Success)
            {
                mSignedIn = true;
                Log.Info("LoginScene: signed in as " + tempInfo.OpenId);
            }
        }
    }
}
