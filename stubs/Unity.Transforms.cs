// Stand-in for Unity.Transforms (package com.unity.entities): the local transform component.
using Unity.Entities;
using Unity.Mathematics;

namespace Unity.Transforms
{
    public struct LocalTransform : IComponentData
    {
        public float3 Position;
        public float Scale;
        public quaternion Rotation;

        public static LocalTransform FromPosition(float3 position) => new LocalTransform { Position = position, Scale = 1f, Rotation = quaternion.identity };
    }
}
