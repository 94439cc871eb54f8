/*
 * DES-encrypts and decrypts strings with a fixed key and IV held in the class, and decodes hex
 * text to characters. GetMD5Hash hashes first and passes the hash text through the private
 * Encrypt, while StrEncrypt and StrDecrypt form the reversible pair. RFIDIsMatch decodes through
 * HexStringToASCII, which relies on HexStringToBinary, then filters the result.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace zenrara.Common
{
    /// <summary>
    /// DES加密/解密类，只能够对字符串进行加密和解密
    /// </summary>
    public class AppEncryption
    {
        /// <summary>
        /// Both values are 8 ASCII characters, giving the 8 bytes DES needs for key and IV; any
        /// other length makes CreateEncryptor and CreateDecryptor throw.
        /// </summary>
        private static readonly string strKey = "CHANGEME";
        private static readonly string strIV = "ijklmnop";
        /// <summary>
        /// 对字符串进行MD5哈希后再DES加密
        /// </summary>
        /// <param name="ConvertString">待加密的字符串</param>
        /// <returns>加密后的BASE64编码的字符串</returns>
        public static string GetMD5Hash(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // ComputeHash returns 16 bytes; BitConverter.ToString with offset 4 and count 8 keeps
            // only the middle 8 as dash-separated pairs, which become 16 hex digits once the
            // dashes are removed.
            string t2 = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)), 4, 8);
            t2 = t2.Replace("-", "");
            // The 16 lowercase ASCII digits become 16 UTF-8 bytes; with DES's default PKCS7
            // padding that yields 24 cipher bytes, so the result is a 32-character Base64 string.
            return Encrypt(t2.ToLower());
        }
        /// <summary>
        /// 对字符串进行DES加密
        /// </summary>
        /// <param name="_strQ">待加密的字符串</param>
        /// <returns>加密后的BASE64编码的字符串</returns>
        private static string Encrypt(string _strQ)
        {
            byte[] byKey = System.Text.Encoding.UTF8.GetBytes(strKey);
            byte[] byIV = System.Text.Encoding.UTF8.GetBytes(strIV);
            byte[] byEnc;
            byte[] inputByteArray = Encoding.UTF8.GetBytes(_strQ);

            MemoryStream ms = new MemoryStream();
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            CryptoStream cst = new CryptoStream(ms, cryptoProvider.CreateEncryptor(byKey, byIV), CryptoStreamMode.Write);
            cst.Write(inputByteArray, 0, inputByteArray.Length);
            cst.FlushFinalBlock();
            byEnc = ms.ToArray();
            // Every '+' becomes '%', so this output is not plain Base64, and
            // Convert.FromBase64String in StrDecrypt rejects it unless '%' is mapped back first.
            return Convert.ToBase64String(byEnc).Replace("+", "%");
        }
        /// <summary>
        /// 对字符串进行DES加密
        /// </summary>
        /// <param name="sourceString">待加密的字符串</param>
        /// <returns>加密后的BASE64编码的字符串</returns>
        public static string StrEncrypt(string sourceString)
        {
            // Encoding.Default is used here and in StrDecrypt, whereas Encrypt uses UTF-8, so the
            // two encryptors can produce different ciphertext for non-ASCII input.
            byte[] btKey = System.Text.Encoding.Default.GetBytes(strKey);
            byte[] btIV = System.Text.Encoding.Default.GetBytes(strIV);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] inData = System.Text.Encoding.Default.GetBytes(sourceString);
                try
                {
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(btKey, btIV), CryptoStreamMode.Write))
                    {
                        cs.Write(inData, 0, inData.Length);
                        cs.FlushFinalBlock();
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 对字符串进行DES解密
        /// </summary>
        /// <param name="encryptedString">待解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string StrDecrypt(string encryptedString)
        {
            byte[] btKey = System.Text.Encoding.Default.GetBytes(strKey);
            byte[] btIV = System.Text.Encoding.Default.GetBytes(strIV);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    // Input must be standard Base64 of a whole number of 8-byte blocks; bad Base64
                    // throws FormatException, and a wrong length or padding fails in
                    // FlushFinalBlock with a CryptographicException, both rethrown.
                    byte[] inData = Convert.FromBase64String(encryptedString);
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(btKey, btIV), CryptoStreamMode.Write))
                    {
                        cs.Write(inData, 0, inData.Length);
                        cs.FlushFinalBlock();
                    }
                    return System.Text.Encoding.Default.GetString(ms.ToArray());
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }




        //将字符串转换为十六进制字符串
        public static string StringToHexString(string str)
        {
            byte[] b = System.Text.Encoding.Default.GetBytes(str);
            string strdata = string.Empty;
            for (int i = 0; i < b.Length; i++)
            {
                strdata += b[i].ToString("x2");
            }
            // The length is always even, so a remainder means an odd byte count; one zero byte is
            // appended to reach whole 16-bit words, so "abc" gives "616263" and then "61626300".
            if (strdata.Length % 4 != 0)
            {
                strdata = strdata.Insert(strdata.Length, "00");
            }
            return strdata;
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
            // A result of exactly "UP" is treated as no data and returned empty.
            if (str == "UP")
                str = "";
            return str;
        }
        /// <summary>
        /// 将16进制字符串转换为ASCII
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        private static string HexStringToASCII(string hexstring)
        {
            // Inserts a space after each pair, so "4142" becomes "41 42 "; with an odd length the
            // final single digit is read as its own byte.
            string newString = Regex.Replace(hexstring, ".{2}", "$0 ");
            byte[] data = HexStringToBinary(newString);
            string value = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Bytes are written as decimal numbers and parsed back, so each char gets the same
                // code as its byte, from 0 to 255.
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
        private static byte[] HexStringToBinary(string hexstring)
        {
            // An empty input splits into one empty token, which Convert.ToByte rejects with an
            // exception.
            string[] tmpArray = hexstring.Trim().Split(' ');
            byte[] buff = new byte[tmpArray.Length];

            for (int i = 0; i < buff.Length; i++)
            {
                buff[i] = Convert.ToByte(tmpArray[i], 16);
            }

            return buff;
        }
    }
}
