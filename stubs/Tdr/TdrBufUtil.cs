// Stand-in for the TDR message runtime: prints one "[name] value" line per field, indented by nesting level.
namespace tsf4g_tdr_csharp
{
    public static class TdrBufUtil
    {
        private static string Indent(int indent)
        {
            return indent > 0 ? new string(' ', indent * 4) : "";
        }

        public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, string format, params object[] args)
        {
            TdrError.ErrorType ret = buf.sprintf("{0}{1} ", Indent(indent), name);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            ret = buf.sprintf(format, args);
            if (ret != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return ret;
            }
            return buf.sprintf("{0}", separator);
        }

        public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, bool isStruct)
        {
            return buf.sprintf("{0}{1}{2}", Indent(indent), name, separator);
        }

        public static TdrError.ErrorType printVariable(ref TdrVisualBuf buf, int indent, char separator, string name, int index, bool isStruct)
        {
            return buf.sprintf("{0}{1}[{2:d}]{3}", Indent(indent), name, index, separator);
        }

        public static TdrError.ErrorType printArray(ref TdrVisualBuf buf, int indent, char separator, string name, long count)
        {
            return buf.sprintf("{0}{1}[{2:d}] ", Indent(indent), name, count);
        }
    }
}
