#if NETFRAMEWORK
// init accessors and records need this type, which .NET Framework does not have.
namespace System.Runtime.CompilerServices { internal static class IsExternalInit { } }
#endif
