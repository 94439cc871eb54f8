/*
 * Holds process-wide static settings and session values, plus helpers that turn numeric status
 * codes into the names of three private enums. Callers read the user properties and paths
 * directly. GetWriteStatus and GetDocumentStatus parse a string to an int and look up the member
 * name, while GetEIpStatus converts in either direction.
 */
using System;

namespace zenrara.Common
{
    public class AppConfig
    {
        public static string ServerPostPath { get; set; } = "http://wms-server.example:46131";

        public AppConfig()
        {

        }

        private enum Emstatus
        {
            未写卡 = 0,
            已写卡 = 1,
        }
        private enum EDocumentStatus
        {
            待审核 = 0,
            已审核 = 1,
            已报废 = 2,
        }

        private enum EIpStatus
        {
            门口读写器 = 0,
            一键盘点机 = 1,
            摄像头 = 2,
            自动门门禁 = 3,
        }
        /// <summary>
        /// These user values are static, so one copy exists per application domain until something
        /// overwrites it.
        /// </summary>
        public static int UserID { get; set; }
        public static string UserName { get; set; }
        public static string UserNo { get; set; }
        public static string UserRole { get; set; }
        public static string Rstr { get { return AppEncryption.StrDecrypt(""); } }
        public static int AuthorizationDay { get; set; }
        /// <summary>
        /// Formatted from local time on every read, so two reads can differ.
        /// </summary>
        public static string Current_date { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }
        /// <summary>
        /// ScanConfig builds its sound file paths from this directory.
        /// </summary>
        public static string AppPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        /// <summary>
        /// 单引号处理
        /// </summary>
        /// <param name="Symbol"></param>
        /// <returns></returns>
        public static string GetSymbol(string Symbol)
        {
            // Swaps each ASCII apostrophe for U+2019; a null argument throws
            // NullReferenceException.
            return Symbol.Replace("'", "’");
        }
        /// <summary>
        /// 写卡状态
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        public static string GetWriteStatus(string Status)
        {
            // A null Status converts to 0, non-numeric text throws FormatException, and a number
            // with no member, such as 5, yields null.
            return Enum.GetName(typeof(Emstatus), Convert.ToInt32(Status));
        }
        /// <summary>
        /// 单据状态
        /// </summary>
        /// <param name="Status"></param>
        /// <returns></returns>
        public static string GetDocumentStatus(string Status)
        {
            return Enum.GetName(typeof(EDocumentStatus), Convert.ToInt32(Status));
        }
        /// <summary>
        /// 设备类型名称与编号互转
        /// </summary>
        /// <param name="Status"></param>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static string GetEIpStatus(string Status, int Code)
        {
            string source = "";
            // Status wins whenever it is not empty; null is not empty and makes Enum.Parse throw.
            // For example, Status "摄像头" returns "2", Status "" with Code 3 returns "自动门门禁", and an
            // undefined Code returns null.
            if (Status != "")
            {
                EIpStatus e1 = (EIpStatus)Enum.Parse(typeof(EIpStatus), Status);//将string转换为枚举类型的值
                source = Convert.ToInt32(e1).ToString();
            }
            else
            {
                source = Enum.GetName(typeof(EIpStatus), Code);
            }
            return source;
        }
    }
}
