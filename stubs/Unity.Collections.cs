// Stand-in for Unity.Collections (package com.unity.collections): allocator labels, the fixed string
// and fixed list, the parallel hash map, the bit stream writer and reader, and UnsafeUtility.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Unity.Collections
{
    /// <summary>
    /// The Allocator argument of the stubs below is accepted and ignored.
    /// </summary>
    public enum Allocator
    {
        Invalid,
        None,
        Temp,
        TempJob,
        Persistent,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class ReadOnlyAttribute : Attribute
    {
    }

    /// <summary>
    /// This stub keeps a string of any length, unlike the real FixedString64Bytes, which holds at
    /// most 61 bytes of UTF-8.
    /// </summary>
    public struct FixedString64Bytes
    {
        private string value;

        public FixedString64Bytes(string source) { value = source; }

        public static implicit operator FixedString64Bytes(string source) => new FixedString64Bytes(source);
        public override string ToString() => value ?? string.Empty;
    }

    [InlineArray(7)]
    internal struct FixedElements7<T>
    {
        private T element0;
    }

    /// <summary>A list of at most 7 four-byte values stored inline, copied with its owner.</summary>
    public struct FixedList32Bytes<T> where T : unmanaged
    {
        private int length;
        private FixedElements7<T> elements;

        public int Length => length;

        public T this[int index]
        {
            get { CheckIndex(index); return elements[index]; }
            set { CheckIndex(index); elements[index] = value; }
        }

        public void Add(in T item)
        {
            // The stub is full at 7 whatever the size of T, unlike the real list, which holds as
            // many elements as fit in 30 bytes, so 7 only for four-byte elements.
            if (length == 7)
                throw new IndexOutOfRangeException("FixedList32Bytes is full");
            elements[length++] = item;
        }

        private void CheckIndex(int index)
        {
            if ((uint)index >= (uint)length)
                throw new IndexOutOfRangeException($"Index {index} is out of range of '{length}' Length.");
        }
    }

    public struct NativeParallelHashMap<TKey, TValue>
    {
        internal Dictionary<TKey, TValue> map;

        public NativeParallelHashMap(int capacity, Allocator allocator) { map = new Dictionary<TKey, TValue>(capacity); }

        public ParallelWriter AsParallelWriter() => new ParallelWriter { map = map };

        public struct ParallelWriter
        {
            internal Dictionary<TKey, TValue> map;

            public bool TryAdd(TKey key, TValue item)
            {
                lock (map)
                    return map.TryAdd(key, item);
            }
        }
    }

    public struct StreamCompressionModel
    {
        public static StreamCompressionModel Default => default;
    }

    /// <summary>Writes values into a growing byte buffer; every Write has its Read in DataStreamReader.
    /// Packed values are LEB128 varints, deltas are zig-zag varints of the difference to the baseline,
    /// a float delta is one byte (0: equal to the baseline) followed by the raw float when it differs.</summary>
    public struct DataStreamWriter
    {
        private List<byte> buffer;

        public DataStreamWriter(int capacity, Allocator allocator) { buffer = new List<byte>(capacity); }

        internal byte[] ToArray() => buffer.ToArray();

        private void WriteByte(byte value) => buffer.Add(value);
        public bool WriteInt(int value) => WriteUInt((uint)value);
        public bool WriteUInt(uint value) => WriteULong(value, 4);
        public bool WriteULong(ulong value) => WriteULong(value, 8);
        public bool WriteFloat(float value) => WriteUInt(BitConverter.SingleToUInt32Bits(value));

        private bool WriteULong(ulong value, int bytes)
        {
            for (int i = 0; i < bytes; i++)
                buffer.Add((byte)(value >> (8 * i)));
            // The stub always returns true because its buffer grows, unlike the real writer, which
            // has a fixed capacity and returns false once a write does not fit.
            return true;
        }

        /// <summary>
        /// The stub writes whole-byte varints, unlike the real writer, which packs these values bit
        /// by bit through the compression model, so stream sizes differ from the real ones.
        /// </summary>
        public void WritePackedUInt(uint value, in StreamCompressionModel model) => WritePackedULong(value);
        public void WritePackedIntDelta(int value, int baseline, in StreamCompressionModel model) => WritePackedULong(ZigZag((long)value - baseline));
        public void WritePackedUIntDelta(uint value, uint baseline, in StreamCompressionModel model) => WritePackedULong(ZigZag((long)value - baseline));
        public void WritePackedULongDelta(ulong value, ulong baseline, in StreamCompressionModel model) => WritePackedULong(ZigZag((long)(value - baseline)));

        public void WritePackedFloatDelta(float value, float baseline, in StreamCompressionModel model)
        {
            if (BitConverter.SingleToUInt32Bits(value) == BitConverter.SingleToUInt32Bits(baseline))
            {
                WriteByte(0);
                return;
            }
            WriteByte(1);
            WriteFloat(value);
        }

        private void WritePackedULong(ulong value)
        {
            do
            {
                var part = (byte)(value & 0x7F);
                value >>= 7;
                buffer.Add(value != 0 ? (byte)(part | 0x80) : part);
            } while (value != 0);
        }

        private static ulong ZigZag(long value) => (ulong)((value << 1) ^ (value >> 63));
    }

    public struct DataStreamReader
    {
        private byte[] data;
        private int position;

        internal DataStreamReader(byte[] data) { this.data = data; position = 0; }

        public int Length => data.Length;
        public int GetBytesRead() => position;

        private byte ReadByte()
        {
            // A read past the end throws in this stub, unlike the real reader, which logs an
            // error, marks its reads as failed and reads zeros.
            if (position >= data.Length)
                throw new InvalidOperationException("DataStreamReader: read past the end of the stream");
            return data[position++];
        }

        public int ReadInt() => (int)ReadUInt();
        public uint ReadUInt() => (uint)ReadULong(4);
        public ulong ReadULong() => ReadULong(8);
        public float ReadFloat() => BitConverter.UInt32BitsToSingle(ReadUInt());

        private ulong ReadULong(int bytes)
        {
            ulong value = 0;
            for (int i = 0; i < bytes; i++)
                value |= (ulong)ReadByte() << (8 * i);
            return value;
        }

        public uint ReadPackedUInt(in StreamCompressionModel model) => (uint)ReadPackedULong();
        public int ReadPackedIntDelta(int baseline, in StreamCompressionModel model) => (int)(baseline + UnZigZag(ReadPackedULong()));
        public uint ReadPackedUIntDelta(uint baseline, in StreamCompressionModel model) => (uint)(baseline + UnZigZag(ReadPackedULong()));
        public ulong ReadPackedULongDelta(ulong baseline, in StreamCompressionModel model) => baseline + (ulong)UnZigZag(ReadPackedULong());

        public float ReadPackedFloatDelta(float baseline, in StreamCompressionModel model) => ReadByte() == 0 ? baseline : ReadFloat();

        private ulong ReadPackedULong()
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                var part = ReadByte();
                value |= (ulong)(part & 0x7F) << shift;
                if ((part & 0x80) == 0)
                    return value;
            }
        }

        private static long UnZigZag(ulong value) => (long)(value >> 1) ^ -(long)(value & 1);
    }
}

namespace Unity.Collections.LowLevel.Unsafe
{
    public static class UnsafeUtility
    {
        public static int SizeOf<T>() => System.Runtime.CompilerServices.Unsafe.SizeOf<T>();
    }
}
