using System.Configuration;
using ComponentFactory.Krypton.Toolkit;

namespace deditor.Properties
{
    /// <summary>
    /// 用户配置，由 Comm.SaveConfig 保存、Comm.InitConfig 读取
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("dedecms.xml")]
        public string curtag
        {
            get { return (string)this["curtag"]; }
            set { this["curtag"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int showtype
        {
            get { return (int)this["showtype"]; }
            set { this["showtype"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Office2007Blue")]
        public PaletteModeManager skin
        {
            get { return (PaletteModeManager)this["skin"]; }
            set { this["skin"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(@"D:\仿站")]
        public string SaveFolder
        {
            get { return (string)this["SaveFolder"]; }
            set { this["SaveFolder"] = value; }
        }
    }
}
