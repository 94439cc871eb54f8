// Plain stand-in for the network UHF reader library UHFReader09CSharp (a device that can't be
// had here), written from the project's callers (DLLRFIDHelper, FrmRFIDUnmanned,
// FrmOneInventory). Not the vendor's code.
//
// A "reader" is a TCP peer at the reader's address and port (lt_Readers; 127.0.0.1 in runs and
// tests). Each line the peer sends is one tag read: the tag's bytes in hex (e.g. "5430303031" for
// a tag holding the text T0001); blank or non-hex lines are skipped. Inventory_G2 hands every
// complete line received so far to the callback registered for the connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace UHFReader09CSharp
{
    /// <summary>Connections shared by DLLRFIDRev4, DLLRFIDRev8 and DLLRFIDRev12.</summary>
    internal static class NetReaders
    {
        /// <summary>Codes returned, as the project's callers read them.</summary>
        internal const int Ok = 0, InventoryDone = 1, CommError = 0x30, InvalidHandle = 0x37;

        private const int ConnectTimeoutMs = 2000, WaitForTagsMs = 100;

        private sealed class Connection
        {
            public TcpClient Client;
            public int Handle;
            public bool Closed;
            public RFIDCallBack CallBack;
            public readonly List<byte> Pending = new List<byte>();
        }

        private static readonly Dictionary<int, Connection> connections = new Dictionary<int, Connection>();
        private static int lastHandle;

        private static Connection Find(int handle)
        {
            lock (connections)
            {
                Connection c;
                return connections.TryGetValue(handle, out c) ? c : null;
            }
        }

        internal static int OpenNetPort(int port, string address, ref byte comAddr, ref int frmHandle)
        {
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult ar = client.BeginConnect(address, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeoutMs))
                {
                    client.Close();
                    return CommError;
                }
                client.EndConnect(ar);
            }
            catch (Exception)
            {
                client.Close();
                return CommError;
            }
            Connection c = new Connection { Client = client, Handle = Interlocked.Increment(ref lastHandle) };
            lock (connections)
            {
                connections[c.Handle] = c;
            }
            frmHandle = c.Handle;
            return Ok;
        }

        internal static int CloseNetPort(int frmHandle)
        {
            Connection c;
            lock (connections)
            {
                if (!connections.TryGetValue(frmHandle, out c))
                {
                    return InvalidHandle;
                }
                connections.Remove(frmHandle);
            }
            lock (c)
            {
                c.Closed = true;
                c.Client.Close();
            }
            return Ok;
        }

        /// <summary>Settings (power, beep) are accepted and have no effect.</summary>
        internal static int Setting(int frmHandle)
        {
            return Find(frmHandle) == null ? InvalidHandle : Ok;
        }

        internal static void InitRFIDCallBack(RFIDCallBack callBack, int frmHandle)
        {
            Connection c = Find(frmHandle);
            if (c != null)
            {
                c.CallBack = callBack;
            }
        }

        /// <summary>Serial of the connection: its handle as 4 bytes, big-endian.</summary>
        internal static int GetSeriaNo(byte[] snr, int frmHandle)
        {
            Connection c = Find(frmHandle);
            if (c == null)
            {
                return InvalidHandle;
            }
            for (int i = 0; i < snr.Length && i < 4; i++)
            {
                snr[i] = (byte)(c.Handle >> (8 * (3 - i)));
            }
            return Ok;
        }

        /// <summary>
        /// Waits up to 100 ms for the peer, then hands each complete tag line to the callback and
        /// copies the tags' bytes one after another into epc (totalLen bytes, cardNum tags).
        /// Returns 1 when the round is done (tags or none), 0x30 when the peer has gone, 0x37 for
        /// an unknown handle (after a pause, as an unanswering reader would).
        /// </summary>
        internal static int Inventory(byte[] epc, ref int totalLen, ref int cardNum, int frmHandle)
        {
            totalLen = 0;
            cardNum = 0;
            Connection c = Find(frmHandle);
            if (c == null)
            {
                Thread.Sleep(WaitForTagsMs);
                return InvalidHandle;
            }
            List<byte[]> tags = new List<byte[]>();
            RFIDCallBack callBack;
            lock (c)
            {
                if (c.Closed || !Receive(c))
                {
                    c.Closed = true;
                    Thread.Sleep(WaitForTagsMs);
                    return CommError;
                }
                int end;
                while ((end = c.Pending.IndexOf((byte)'\n')) >= 0)
                {
                    string line = Encoding.ASCII.GetString(c.Pending.GetRange(0, end).ToArray());
                    c.Pending.RemoveRange(0, end + 1);
                    byte[] tag = ParseHex(line);
                    if (tag != null)
                    {
                        tags.Add(tag);
                    }
                }
                callBack = c.CallBack;
            }
            foreach (byte[] tag in tags)
            {
                if (epc != null && totalLen + tag.Length <= epc.Length)
                {
                    Array.Copy(tag, 0, epc, totalLen, tag.Length);
                    totalLen += tag.Length;
                }
                cardNum++;
                if (callBack != null)
                {
                    Report(callBack, frmHandle, tag);
                }
            }
            return InventoryDone;
        }

        /// <summary>Reads what the peer has sent; false when the peer has closed or failed.</summary>
        private static bool Receive(Connection c)
        {
            try
            {
                Socket s = c.Client.Client;
                if (!s.Poll(WaitForTagsMs * 1000, SelectMode.SelectRead))
                {
                    return true;
                }
                byte[] buffer = new byte[4096];
                do
                {
                    int n = s.Receive(buffer);
                    if (n == 0)
                    {
                        return false;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        c.Pending.Add(buffer[i]);
                    }
                }
                while (s.Available > 0);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] ParseHex(string line)
        {
            string hex = line.Replace(" ", "").Replace("\t", "").Replace("\r", "");
            if (hex.Length == 0 || hex.Length % 2 != 0)
            {
                return null;
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return bytes;
        }

        private static void Report(RFIDCallBack callBack, int handle, byte[] tag)
        {
            StringBuilder uid = new StringBuilder(tag.Length * 2);
            foreach (byte b in tag)
            {
                uid.Append(b.ToString("X2"));
            }
            RFIDTag data = new RFIDTag { Handles = handle, UID = uid.ToString() };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RFIDTag)));
            try
            {
                Marshal.StructureToPtr(data, p, false);
                callBack(p, 0);
            }
            finally
            {
                Marshal.DestroyStructure(p, typeof(RFIDTag));
                Marshal.FreeHGlobal(p);
            }
        }
    }
}
