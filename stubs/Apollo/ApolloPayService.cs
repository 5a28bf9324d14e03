// Stand-in for the Apollo billing service: an order is answered on a later frame, unpaid unless a test set Paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Apollo
{
    public interface IApolloPayService
    {
        bool Initialize(RegisterInfo info);
    }

    public class ApolloPayService : IApolloPayService
    {
        public static readonly ApolloPayService Instance = new ApolloPayService();

        public event Action<ApolloBufferBase> PayEvent;

        // Stand-in only: a test sets this so that orders are paid; nothing in the game or the example does.
        public bool Paid;

        private RegisterInfo mRegInfo;
        private readonly List<PayOrder> mPending = new List<PayOrder>();
        private ApolloPayAnswerer mAnswerer;

        public bool Initialize(RegisterInfo info)
        {
            if (info == null || string.IsNullOrEmpty(info.environment))
                return false;
            mRegInfo = info;
            return true;
        }

        public void ClearPayEvent()
        {
            PayEvent = null;
        }

        public void Pay(PayInfo info)
        {
            Order(info.saveValue, string.Empty);
        }

        public void Pay(Pay4MonthInfo info)
        {
            Order(info.saveValue, info.serviceCode);
        }

        private void Order(string saveValue, string extendInfo)
        {
            mPending.Add(new PayOrder { frame = Time.frameCount, saveValue = saveValue, extendInfo = extendInfo });
            if (mAnswerer == null)
                mAnswerer = new GameObject("ApolloPayAnswerer").AddComponent<ApolloPayAnswerer>();
        }

        // Settles the orders of earlier frames with the sign-in as it is now; the answerer goes when none is left.
        internal void Answer(ApolloPayAnswerer answerer)
        {
            List<PayOrder> due = mPending.FindAll(o => o.frame < Time.frameCount);
            mPending.RemoveAll(o => o.frame < Time.frameCount);
            if (mPending.Count == 0)
            {
                mAnswerer = null;
                UnityEngine.Object.Destroy(answerer.gameObject);
            }
            foreach (PayOrder order in due)
            {
                ApolloPayResponseInfo resp = Settle(order);
                if (PayEvent != null)
                    PayEvent(resp);
            }
        }

        private ApolloPayResponseInfo Settle(PayOrder order)
        {
            ApolloAccountInfo account = new ApolloAccountInfo();
            bool signedIn = IApollo.Instance.GetAccountService().GetRecord(ref account) == ApolloResult.Success;
            int num;
            int.TryParse(order.saveValue, out num);

            ApolloPayResponseInfo resp = new ApolloPayResponseInfo();
            resp.needRelogin = signedIn ? 0 : 1;
            resp.result = mRegInfo == null || !signedIn || num <= 0 ? ApolloPayRet.Error : Paid ? ApolloPayRet.Success : ApolloPayRet.Cancel;
            resp.status = resp.result == ApolloPayRet.Success ? 0 : -1;
            resp.provideStatus = resp.status;
            resp.realSaveNum = resp.result == ApolloPayRet.Success ? num : 0;
            resp.extendInfo = order.extendInfo;
            return resp;
        }

        internal void Forget(ApolloPayAnswerer answerer)
        {
            if (mAnswerer != answerer)
                return;
            mAnswerer = null;
            mPending.Clear();
        }
    }

    internal class PayOrder
    {
        public int frame;
        public string saveValue;
        public string extendInfo;
    }

    internal class ApolloPayAnswerer : MonoBehaviour
    {
        private void Update()
        {
            ApolloPayService.Instance.Answer(this);
        }

        private void OnDestroy()
        {
            ApolloPayService.Instance.Forget(this);
        }
    }
}
