/*
 * Names the native library that the DllImport declarations here bind to.
 */
namespace IIPSMobile
{
    public class IIPSPluginName
    {
        public const string pluginName = "apollo";
    }
}
