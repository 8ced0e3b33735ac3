// Stand-in for Unity.Entities (package com.unity.entities): the system attributes. WorldSystemFilter
// and UpdateInGroup decide which worlds create a system; the ordering ones are markers.
using System;

namespace Unity.Entities
{
    /// <summary>
    /// This stub holds only some of the flags; the enum in Unity Entities also has members such as
    /// Editor and All, so code that names those does not compile against it.
    /// </summary>
    [Flags]
    public enum WorldSystemFilterFlags : uint
    {
        Default = 1 << 0,
        Presentation = 1 << 1,
        ServerSimulation = 1 << 2,
        ClientSimulation = 1 << 3,
        ThinClientSimulation = 1 << 4,
        BakingSystem = 1 << 5,
        LocalSimulation = 1 << 6,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class WorldSystemFilterAttribute : Attribute
    {
        public WorldSystemFilterAttribute(WorldSystemFilterFlags flags, WorldSystemFilterFlags childDefaultFlags = WorldSystemFilterFlags.Default)
        {
            FilterFlags = flags;
            ChildDefaultFilterFlags = childDefaultFlags;
        }

        public WorldSystemFilterFlags FilterFlags { get; }
        public WorldSystemFilterFlags ChildDefaultFilterFlags { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class UpdateInGroupAttribute : Attribute
    {
        public UpdateInGroupAttribute(Type groupType) { GroupType = groupType; }

        public Type GroupType { get; }
        public bool OrderFirst { get; set; }
        public bool OrderLast { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class UpdateAfterAttribute : Attribute
    {
        public UpdateAfterAttribute(Type systemType) { SystemType = systemType; }

        public Type SystemType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class UpdateBeforeAttribute : Attribute
    {
        public UpdateBeforeAttribute(Type systemType) { SystemType = systemType; }

        public Type SystemType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class CreateAfterAttribute : Attribute
    {
        public CreateAfterAttribute(Type systemType) { SystemType = systemType; }

        public Type SystemType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class CreateBeforeAttribute : Attribute
    {
        public CreateBeforeAttribute(Type systemType) { SystemType = systemType; }

        public Type SystemType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class DisableAutoCreationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class RequireMatchingQueriesForUpdateAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class BakingVersionAttribute : Attribute
    {
        public BakingVersionAttribute(bool excludeFromBakingVersionCheck) { }
    }
}
