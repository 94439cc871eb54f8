// Plain stand-in for the network UHF reader library UHFReader09CSharp (a device that can't be
// had here), written from the project's callers (DLLRFIDHelper, FrmRFIDUnmanned,
// FrmOneInventory). Not the vendor's code.
//
// The callback delegate and the tag structure sit in the global namespace, where the forms
// (namespaces zenrara.Stock and zenrara.RFIDUnmanned, no using of this library) find them.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Called by a reader for each tag it reads: p points to an <see cref="RFIDTag"/> that is valid
/// only during the call (read it with Marshal.PtrToStructure); nEvt is the event number (0).
/// </summary>
public delegate void RFIDCallBack(IntPtr p, int nEvt);

/// <summary>
/// One tag read: Handles is the handle of the reader connection that read it, UID the hex
/// (upper case) of the tag's bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct RFIDTag
{
    public int Handles;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
    public string UID;
}
