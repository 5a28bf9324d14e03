// Stand-in for the Apollo billing SDK's order and answer records.
namespace Apollo
{
    public enum APO_PAY_MONTH_TYPE
    {
        APO_SERVICETYPE_NORMAL
    }

    public enum ApolloPayRet
    {
        Success,
        Cancel,
        Error
    }

    public class RegisterInfo
    {
        public string environment;
        public int enableLog;
    }

    public class PayInfo
    {
        public string saveValue;
    }

    public class Pay4MonthInfo
    {
        public string serviceCode;
        public string serviceName;
        public string remark;
        public string zoneId;
        public string offerId;
        public string unit;
        public string saveValue;
        public string openId;
        public string sessionId;
        public string sessionType;
        public int autoPay;
        public int valueChangeable;
        public int coinIcon;
        public int isShowNum;
        public int isShowListOtherNum;
        public APO_PAY_MONTH_TYPE serviceType;
    }

    public class ApolloBufferBase
    {
    }

    public class ApolloPayResponseInfo : ApolloBufferBase
    {
        public ApolloPayRet result;
        public int needRelogin;
        public int status;
        public int provideStatus;
        public int realSaveNum;
        public string extendInfo;
    }
}
