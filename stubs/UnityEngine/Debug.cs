// Stand-in for UnityEngine.Debug and LayerMask.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }

    public struct LayerMask
    {
        static readonly string[] s_Builtin = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            // Only these built-in layer names resolve; Unity also resolves layers named in the
            // project.
            return layerName == null ? -1 : Array.IndexOf(s_Builtin, layerName);
        }
    }
}
