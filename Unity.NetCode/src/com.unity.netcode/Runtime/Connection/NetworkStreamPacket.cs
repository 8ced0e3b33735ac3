/*
 * Bundles an entity with its NetworkId, NetworkStreamConnection, NetworkStreamInGame and
 * EnablePacketLogging components; only entities carrying all four match this aspect.
 */
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Networking.Transport;
using Unity.Entities;
using Unity.Jobs;

namespace Unity.NetCode
{
    readonly partial struct AspectPacket : IAspect
    {
        public readonly Entity Entity;
        public readonly RefRO<NetworkId> Id;
        /// <summary>
        /// Only writable field; the other components stay read-only.
        /// </summary>
        public readonly RefRW<EnablePacketLogging> EnablePacketLogging;
        public readonly RefRO<NetworkStreamConnection> Connection;
        public readonly RefRO<NetworkStreamInGame> InGame;
    }
}
