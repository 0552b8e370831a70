// Stand-ins for outside libraries that src names in a `using` and does not otherwise use (RSG
// Promise, MsgPack): the namespaces alone, each made by one internal marker.
namespace RSG
{
    internal static class Namespace { }
}

namespace MsgPack
{
    internal static class Namespace { }
}
