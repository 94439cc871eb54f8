/*
 * Wraps three reader library classes, DLLRFIDRev4, DLLRFIDRev8 and DLLRFIDRev12, behind one
 * object, and ReadType picks which of them each call goes to. With any ReadType other than 4, 8 or
 * 12, every method skips the library call. OpenByTcp must run first: it fills ComAddr and
 * FrmHandle, and every later call passes both back to the library. CloseByTcp resets the handle,
 * and Init_CallBack does nothing until a new open succeeds. Library calls return integer codes,
 * and the code treats 0 as success; fCmdRet is shared state written by OpenByTcp and Inventory.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using UHFReader09CSharp;

namespace zenrara.DLL
{
    /// <summary>
    /// State for one connection lives in these public fields and persists between calls, so one
    /// instance holds one handle at a time.
    /// </summary>
    public class DLLRFIDHelper
    {
        /// <summary>
        /// 设备类型
        /// </summary>
        public int ReadType = 4;
        /// <summary>
        /// 设备句柄
        /// </summary>
        public int FrmHandle = -1;
        /// <summary>
        /// 设备地址
        /// </summary>
        public byte ComAddr = 0xff;
        /// <summary>
        /// 方法执行结果
        /// </summary>
        public int fCmdRet = -1;
        /// <summary>
        /// 端口
        /// </summary>
        public int nPort = 0;
        /// <summary>
        /// IP地址
        /// </summary>
        public string ipAddr = "";

        public DLLRFIDHelper()
        {

        }

        /// <summary>
        /// 初始化设备
        /// </summary>
        /// <param name="Port">端口号</param>
        /// <param name="Addr">IP地址</param>
        /// <param name="fComAddr">返回设备地址</param>
        /// <returns></returns>
        public int OpenByTcp(int Port, string Addr, ref byte fComAddr)
        {
            // Only one branch runs. If ReadType matches none of them, no port is opened and the
            // method returns the earlier fCmdRet, which is -1 on a new instance.
            if (ReadType == 4)
            {
                // The library writes the reader address into ComAddr and the new handle into
                // FrmHandle through the ref arguments, and every later method reuses both fields.
                fCmdRet = UHFReader09CSharp.DLLRFIDRev4.OpenNetPort(Port, Addr, ref ComAddr, ref FrmHandle);
            }
            else if (ReadType == 8)
            {
                fCmdRet = UHFReader09CSharp.DLLRFIDRev8.OpenNetPort(Port, Addr, ref ComAddr, ref FrmHandle);
            }
            else if (ReadType == 12)
            {
                fCmdRet = UHFReader09CSharp.DLLRFIDRev12.OpenNetPort(Port, Addr, ref ComAddr, ref FrmHandle);
            }
            // The address is copied out and Addr and Port are stored only on success, so a failed
            // open leaves fComAddr, ipAddr and nPort as they were.
            if (fCmdRet == 0)
            {
                fComAddr = ComAddr;
                ipAddr = Addr;
                nPort = Port;
            }
            return fCmdRet;
        }

        /// <summary>
        /// 释放设备
        /// </summary>
        /// <returns></returns>
        public int CloseByTcp()
        {
            // Starts at 0, so with an unknown ReadType the method reports 0 without closing
            // anything.
            int i = 0;
            if (ReadType == 4)
            {
                i = UHFReader09CSharp.DLLRFIDRev4.CloseNetPort(FrmHandle);
            }
            else if (ReadType == 8)
            {
                i = UHFReader09CSharp.DLLRFIDRev8.CloseNetPort(FrmHandle);
            }
            else if (ReadType == 12)
            {
                i = UHFReader09CSharp.DLLRFIDRev12.CloseNetPort(FrmHandle);
            }
            // The reset runs whatever the library returned, so Init_CallBack, which needs a
            // positive handle, skips registration until the next successful OpenByTcp.
            FrmHandle = -1;
            return i;
        }

        /// <summary>
        /// 设置功率
        /// </summary>
        /// <param name="PowerDbm">功率值</param>
        /// <returns></returns>
        public int SetPower(byte PowerDbm)
        {
            // As in CloseByTcp, 0 comes back unchanged when ReadType matches no branch.
            int i = 0;

            if (ReadType == 4)
            {
                // ComAddr goes by ref, so the library can overwrite the stored reader address
                // here. PowerDbm is passed on with no range check in this method.
                i = UHFReader09CSharp.DLLRFIDRev4.SetRfPower(ref ComAddr, PowerDbm, FrmHandle);
            }
            else if (ReadType == 8)
            {
                i = UHFReader09CSharp.DLLRFIDRev8.SetRfPower(ref ComAddr, PowerDbm, FrmHandle);
            }
            else if (ReadType == 12)
            {
                i = UHFReader09CSharp.DLLRFIDRev12.SetRfPower(ref ComAddr, PowerDbm, FrmHandle);
            }

            return i;
        }

        /// <summary>
        /// 设置蜂鸣状态
        /// </summary>
        /// <param name="BeepEn">蜂鸣开关</param>
        /// <returns></returns>
        public int SetBeep(byte BeepEn)
        {
            // Same dispatch and default result as SetPower; BeepEn is passed through unchanged.
            int i = 0;

            if (ReadType == 4)
            {
                i = UHFReader09CSharp.DLLRFIDRev4.SetBeepNotification(ref ComAddr, BeepEn, FrmHandle);
            }
            else if (ReadType == 8)
            {
                i = UHFReader09CSharp.DLLRFIDRev8.SetBeepNotification(ref ComAddr, BeepEn, FrmHandle);
            }
            else if (ReadType == 12)
            {
                i = UHFReader09CSharp.DLLRFIDRev12.SetBeepNotification(ref ComAddr, BeepEn, FrmHandle);
            }

            return i;
        }


        /// <summary>
        /// 寻卡
        /// </summary>
        /// <param name="InAnt">天线编号</param>
        /// <returns></returns>
        public int Inventory(byte InAnt)
        {
            // An exception other than ThreadAbortException closes the port and yields -1. The
            // filter lets a thread abort propagate past this method untouched.
            try
            {
                byte MaskMem = 0;
                int CardNum = 0, Totallen = 0;
                // EPC, MaskMem, Totallen and CardNum are passed for the library to fill. All are
                // locals, so only the result code leaves this method.
                byte[] EPC = new byte[50000];
                byte AdrTID = 2;
                byte[] TID = new byte[2];
                byte MaskLen = 0;
                byte[] MaskData = new byte[100];
                byte MaskFlag = 0;
                byte BeepEn = 0;
                byte ReadMode = 6;
                int time_start = Environment.TickCount;

                if (ReadType == 4)
                {
                    // The literal arguments are identical in all three branches, so the branches
                    // differ only in which class is called.
                    fCmdRet = UHFReader09CSharp.DLLRFIDRev4.Inventory_G2(ref ComAddr, 4, 0, AdrTID, TID, MaskLen, MaskData, MaskFlag, BeepEn, ReadMode,
                       0, 0, InAnt, 0, 0, EPC, ref MaskMem, ref Totallen, ref CardNum, FrmHandle);

                }
                else if (ReadType == 8)
                {
                    fCmdRet = UHFReader09CSharp.DLLRFIDRev8.Inventory_G2(ref ComAddr, 4, 0, AdrTID, TID, MaskLen, MaskData, MaskFlag, BeepEn, ReadMode,
                       0, 0, InAnt, 0, 0, EPC, ref MaskMem, ref Totallen, ref CardNum, FrmHandle);
                }
                else if (ReadType == 12)
                {
                    fCmdRet = UHFReader09CSharp.DLLRFIDRev12.Inventory_G2(ref ComAddr, 4, 0, AdrTID, TID, MaskLen, MaskData, MaskFlag, BeepEn, ReadMode,
                       0, 0, InAnt, 0, 0, EPC, ref MaskMem, ref Totallen, ref CardNum, FrmHandle);
                }

            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // 读写器出错：关闭端口并返回失败码；停止读卡时中止线程不算出错
                CloseByTcp();
                // Set after CloseByTcp, so callers see -1 rather than the close's own code;
                // FrmHandle is already -1 at this point.
                fCmdRet = -1;
            }
            // With an unknown ReadType no branch assigned fCmdRet, so the previous call's value is
            // returned.
            return fCmdRet;
        }

        /// <summary>
        /// 读序号
        /// </summary>
        /// <returns></returns>
        public string GetSeriaNo()
        {
            // An empty string is the failure result, returned unless the library reports 0.
            string SeriaNo = "";
            // Four-byte buffer for the library to fill, which gives an eight-character hex string
            // after conversion.
            byte[] Snr = new byte[4];
            // This local hides the fCmdRet field, so reading the serial number never changes the
            // shared result code.
            int fCmdRet = 0;
            if (ReadType == 4)
            {
                fCmdRet = UHFReader09CSharp.DLLRFIDRev4.GetSeriaNo(ref ComAddr, Snr, FrmHandle);
            }
            else if (ReadType == 8)
            {
                fCmdRet = UHFReader09CSharp.DLLRFIDRev8.GetSeriaNo(ref ComAddr, Snr, FrmHandle);
            }
            else if (ReadType == 12)
            {
                fCmdRet = UHFReader09CSharp.DLLRFIDRev12.GetSeriaNo(ref ComAddr, Snr, FrmHandle);
            }
            if (fCmdRet == 0)
            {
                // For example, the bytes 0A FF 01 20 give "0AFF0120".
                SeriaNo = ByteArrayToHexString(Snr);
            }

            return SeriaNo;
        }


        /// <summary>
        /// 转换字符
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string ByteArrayToHexString(byte[] data)
        {
            // Each byte adds exactly two characters and no separator. A null array throws when
            // Length is read.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 回调方法注册
        /// </summary>
        /// <param name="pback"></param>
        /// <param name="uidback"></param>
        public void Init_CallBack(RFIDCallBack pback, bool uidback)
        {
            // Registration needs a positive handle, so it must follow a successful OpenByTcp.
            // After CloseByTcp, or with a handle of 0, nothing is registered.
            if (FrmHandle > 0)
            {
                if (ReadType == 4)
                {
                    UHFReader09CSharp.DLLRFIDRev4.InitRFIDCallBack(pback, uidback, FrmHandle);
                }
                else if (ReadType == 8)
                {
                    UHFReader09CSharp.DLLRFIDRev8.InitRFIDCallBack(pback, uidback, FrmHandle);
                }
                else if (ReadType == 12)
                {
                    UHFReader09CSharp.DLLRFIDRev12.InitRFIDCallBack(pback, uidback, FrmHandle);
                }

            }
        }
    }
}
