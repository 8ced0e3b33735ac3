// Stand-in for Unity.Burst (package com.unity.burst): the attributes are markers only, the code runs
// as plain .NET; v128 is the chunk enabled-mask type the IJobChunk signature names.
using System;

namespace Unity.Burst
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Assembly)]
    public class BurstCompileAttribute : Attribute
    {
        public bool DisableDirectCall { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.ReturnValue)]
    public class NoAliasAttribute : Attribute
    {
    }
}

namespace Unity.Burst.Intrinsics
{
    public struct v128
    {
    }
}
