/*
 * Drives a serial-port RFID reader through the StaticClassReaderB API. OpenComPort opens the port
 * and keeps the reader address and port values in fields. WriteEPC, ReadEPC and CloseComPort then
 * reuse those fields, so OpenComPort must run first. WriteEPC turns a hex string into bytes before
 * sending it, and ReadEPC turns the inventory bytes back into an uppercase hex string. Both turn
 * non-success return codes into Chinese text through GetReturnCodeDesc.
 */
using ReaderB;
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace zenrara.DLL
{
    public class DLLRFIDWtiteEPCHelper
    {
        //标签写EPC
        int frmcomportindex = -1;
        /// <summary>
        /// Reader address passed by ref to each reader call, so whatever the API writes back is
        /// what the next call sends.
        /// </summary>
        byte fComAdr = 0xff;
        int DefPort = 0;//记录默认Com端口的索引号
        /// <summary>
        /// 打开COM口
        /// </summary>
        /// <returns></returns>
        public int OpenComPort()
        {
            //打开指定端口
            int fCmdRet = 0;
            int fPort = 4;
            // A non-zero result means the port did not open, and that same value is returned to
            // the caller.
            int fOpenComIndex = StaticClassReaderB.AutoOpenComPort(ref fCmdRet, ref fComAdr, (Byte)(fPort), ref frmcomportindex);
            if (fOpenComIndex != 0)
            {
                string output = this.GetReturnCodeDesc(fOpenComIndex);

            }
            // CloseComPort closes the port using this stored value, so it only holds something
            // meaningful after this method has run.
            DefPort = fCmdRet;
            return fOpenComIndex;
        }

        //关闭COM口
        public int CloseComPort()
        {
            //关闭指定端口
            return StaticClassReaderB.CloseSpecComPort(DefPort);
        }

        //rfid标签写
        public string WriteEPC(string StrEPC)
        {
            string strMsg = "";
            int EPClen = 0;
            byte[] EPC = new byte[100];
            // Example: a 24-character hex string gives WNum 12 and, after conversion, a 12-byte
            // WEPC. Convert.ToByte throws OverflowException once the string reaches 512
            // characters, and a null string throws before the reader is called.
            byte WNum = Convert.ToByte(StrEPC.Length / 2);
            byte Enum = Convert.ToByte(StrEPC.Length / 4);
            byte[] WEPC = new byte[Enum];

            // Replaces the array allocated above, so the bytes sent are exactly those parsed from
            // StrEPC; an odd length or a non-hex character throws here.
            WEPC = HexStringToByteArray(StrEPC);
            byte[] accesspwd = HexStringToByteArray("00000000");
            int m = StaticClassReaderB.WriteEPC_G2(ref fComAdr, accesspwd, WEPC, WNum, ref EPClen, frmcomportindex);
            // Only 0 counts as success. Any other code becomes its description, or an empty string
            // for codes GetReturnCodeDesc does not list.
            if (m == 0) //写入成功
            {
                strMsg = "写入成功！";

            }
            else
                strMsg = GetReturnCodeDesc(m);
            return strMsg;
        }

        //rfid标签读
        public string ReadEPC(out string msg)
        {
            msg = "";
            int totallen = 0;
            int EPClen = 0;
            string strEPC = "";
            byte AdrTID = 0;
            byte LenTID = 0;
            byte TIDFlag = 0;

            // Buffer the reader fills; totallen reports how many of its bytes are valid.
            byte[] EPC = new byte[5000];
            int m = StaticClassReaderB.Inventory_G2(ref fComAdr, AdrTID, LenTID, TIDFlag, EPC, ref totallen, ref EPClen, frmcomportindex);
            // These codes are all treated as a usable inventory result, including 0xFB, which the
            // table describes as no tag present. Every other code leaves strEPC empty and sets
            // msg.
            bool isok = m == 1 | m == 2 | m == 3 | m == 4 | m == 0xFB;
            if (isok)
            {
                byte[] epcBytes = new byte[totallen];
                // Only the first totallen bytes are converted, so leftover buffer bytes never
                // reach the string; a totallen of 0 gives an empty string.
                Array.Copy(EPC, epcBytes, totallen);
                //EPC转字符串
                strEPC = ByteArrayToHexString(epcBytes);
            }
            else
            {
                msg = GetReturnCodeDesc(m);
            }

            return strEPC;

        }

        private string GetReturnCodeDesc(int cmdRet)
        {
            // Unlisted codes fall to default and return an empty string, so a failure can come
            // back with an empty message.
            switch (cmdRet)
            {
                case 0x00:
                    return "操作成功";
                case 0x01:
                    return "询查时间结束前返回";
                case 0x02:
                    return "指定的询查时间溢出";
                case 0x03:
                    return "本条消息之后，还有消息";
                case 0x04:
                    return "读写模块存储空间已满";
                case 0x05:
                    return "未识别到标签，请确认标签是否完好";
                case 0x09:
                    return "销毁密码错误";
                case 0x0a:
                    return "销毁密码不能为全0";
                case 0x0b:
                    return "电子标签不支持该命令";
                case 0x0c:
                    return "对该命令，访问密码不能为全0";
                case 0x0d:
                    return "电子标签已经被设置了读保护，不能再次设置";
                case 0x0e:
                    return "电子标签没有被设置读保护，不需要解锁";
                case 0x10:
                    return "有字节空间被锁定，写入失败";
                case 0x11:
                    return "不能锁定";
                case 0x12:
                    return "已经锁定，不能再次锁定";
                case 0x13:
                    return "参数保存失败,但设置的值在读写模块断电前有效";
                case 0x14:
                    return "无法调整";
                case 0x15:
                    return "询查时间结束前返回";
                case 0x16:
                    return "指定的询查时间溢出";
                case 0x17:
                    return "本条消息之后，还有消息";
                case 0x18:
                    return "读写模块存储空间已满";
                case 0x19:
                    return "电子不支持该命令或者访问密码不能为0";
                case 0xFA:
                    return "有电子标签，但通信不畅，无法操作";
                case 0xFB:
                    return "无电子标签可操作";
                case 0xFC:
                    return "电子标签返回错误代码";
                case 0xFD:
                    return "命令长度错误";
                case 0xFE:
                    return "不合法的命令";
                case 0xFF:
                    return "参数错误";
                case 0x30:
                    return "通讯错误";
                case 0x31:
                    return "CRC校验错误";
                case 0x32:
                    return "返回数据长度有错误";
                case 0x33:
                    return "通讯繁忙，设备正在执行其他指令";
                case 0x34:
                    return "繁忙，指令正在执行";
                case 0x35:
                    return "端口已打开";
                case 0x36:
                    return "端口已关闭";
                case 0x37:
                    return "无效句柄";
                case 0x38:
                    return "无效端口";
                case 0xEE:
                    return "返回指令错误";
                default:
                    return "";

            }
        }
        private string GetErrorCodeDesc(int cmdRet)
        {
            switch (cmdRet)
            {
                case 0x00:
                    return "其它错误";
                case 0x03:
                    return "存储器超限或不被支持的PC值";
                case 0x04:
                    return "存储器锁定";
                case 0x0b:
                    return "电源不足";
                case 0x0f:
                    return "非特定错误";
                default:
                    return "";
            }
        }

        /// <summary>  
        /// 16进制字符串转换为byte[]  
        /// </summary>  
        /// <param name="s">十六进制字符串</param>  
        /// <returns></returns>  
        private byte[] HexStringToByteArray(string s)
        {
            // Spaces are removed first, so "0A 1B" and "0A1B" both give { 0x0A, 0x1B }.
            s = s.Replace(" ", "");
            byte[] buffer = new byte[s.Length / 2];
            // Reads two characters per byte; an odd-length string makes the last Substring throw
            // ArgumentOutOfRangeException.
            for (int i = 0; i < s.Length; i += 2)
                buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            return buffer;
        }

        /// <summary>  
        /// byte[]转换为大写的十六进制字符串  
        /// </summary>  
        /// <param name="data"></param>  
        /// <returns></returns>  
        private string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            return sb.ToString().ToUpper();
        }
    }
}
