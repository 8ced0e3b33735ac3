// Stand-in for namespaces that the project's files only import (using), of Unity.Entities,
// Unity.Assertions, Unity.Transport (com.unity.transport), Visual Scripting and Wwise: a namespace
// exists in C# only with a type in it, so each holds one internal marker.
namespace Unity.Entities.LowLevel.Unsafe
{
    internal static class NamespaceMarker
    {
    }
}

namespace Unity.Assertions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Unity.Networking.Transport
{
    internal static class NamespaceMarker
    {
    }
}

namespace Unity.VisualScripting
{
    internal static class NamespaceMarker
    {
    }
}

namespace AK.Wwise
{
    internal static class NamespaceMarker
    {
    }
}
