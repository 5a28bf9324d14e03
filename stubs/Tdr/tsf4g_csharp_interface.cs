// Stand-in for the TDR message runtime: what the unions call on their members, and the frame codec's mark.
using tsf4g_tdr_csharp;

public interface tsf4g_csharp_interface
{
    TdrError.ErrorType construct();
    TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer);
    TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer);
    TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer);
    TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator);
}

public interface frame_encode_decode_interface
{
}
