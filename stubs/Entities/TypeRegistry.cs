// Stand-in for Unity.Entities' code-generated type registry (package com.unity.entities): the shape
// that an assembly's AssemblyTypeRegistry fills in.
using System;

namespace Unity.Entities
{
    public static class TypeManager
    {
        [Flags]
        public enum TypeFlags
        {
            None = 0,
            BufferComponent = 1 << 0,
        }
    }

    public struct RegistryManagedType
    {
        public Type Type;
        public ulong StableTypeHash;
        public TypeManager.TypeFlags Flags;
    }

    public class TypeRegistryEntry
    {
        public RegistryManagedType[] ManagedTypes;
    }

    public class TypeRegistry
    {
        public TypeRegistryEntry RegistryEntry = new TypeRegistryEntry();
    }
}
