/*
 * Holds an lt_SysConfig accessor and a private helper that loads the config for the current user
 * by passing AppConfig.UserID to DLLSysConfig.GetInfo.
 */
using zenrara.Common;
using zenrara.DAL;
using zenrara.Model;

namespace zenrara.DLL
{
    public class DLLRFIDConfig
    {
        private readonly WarehouseBase<MConfig> warehouseBase = new WarehouseBase<MConfig>("lt_SysConfig");

        /// <summary>
        /// 获取配置表
        /// </summary>
        /// <returns></returns>
        private MConfig GetMConfig()
        {
            DLL.DLLSysConfig sysConfig = new DLLSysConfig();
            MConfig mConfig = sysConfig.GetInfo(AppConfig.UserID);
            return mConfig;
        }
    }
}
