using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// String and memory helpers; the native SDK's calls are the other part of this class.
/// </summary>
internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Reads up to the terminating zero as ASCII, so every byte above 0x7F becomes '?'.
    /// </summary>
    internal static string StringFromAscIIChars(sbyte* chars)
    {
        if (chars == null)
        {
            return null;
        }
        return Encoding.ASCII.GetString(MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)chars));
    }

    internal static string UTF8_To_Managed_Str(sbyte* chars)
    {
        return Marshal.PtrToStringUTF8((IntPtr)chars);
    }

    /// <summary>
    /// Frees a block from Marshal's HGlobal allocation; a null pointer is left alone.
    /// </summary>
    internal static void FreeNative(sbyte* block)
    {
        Marshal.FreeHGlobal((IntPtr)block);
    }
}
