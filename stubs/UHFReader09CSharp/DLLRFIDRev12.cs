// Plain stand-in for the network UHF reader library UHFReader09CSharp (a device that can't be
// had here), written from the project's callers (DLLRFIDHelper). Not the vendor's code.
// The 12-antenna model behaves as DLLRFIDRev4.
namespace UHFReader09CSharp
{
    public class DLLRFIDRev12 : DLLRFIDRev4
    {
    }
}
