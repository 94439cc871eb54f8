// Plain stand-in for the COM-port desktop reader library ReaderB (a device that can't be had
// here), written from the project's callers (DLLRFIDWtiteEPCHelper). Not the vendor's code.
//
// The simulated reader is always found on COM1 and has one tag in its field: WriteEPC_G2 writes
// the tag's EPC, Inventory_G2 reads it back. The tag starts blank (12 zero bytes).
using System;

namespace ReaderB
{
    public static class StaticClassReaderB
    {
        private const int Ok = 0, TagRead = 1, PortClosed = 0x36, InvalidHandle = 0x37;
        private const int SimulatedPort = 1, SimulatedPortIndex = 1;

        private static readonly object sync = new object();
        private static bool open;
        private static byte[] tagEpc = new byte[12];

        /// <summary>Opens the reader's port: 0, with the port number in Port and its index in PortIndex.</summary>
        public static int AutoOpenComPort(ref int Port, ref byte ComAdr, byte fPort, ref int PortIndex)
        {
            lock (sync)
            {
                open = true;
                Port = SimulatedPort;
                PortIndex = SimulatedPortIndex;
                return Ok;
            }
        }

        public static int CloseSpecComPort(int Port)
        {
            lock (sync)
            {
                if (!open || Port != SimulatedPort)
                {
                    return PortClosed;
                }
                open = false;
                return Ok;
            }
        }

        /// <summary>Writes the first WNum bytes of WriteEPC as the tag's EPC; 0 on success.</summary>
        public static int WriteEPC_G2(ref byte ComAdr, byte[] Password, byte[] WriteEPC, byte WNum, ref int ErrorCode, int PortIndex)
        {
            lock (sync)
            {
                if (!open || PortIndex != SimulatedPortIndex)
                {
                    return InvalidHandle;
                }
                byte[] epc = new byte[Math.Min(WNum, WriteEPC.Length)];
                Array.Copy(WriteEPC, epc, epc.Length);
                tagEpc = epc;
                ErrorCode = 0;
                return Ok;
            }
        }

        /// <summary>Reads the tag: its EPC bytes into EPC (Totallen bytes, CardNum 1); returns 1.</summary>
        public static int Inventory_G2(ref byte ComAdr, byte AdrTID, byte LenTID, byte TIDFlag, byte[] EPC, ref int Totallen, ref int CardNum, int PortIndex)
        {
            lock (sync)
            {
                if (!open || PortIndex != SimulatedPortIndex)
                {
                    return InvalidHandle;
                }
                Array.Copy(tagEpc, EPC, Math.Min(tagEpc.Length, EPC.Length));
                Totallen = Math.Min(tagEpc.Length, EPC.Length);
                CardNum = 1;
                return TagRead;
            }
        }
    }
}
