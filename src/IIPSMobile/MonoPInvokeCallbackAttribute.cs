/*
 * Attribute marking native-callable methods; it stores nothing and ignores its type argument.
 */
using System;

namespace IIPSMobile
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t)
        {

        }

    }
}
