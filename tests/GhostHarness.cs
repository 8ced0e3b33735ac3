using System;
using System.Linq;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using Unity.NetCode.LowLevel.Unsafe;
using Xunit;

/// <summary>Carries one component through the function pointers of its serializer's state, as the
/// registration systems put it in a booted server world's GhostComponentSerializerCollectionData.
/// A snapshot here is the change-mask words followed by the serializer's snapshot.</summary>
internal sealed unsafe class Ghost<TComponent> where TComponent : unmanaged
{
    /// <summary>
    /// Two 32-bit change-mask words come before the serializer's snapshot, so component data starts
    /// at byte 8 and Send reads the mask from bytes 0 to 3.
    /// </summary>
    private const int MaskBytes = 8;
    /// <summary>
    /// Writing and reading pass this same model by ref, so both sides compress with the same model.
    /// </summary>
    private StreamCompressionModel model = StreamCompressionModel.Default;

    public Ghost(ulong variantHash)
    {
        using var host = new Host();
        // The server world must be booted first, because the registration systems fill this
        // singleton there.
        var collection = host.Server.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<GhostComponentSerializerCollectionData>()).GetSingleton<GhostComponentSerializerCollectionData>();
        // Single throws unless exactly one serializer has this variant hash.
        State = collection.Serializers.Single(s => s.VariantHash == variantHash);
        // A hash that picks a variant of another component fails here, before any pointer is
        // called with the wrong size.
        Assert.Equal(typeof(TComponent), State.ComponentType.GetManagedType());
    }

    public GhostComponentSerializer.State State { get; }
    /// <summary>
    /// One entity's slot holds the mask and then the snapshot; a 20-byte snapshot gives a stride of
    /// 28.
    /// </summary>
    private int Stride => MaskBytes + State.SnapshotSize;

    /// <summary>The snapshot CopyToSnapshot makes of a component.</summary>
    public byte[] Snapshot(TComponent component)
    {
        var snapshot = new byte[Stride];
        fixed (byte* s = snapshot)
            State.CopyToSnapshot.Ptr(IntPtr.Zero, (IntPtr)s, MaskBytes, Stride, (IntPtr)(&component), sizeof(TComponent), 1);
        return snapshot;
    }

    /// <summary>Serializes the component against the baseline (Serialize, or SerializeBuffer for a buffer
    /// element) and deserializes what was written; gives the received snapshot and the change mask.</summary>
    public (byte[] Received, uint ChangeMask) Send(TComponent component, byte[] baseline)
    {
        var sent = new byte[Stride];
        var writer = new DataStreamWriter(64, Allocator.Temp);
        fixed (byte* s = sent, b = baseline)
        {
            // Serialize takes an array of baseline pointers, so this holds the single one for the
            // single entity.
            var baselines = (IntPtr)b;
            // Buffer-element serializers have no Serialize pointer and go through SerializeBuffer
            // instead.
            if (State.Serialize.Ptr != null)
                State.Serialize.Ptr(IntPtr.Zero, (IntPtr)s, MaskBytes, Stride, 0, (IntPtr)(&component), 1, (IntPtr)(&baselines), ref writer, ref model, IntPtr.Zero);
            else
            {
                var dynamicOffset = 0;
                State.SerializeBuffer.Ptr(IntPtr.Zero, (IntPtr)s, MaskBytes, Stride, 0, State.ChangeMaskBits, (IntPtr)(&component), IntPtr.Zero, 1, (IntPtr)(&baselines),
                    ref writer, ref model, IntPtr.Zero, IntPtr.Zero, ref dynamicOffset, IntPtr.Zero, 0);
            }
        }
        // Serialize wrote the change mask into the first bytes of sent, so sent is both the mask
        // Receive reads and where the returned mask comes from.
        return (Receive(writer, sent, baseline), BitConverter.ToUInt32(sent, 0));
    }

    /// <summary>Serializes a snapshot against baseline0 as predicted from baseline1 and baseline2; the
    /// receiver predicts the same baseline with the state's PredictDelta.</summary>
    public byte[] SendPredicted<TSerializer>(byte[] snapshot, byte[] baseline0, byte[] baseline1, byte[] baseline2) where TSerializer : struct, IGhostSerializer
    {
        var writer = new DataStreamWriter(64, Allocator.Temp);
        // SerializeWithPredictedBaseline writes its change mask into this array at offset 0, apart
        // from the snapshot.
        var mask = new byte[MaskBytes];
        var predictor = default(GhostDeltaPredictor);
        // The IGhostSerializer methods see only the serializer's snapshot, so every pointer skips
        // the mask words.
        fixed (byte* s = snapshot, b0 = baseline0, b1 = baseline1, b2 = baseline2, m = mask)
            default(TSerializer).SerializeWithPredictedBaseline((IntPtr)(s + MaskBytes), (IntPtr)(b0 + MaskBytes), (IntPtr)(b1 + MaskBytes), (IntPtr)(b2 + MaskBytes),
                ref predictor, (IntPtr)m, 0, ref writer, model);
        // PredictDelta works in place, so it gets a copy and the caller's baseline0 stays as it
        // was.
        var predicted = (byte[])baseline0.Clone();
        fixed (byte* p = predicted, b1 = baseline1, b2 = baseline2)
            State.PredictDelta.Ptr((IntPtr)(p + MaskBytes), (IntPtr)(b1 + MaskBytes), (IntPtr)(b2 + MaskBytes), ref predictor);
        return Receive(writer, mask, predicted);
    }

    /// <summary>The component CopyFromSnapshot makes between two snapshots at an interpolation factor.</summary>
    public TComponent Read(byte[] before, byte[] after, float factor, TComponent component = default)
    {
        fixed (byte* b = before, a = after)
        {
            var tick = new SnapshotData.DataAtTick { SnapshotBefore = (IntPtr)b, SnapshotAfter = (IntPtr)a, InterpolationFactor = factor };
            State.CopyFromSnapshot.Ptr(IntPtr.Zero, (IntPtr)(&tick), MaskBytes, Stride, (IntPtr)(&component), sizeof(TComponent), 1);
        }
        return component;
    }

    public TComponent Read(byte[] snapshot, TComponent component = default) => Read(snapshot, snapshot, 0f, component);

    /// <summary>
    /// Both arguments are copies, so only the returned value shows what RestoreFromBackup wrote.
    /// </summary>
    public TComponent Restore(TComponent component, TComponent backup)
    {
        State.RestoreFromBackup.Ptr((IntPtr)(&component), (IntPtr)(&backup));
        return component;
    }

    private byte[] Receive(DataStreamWriter writer, byte[] changeMask, byte[] baseline)
    {
        var received = new byte[Stride];
        var reader = new DataStreamReader(writer.ToArray());
        fixed (byte* r = received, b = baseline, m = changeMask)
            State.Deserialize.Ptr((IntPtr)(r + MaskBytes), (IntPtr)(b + MaskBytes), ref reader, ref model, (IntPtr)m, 0);
        // The reader must use up every byte that was written, so any mismatch between the write
        // and read paths fails here.
        Assert.Equal(reader.Length, reader.GetBytesRead());
        return received;
    }
}
