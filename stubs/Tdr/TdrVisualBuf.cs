// Stand-in for the TDR message runtime: the text buffer that visualize prints into.
using System.Globalization;
using System.Text;

namespace tsf4g_tdr_csharp
{
    public class TdrVisualBuf
    {
        private StringBuilder text = new StringBuilder();

        public string getVisualBuf()
        {
            return text.ToString();
        }

        public TdrError.ErrorType sprintf(string format, params object[] args)
        {
            text.AppendFormat(CultureInfo.InvariantCulture, format, args);
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
