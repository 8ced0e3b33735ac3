// Stand-in for the AOT namespace of Unity's scripting runtime: MonoPInvokeCallback is a marker only.
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
