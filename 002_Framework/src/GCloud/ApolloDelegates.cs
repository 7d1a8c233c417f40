/*
 * Delegate signatures for calls that cross to native code. Each string parameter is marshalled as
 * LPStr, a null-terminated ANSI char pointer. Raw data travels as an IntPtr followed by an int
 * byte size. Most of the signatures start with a ulong objectId, which selects the target object
 * on the receiving side.
 */
using System;
using System.Runtime.InteropServices;

namespace GCloud
{
    /// <summary>
    /// The buffer pointer and the size must describe the same block of memory, since the delegate
    /// receives no other bound.
    /// </summary>
    internal delegate void ApolloSendBufferDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr buffer, int size);

    internal delegate void ApolloSendMessageDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, [MarshalAs(UnmanagedType.LPStr)] string param);

    internal delegate void ApolloSendResultBufferDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, int result, IntPtr buffer, int size);

    internal delegate void ApolloSendResultDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, int result);

    /// <summary>
    /// Takes two pointer-and-size pairs, one for a result struct and one for a payload buffer.
    /// </summary>
    internal delegate void ApolloSendResultStructBufferDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr resultBuffer, int resultSize, IntPtr buffer, int size);

    internal delegate void ApolloSendResultStructDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr resultBuffer, int size);

    internal delegate void ApolloSendStructDelegate(ulong objectId, [MarshalAs(UnmanagedType.LPStr)] string function, IntPtr param);

    /// <summary>
    /// Selects the callee by an int methodId instead of a marshalled function name.
    /// </summary>
    internal delegate void ApolloSendVoidMethodDelegate(ulong objectId, int methodId);

    internal delegate void TXPerformSelectorDelegate(IntPtr selector);

    /// <summary>
    /// All three arguments are raw IntPtr with no string marshalling, so the strings must be
    /// converted by hand on either side.
    /// </summary>
    internal delegate void UnitySendMessageDelegate(IntPtr obj, IntPtr method, IntPtr msg);
}
