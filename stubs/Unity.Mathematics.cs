// Stand-in for Unity.Mathematics (package com.unity.mathematics): the vector, quaternion and math
// members the project calls, computed for real.
using System;

namespace Unity.Mathematics
{
    public struct float3
    {
        public float x, y, z;

        public float3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static float3 operator +(float3 a, float3 b) => new float3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static float3 operator -(float3 a, float3 b) => new float3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float3 operator *(float3 a, float b) => new float3(a.x * b, a.y * b, a.z * b);
        public override string ToString() => $"float3({x}f, {y}f, {z}f)";
    }

    public struct float4
    {
        public float x, y, z, w;

        public float4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public override string ToString() => $"float4({x}f, {y}f, {z}f, {w}f)";
    }

    public struct quaternion
    {
        public float4 value;

        public static readonly quaternion identity = new quaternion(0f, 0f, 0f, 1f);

        public quaternion(float x, float y, float z, float w) { value = new float4(x, y, z, w); }

        public override string ToString() => $"quaternion({value.x}f, {value.y}f, {value.z}f, {value.w}f)";
    }

    public static class math
    {
        /// <summary>
        /// Halves round away from zero here (2.5 gives 3), unlike Unity.Mathematics, which rounds
        /// halves to even (2.5 gives 2).
        /// </summary>
        public static float round(float x) => MathF.Round(x, MidpointRounding.AwayFromZero);

        public static float lerp(float x, float y, float s) => x + s * (y - x);

        public static float3 lerp(float3 x, float3 y, float s) => new float3(lerp(x.x, y.x, s), lerp(x.y, y.y, s), lerp(x.z, y.z, s));

        public static float3 normalize(float3 x)
        {
            var length = MathF.Sqrt(x.x * x.x + x.y * x.y + x.z * x.z);
            return x * (1f / length);
        }

        public static quaternion normalize(quaternion q)
        {
            var v = q.value;
            var length = MathF.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z + v.w * v.w);
            return new quaternion(v.x / length, v.y / length, v.z / length, v.w / length);
        }

        /// <summary>Spherical interpolation along the shorter arc.</summary>
        public static quaternion slerp(quaternion q1, quaternion q2, float t)
        {
            var a = q1.value;
            var b = q2.value;
            var dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                dot = -dot;
                b = new float4(-b.x, -b.y, -b.z, -b.w);
            }
            float wa, wb;
            if (dot < 0.9995f)
            {
                var angle = MathF.Acos(dot);
                var sin = MathF.Sin(angle);
                wa = MathF.Sin((1f - t) * angle) / sin;
                wb = MathF.Sin(t * angle) / sin;
            }
            else
            {
                wa = 1f - t;
                wb = t;
            }
            return normalize(new quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w));
        }
    }
}
