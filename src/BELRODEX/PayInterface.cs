/*
 * Wraps the Apollo pay service for two purchase kinds: diamonds bought with game currency, and a
 * monthly privilege. One shared instance is handed out by GetSingle, and InitPayEnvironment
 * fetches and initializes the pay service before any purchase. GameCurrencyPay checks the stored
 * account record first. It then swaps in a response handler and starts the payment. A successful
 * response adds the saved amount to the hero's diamonds and raises a network event. A relogin
 * response opens a dialog whose OK logs the player out and returns to the login scene. Each
 * purchase calls ClearPayEvent before attaching its own handler to PayEvent.
 */
using UnityEngine;
using Protocol;
using PeldeRia;

namespace BELRODEX
{
    public class PayInterface
    {
        /// <summary>
        /// Created on the first GetSingle call and reused by every later call.
        /// </summary>
        private static PayInterface mSingle;
        /// <summary>
        /// Set only by InitPayEnvironment; the purchase methods go through
        /// ApolloPayService.Instance instead of this field.
        /// </summary>
        private Apollo.IApolloPayService mApolloPayService;
        public PayInterface()
        {
            
        }
        //获取付款的单例
        public static PayInterface GetSingle()
        {
            if(mSingle == null)
            {
                mSingle = new PayInterface();
            }
            return mSingle;
        }
        //用于初始化付款的接口
        public void InitPayEnvironment()
        {
			Log.Info("PayInterface.cs InitPayEnvironment");
            // The as cast yields null when the returned service is absent or is not a pay service,
            // and the next check catches that case.
            mApolloPayService =  Apollo.IApollo.Instance.GetService(Apollo.ApolloServiceType.APOLLO_SERVICE_PAY) as Apollo.IApolloPayService;
            
            if (mApolloPayService == null)
            {
                Log.Error("InitMiDas fail ");
                return;
            }
			Log.Info("PayInterface.cs InitPayEnvironment InitMiDas scuess");
            Apollo.RegisterInfo oRegInfo = new Apollo.RegisterInfo();
            // Registers against the release environment with logging turned off (enableLog = 0).
            oRegInfo.environment = "release";
            oRegInfo.enableLog = 0;
            bool bRet = mApolloPayService.Initialize(oRegInfo);

            if (!bRet)
            {
                Log.Error("PayInterface.cs IApolloPayService.Initialize fail");
                return;
            }
			Log.Info("PayInterface.cs IApolloPayService.Initialize success");
        }

        /// <summary>
        /// Callback for the expired-login dialog; only OK does anything, and other actions leave
        /// the player where they are.
        /// </summary>
        private void TokenExpireCallback(PeldeRia.UI.DialogAction varAction, object varParam)
        {
            switch (varAction)
            {
                case PeldeRia.UI.DialogAction.OK:
                    // Steps run in this order: the hero gets a logout event, all dialogs close,
                    // then the scene switches to login.
                    PlayerManager.GetSingleton().pHero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_NotifyUserLogout));
                    WindowManager.GetSingleton().CloseAllDialogs();
                    
                    BELRODEXMainService.GetSingleton().GotoScene(BELRODEXSceneType.LoginScene);   
                    break;
            };
        }
        //这个是用于购买钻石的
        public void GameCurrencyPay(Apollo.PayInfo varPayInfo)
        {
			Log.Info("PayInterface.cs GameCurrencyPay");
			if (varPayInfo == null)
			{
				Log.Error("PayInterface.cs GameCurrencyPay varPayInfo is null");
			}
            Apollo.IApolloAccountService mAccountService_ = Apollo.IApollo.Instance.GetAccountService();
            Apollo.ApolloAccountInfo accoutInfo = new Apollo.ApolloAccountInfo();
            // Reading the account record gates the purchase; any result other than Success is
            // treated as an expired login, shows the dialog, and Pay is never called.
            Apollo.ApolloResult ret = mAccountService_.GetRecord(ref accoutInfo);

            if (ret != Apollo.ApolloResult.Success)
            {
                PeldeRia.WindowManager.GetSingleton().OpenConfirmDialog(
                    Localization.Get("Shop text_1018"), TokenExpireCallback, true);
				Log.Info("PayInterface.cs GameCurrencyPay before call ApolloPayService.Pay, result != ApolloResult.Success");
                return;
            }
			// Runs before the handler is attached, so the handler below is the one tied to this
			// purchase's response.
			Apollo.ApolloPayService.Instance.ClearPayEvent(); 
      		Apollo.ApolloPayService.Instance.PayEvent+=delegate(Apollo.ApolloBufferBase payResponseInfo)
			{
				Log.Info ("PayInterface.cs PayResp: recv pay callback");
				Apollo.ApolloPayResponseInfo payResp = payResponseInfo as Apollo.ApolloPayResponseInfo;
				if(payResp == null) {
					Log.Debug ("PayInterface.cs PayResp: ApolloPayResponseInfo null");
					return;
				}
				Log.Info("PayInterface.cs payResp.needRelogin : " + payResp.needRelogin );
				Log.Info("PayInterface.cs payResp.result : " + payResp.result );

				// Example: with a balance of 100 and realSaveNum 60, diamondNum becomes 160, then
				// NE_NotifyBeanAndDiamond tells listeners to refresh.
				if(payResp.result == Apollo.ApolloPayRet.Success)
				{
					Log.Info("PayInterface.cs PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum1 = " + PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
				    PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum += payResp.realSaveNum;
					Log.Info("PayInterface.cs happyDiamontNum = " + PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
				    NetWorkEventManager.GetSingleton().NotifyNetWorkEvent(new NetWorkEvent(NetWorkEventType.NE_NotifyBeanAndDiamond));

                }
                else if (payResp.needRelogin == 1)
                {
                    // Reached only when the payment did not succeed and the response asks for a
                    // relogin.
                    PeldeRia.WindowManager.GetSingleton().OpenConfirmDialog(
                                        Localization.Get("Shop text_1018"), TokenExpireCallback, true);
                }
                // Sent for every response that casts to ApolloPayResponseInfo, success or failure,
                // with the result code as the integer argument.
                TSDKService.ReportEvent((uint)TSDKService.RptCmd.RPT_CMD_ACTION, (ushort)TSDKService.RptAction.RPT_ACT_BUY_DIAMOND,
                                        0, (int)payResp.result, "buy diamond callback,result is " + payResp.result.ToString(), string.Empty, string.Empty);
			   
			};
			Apollo.ApolloPayService.Instance.Pay(varPayInfo);
			// Logged straight after Pay; the balance itself changes only inside the handler above,
			// when the response event fires.
			Log.Info("PayInterface.cs PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum2 = " + PlayerManager.GetSingleton().pHero.pPlayerData.diamondNum);
        }
        //这个就是买特权哒
        public void VipPrerogativePay(Apollo.Pay4MonthInfo varPayInfo)
        {
			Apollo.ApolloPayService.Instance.Pay(varPayInfo);
			Apollo.ApolloPayService.Instance.ClearPayEvent(); 
			Apollo.ApolloPayService.Instance.PayEvent+=delegate(Apollo.ApolloBufferBase payResponseInfo)
			{
				Log.Info("PayInterface.cs PayResp: recv pay callback");
				
				Apollo.ApolloPayResponseInfo payResp = payResponseInfo as Apollo.ApolloPayResponseInfo;
				if (null == payResp)
				{
					Log.Info("PayInterface.cs PayResp: ApolloPayResponseInfo null");
					return;
				}
				Log.Info("PayInterface.cs PayResp: real save num " + payResp.result);
                TSDKService.ReportEvent((uint)TSDKService.RptCmd.RPT_CMD_ACTION, (ushort)TSDKService.RptAction.RPT_ACT_BUY_VIP,
                                        0, (int)payResp.result, "buy vip callback,result is " + payResp.result.ToString(), string.Empty, string.Empty);
				Log.Info("PayInterface.cs PayResp: extentinfo = "+payResp.extendInfo.ToString());
				// Success here needs both status and result to equal 0; it shows a small tip and
				// changes no local player data.
				if (payResp.status == 0 && payResp.result == 0)
				{
					Log.Info("PayInterface.cs payResp.status = " + (int)payResp.needRelogin);
					//买特权支付成功
					WindowManager.GetSingleton().OpenSmallTipsDialog ("Pay Success !");
				}
				// The relogin flag is only logged here, while the diamond flow opens the login
				// dialog for it.
				if(payResp.needRelogin == 1)
				{
					Log.Info("PayInterface.cs payResp.needRelogin = " + payResp.needRelogin);
				}
				// A provideStatus of 0 counts as the privilege having been delivered, and it is
				// only logged.
				if (payResp.provideStatus == 0)
				{
					
					Log.Info("PayInterface.cs payResp.provideStatus = " + payResp.provideStatus);
					//买特权校验成功 (买特权)
					
					Log.Info("PayInterface.cs Send Product Success !");
				}
			};
        }
        

    }

}
