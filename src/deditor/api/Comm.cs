/*
 * Holds application-wide mutable state in static fields that the rest of the program reads and
 * writes directly. InitConfig fills four of them (tag, display type, skin, save folder) from the
 * stored user settings, and SaveConfig writes the same four back, so InitConfig should run before
 * they are read. Both swallow every exception. Helpers return the assembly version and write text
 * to a file.
 */
using System;
using System.Text;

using ComponentFactory.Krypton.Toolkit;

namespace deditor.api
{
    public class Comm
    {
        /// <summary>
        /// Resolved once, when the class is first used.
        /// </summary>
        public static string root = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Default palette, used only until InitConfig replaces it.
        /// </summary>
        public static PaletteModeManager skin = PaletteModeManager.Office2007Blue;
        public static bool IsAgent = false;
        //默认时，标签界面生成列数
        public static int tagcols = 6;
        public static int tagbtnWidth = 90;
        //获取页面时允许带入本地文件的Refer
        public static string Refer = "";
        //当前标签
        public static string CurrentTag = "dedecms.xml";
        //保存仿站文件夹
        public static string SaveFolder = @"D:\仿站";
        //当前代码编辑器的源代码
        public static string CurrentHtmlSource = "";
        //记录远程页面的head中是否存有base标签
        public static string Strbasehref = "";
        public static string ContainerHtml = "";
        /// <summary>
        /// Entries are separated by "|", most of them followed by a line break.
        /// </summary>
        public static string Fetch_ReplaceWords = "{dede:global.cfg_cmsurl/}|\r\n{dede:global.cfg_cmspath/}|\r\n{dede:global.cfg_templets_skin/}|/templets/default";

        public static string apibackurl = "";
        public static string authbackurl = "";


        public static int showtype = 0;


        /// <summary>
        /// Any failure while assigning or saving is discarded, so a failed save leaves no trace and
        /// the settings keep their previous stored values.
        /// </summary>
        public static void SaveConfig()
        {
            try
            {
                Properties.Settings.Default.curtag = Comm.CurrentTag;
                Properties.Settings.Default.showtype = Comm.showtype;
                Properties.Settings.Default.skin = Comm.skin;
                Properties.Settings.Default.SaveFolder = Comm.SaveFolder;
                Properties.Settings.Default.Save();
            }
            catch
            { 
            }
        }
        /// <summary>
        /// A null or empty stored tag falls back to "dedecms.xml". On an exception only CurrentTag
        /// is reset, and the other fields keep whatever was assigned before the throw.
        /// </summary>
        public static void InitConfig()
        {
            //加载配置
            try
            {
                Comm.CurrentTag = Properties.Settings.Default.curtag;
                if (string.IsNullOrEmpty(Comm.CurrentTag))
                {
                    Comm.CurrentTag = "dedecms.xml";
                }
                Comm.showtype = Properties.Settings.Default.showtype;
                Comm.skin = Properties.Settings.Default.skin;
                Comm.SaveFolder = Properties.Settings.Default.SaveFolder;
            }
            catch
            {
                Comm.CurrentTag = "dedecms.xml";
            }
        }

        public static string CurrentUrl = String.Empty;

        //获取整个Windows Forms应用程序的程序集版本号。  
        public static string AssemblyVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        } 


        /// <summary>
        /// 文件读写
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="Strings"></param>
        public static void WriteFile(string Path, string Strings, System.Text.Encoding encode)
        {
            if (!System.IO.File.Exists(Path))
            {
                System.IO.FileStream f = System.IO.File.Create(Path);
                f.Close();
            }

            // With append set to false, existing content is truncated, so the file ends up holding
            // only Strings in the given encoding.
            System.IO.StreamWriter f2 = new System.IO.StreamWriter(Path, false, encode);
            f2.Write(Strings);
            f2.Close();
            f2.Dispose();
        }

    }
}
