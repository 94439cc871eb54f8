// Plain stand-in for the network UHF reader library UHFReader09CSharp (a device that can't be
// had here), written from the project's callers (DLLRFIDHelper). Not the vendor's code.
// DLLRFIDRev4, DLLRFIDRev8 and DLLRFIDRev12 (the reader models, by antenna count) behave alike;
// see NetReaders.cs for the TCP peer that plays the reader.
namespace UHFReader09CSharp
{
    public class DLLRFIDRev4
    {
        /// <summary>Connects to the reader over TCP; 0 and a handle (&gt; 0), or 0x30 when nothing answers.</summary>
        public static int OpenNetPort(int Port, string IPaddr, ref byte ComAddr, ref int FrmHandle)
        {
            return NetReaders.OpenNetPort(Port, IPaddr, ref ComAddr, ref FrmHandle);
        }

        public static int CloseNetPort(int FrmHandle)
        {
            return NetReaders.CloseNetPort(FrmHandle);
        }

        public static int SetRfPower(ref byte ComAddr, byte PowerDbm, int FrmHandle)
        {
            return NetReaders.Setting(FrmHandle);
        }

        public static int SetBeepNotification(ref byte ComAddr, byte BeepEn, int FrmHandle)
        {
            return NetReaders.Setting(FrmHandle);
        }

        /// <summary>
        /// One inventory round: tags the peer has sent go to the callback of the connection;
        /// returns 1 when done. Only EPC, Totallen, CardNum and FrmHandle are used.
        /// </summary>
        public static int Inventory_G2(ref byte ComAddr, byte arg1, byte arg2, byte AdrTID, byte[] TID, byte MaskLen,
            byte[] MaskData, byte MaskFlag, byte BeepEn, byte ReadMode, byte arg10, byte arg11, byte InAnt,
            byte arg13, byte arg14, byte[] EPC, ref byte MaskMem, ref int Totallen, ref int CardNum, int FrmHandle)
        {
            return NetReaders.Inventory(EPC, ref Totallen, ref CardNum, FrmHandle);
        }

        /// <summary>Serial of the connection into Snr (4 bytes); 0, or 0x37 for an unknown handle.</summary>
        public static int GetSeriaNo(ref byte ComAddr, byte[] Snr, int FrmHandle)
        {
            return NetReaders.GetSeriaNo(Snr, FrmHandle);
        }

        /// <summary>Registers the callback that Inventory_G2 calls for each tag (uidback is not used).</summary>
        public static void InitRFIDCallBack(RFIDCallBack pback, bool uidback, int FrmHandle)
        {
            NetReaders.InitRFIDCallBack(pback, FrmHandle);
        }
    }
}
