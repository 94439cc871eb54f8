/*
 * Converts between hex text and characters. HexStringToASCII and HexStringToBinary turn each
 * two-digit pair into one char code, ASCIIToHex goes the other way, and RFIDIsMatch cleans the
 * decoded text. The decoding and RFIDIsMatch bodies match AppEncryption's line for line, so the
 * two copies stay consistent only if edits are made in both.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace zenrara.Common
{
    public class RFIDConvert
    {
        /// <summary>
        /// 16进制转ASCII
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        public static string HexStringToASCII(string hexstring)
        {
            // Pairs are split by position, so the hex must have no separators; "41 42" would pair
            // "41", " 4" and "2", and conversion then fails.
            string newString = Regex.Replace(hexstring, ".{2}", "$0 ");
            byte[] data = HexStringToBinary(newString);
            string value = "";
            for (int i = 0; i < data.Length; i++)
            {
                value += data[i] + " ";
            }
            string[] words = value.Trim().Split(' ');
            char[] cs = new char[words.Length];
            for (int i = 0; i < cs.Length; i++)
            {
                int a = Convert.ToInt32(words[i]);
                cs[i] = Convert.ToChar(a);
            }
            return new string(cs);
        }
        /// <summary>
        /// 16进制转字节
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        private static byte[] HexStringToBinary(string hexstring)
        {
            string[] tmpArray = hexstring.Trim().Split(' ');
            byte[] buff = new byte[tmpArray.Length];
            for (int i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(tmpArray[i], 16);
            }
            return buff;
        }
        /// <summary>
        /// ASCII转16进制
        /// </summary>
        /// <param name="asciiStr"></param>
        /// <returns></returns>
        public static string ASCIIToHex(string asciiStr)
        {
            StringBuilder sb = new StringBuilder(asciiStr.Length * 2);
            for (int i = 0; i < asciiStr.Length; i++)
            {
                // "x2" sets a minimum width: 'A' gives "41", but a char above 0xFF such as U+4E2D
                // gives the four digits "4e2d", so the output is not always two digits per char.
                sb.Append(((int)asciiStr[i]).ToString("x2"));
            }
            return sb.ToString();
        }
        //判断是否 是 违规二进制流
        public static string RFIDIsMatch(string hex)
        {
            string str = HexStringToASCII(hex);
            //处理方式，砍掉所有数据遍历，从\0开始匹配
            if (str.IndexOf("\\0") != -1)
            {
                //二进制流，\0 \\0 两个字符显示 , \0开始截取字符串
                hex = hex.Substring(2, hex.Length - 2);
                str = HexStringToASCII(hex);
            }
            str = Regex.Replace(str, @"[^0-9a-zA-Z]+", "");//去除非字母数字字符
            if (str == "UP")
                str = "";
            return str;
        }

    }
}
