using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace image_translate
{
    /// <summary>
    /// The upgrade dialog. Upgrading fetches the new version's zip from the server's answer,
    /// unpacks it into a new folder beside the program folder, starts the image_translate.exe found
    /// there with this process id and this program folder, and ends this program by closing its windows. A manual upgrade
    /// can be declined; a Force one can only go ahead.
    /// </summary>
    public class updata_manage : Form
    {
        private readonly updata_respond respond;
        private readonly Label label_state;
        private readonly Button button_upgrade;
        private bool upgrading;

        public updata_manage(string soft_version, updata_respond respond)
        {
            this.respond = respond;
            bool force = respond.manual_or_Force == "Force";
            Text = "软件升级";
            Name = "updata_manage";
            ClientSize = new Size(400, 170);
            Controls.Add(new Label { Name = "label_versions", Location = new Point(20, 20), AutoSize = true, Text = "当前版本:" + DotNet_Context_Env.Get_soft_version_str(soft_version) + "   新版本:" + DotNet_Context_Env.Get_soft_version_str(respond.Target_version) });
            label_state = new Label { Name = "label_state", Location = new Point(20, 55), Size = new Size(360, 40), Text = force ? "必须升级到新版本才能继续使用" : "是否升级到新版本?" };
            Controls.Add(label_state);
            button_upgrade = new Button { Name = "button_upgrade", Text = "升级", Location = new Point(80, 110), Size = new Size(100, 35) };
            button_upgrade.Click += button_upgrade_Click;
            Controls.Add(button_upgrade);
            Button button_cancel = new Button { Name = "button_cancel", Text = "暂不升级", Location = new Point(220, 110), Size = new Size(100, 35), Enabled = !force };
            button_cancel.Click += delegate { Close(); };
            Controls.Add(button_cancel);
            FormClosing += (sender, e) => e.Cancel = force && !upgrading;
        }

        private void button_upgrade_Click(object sender, EventArgs e)
        {
            button_upgrade.Enabled = false;
            label_state.Text = "正在下载新版本...";
            label_state.Refresh();
            try
            {
                string program_folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                string new_folder = Path.Combine(Path.GetDirectoryName(program_folder), "image_translate_" + DotNet_Context_Env.Get_soft_version_str(respond.Target_version));
                string package = Path.Combine(Path.GetTempPath(), "image_translate_" + respond.Target_version + ".zip");
                new WebClient().DownloadFile(respond.Download_url, package);
                if (Directory.Exists(new_folder))
                {
                    Directory.Delete(new_folder, true);
                }
                ZipFile.ExtractToDirectory(package, new_folder);
                File.Delete(package);
                string new_exe = Directory.GetFiles(new_folder, "image_translate.exe", SearchOption.AllDirectories).First();
                LogHelper.WriteLine(DateTime.Now + "启动新版本:" + new_exe);
                Process.Start(new_exe, Process.GetCurrentProcess().Id + " \"" + program_folder + "\"");
                upgrading = true;
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLine(DateTime.Now + "升级失败:" + ex);
                label_state.Text = "升级失败:" + ex.Message;
                button_upgrade.Enabled = true;
            }
        }

        /// <summary>
        /// Ends this program once the dialog is closed after an upgrade: each open window closes on
        /// its own thread, and the main window closing ends Main.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (upgrading)
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.BeginInvoke(new Action(form.Close));
                }
            }
        }
    }
}
