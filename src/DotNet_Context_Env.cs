using IWshRuntimeLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// State shared by the main window and its worker threads, and small helpers they use.
    /// </summary>
    public static class DotNet_Context_Env
    {
        /// <summary>Command-line arguments: after an upgrade, the old process id and the old program folder.</summary>
        public static string[] start_up_args;
        /// <summary>Digits of the version, "1000" for V1.0.0.0; compared as a number with the server's.</summary>
        public static string soft_version = "1000";
        /// <summary>"LJ_" plus the processor id.</summary>
        public static string uuid = string.Empty;
        /// <summary>The logged-in phone number; empty when logged out.</summary>
        public static string cell_No = string.Empty;
        /// <summary>The AES-encrypted MD5 of the password, as sent to the server.</summary>
        public static string Password = string.Empty;
        /// <summary>The user's id on the server, part of the referral link.</summary>
        public static string server_UUID = string.Empty;
        public static string path_of_Translate_picture = string.Empty;
        public static string[] ALL_PIC_file_names;
        /// <summary>Files per batch; a folder with more runs in batches of this size.</summary>
        public static int split_point_count = 20;
        public static bool big_thread_run;
        /// <summary>Set while a translation round runs, so the notice poll waits.</summary>
        public static bool Is_busy;
        /// <summary>Ends the notice poll.</summary>
        public static bool need_to_die;
        public static int total_succeed_count;
        /// <summary>Summary lines: target language to output folder.</summary>
        public static Dictionary<string, string> output_location = new Dictionary<string, string>();
        /// <summary>The seven donation plans from the server; null until they are fetched.</summary>
        public static List<good_info> alist_ofgood_info;
        public static string bord_info = "本软件是可以完全免费使用的,方法如下";
        public static long last_News_id;
        public static long last_bord_info_id;

        /// <summary>
        /// Sets the session state for a new start: the login stored in the settings file (none when
        /// the phone is the logged-out marker), nothing running, no plans yet. The start-up
        /// arguments stay.
        /// </summary>
        public static void init()
        {
            string phone = INIHelper.Read("用户信息", "手机号", "00000000000");
            bool logged_in = phone != "00000000000";
            cell_No = logged_in ? phone : string.Empty;
            Password = logged_in ? INIHelper.Read("用户信息", "AES密码的MD5", string.Empty) : string.Empty;
            server_UUID = logged_in ? INIHelper.Read("用户信息", "UUID", string.Empty) : string.Empty;
            path_of_Translate_picture = string.Empty;
            big_thread_run = false;
            Is_busy = false;
            need_to_die = false;
            output_location.Clear();
            alist_ofgood_info = null;
        }

        public static string Get_soft_version_str(string version)
        {
            return "V" + string.Join(".", version.ToCharArray());
        }

        /// <summary>
        /// Deletes everything inside the folder; the folder itself stays.
        /// </summary>
        public static void Delect_Dir(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (FileSystemInfo item in dir.GetFileSystemInfos())
            {
                if (item is DirectoryInfo)
                {
                    ((DirectoryInfo)item).Delete(true);
                }
                else
                {
                    item.Attributes = FileAttributes.Normal;
                    item.Delete();
                }
            }
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public static long GetTimeStamp()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        public static string get_time_strnow()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>Lower-case hex MD5 of the UTF-8 text.</summary>
        public static string UserMd5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        /// <summary>
        /// Writes "&lt;name&gt;.lnk" on the desktop, pointing at target and starting in its folder.
        /// </summary>
        public static void CreateShortcutOnDesktop(string name, string target, string description, string icon)
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            WshShell shell = new WshShell();
            IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(desktop, name + ".lnk"));
            shortcut.TargetPath = target;
            shortcut.WorkingDirectory = Path.GetDirectoryName(target);
            shortcut.Description = description ?? name;
            shortcut.IconLocation = icon ?? target + ",0";
            shortcut.Save();
        }
    }
}
