using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class UpgradeTests
    {
        /// <summary>A small image_translate.exe that writes its arguments to record and then sleeps.</summary>
        private static string Fake_program(string folder, string record, int sleep_ms)
        {
            Directory.CreateDirectory(folder);
            string exe = Path.Combine(folder, "image_translate.exe");
            // Each argument becomes one line of record, so a caller can wait for an exact line
            // count. The record path sits inside a verbatim string literal.
            string source = "class P { static void Main(string[] a) { System.IO.File.WriteAllLines(@\"" + record + "\", a); System.Threading.Thread.Sleep(" + sleep_ms + "); } }";
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe }, source);
            // On failure, the message lists every compiler error.
            Assert.False(built.Errors.HasErrors, string.Join("\n", built.Errors.Cast<CompilerError>()));
            return exe;
        }

        [Fact]
        public void Check_for_updates_says_up_to_date_or_that_the_server_is_down()
        {
            using (App app = new App().Open())
            {
                // The click waits until startup has finished.
                app.WaitStarted();
                app.Click("button_check_new");
                Assert.Contains("你已经是最新版本V1.0.0.0无需升级~!", app.Log);
            }
            // with_server: false makes the same click take the server-down branch.
            using (App app = new App(with_server: false).Open())
            {
                app.Click("button_check_new");
                Assert.Contains("服务器开小差了稍后检测~!", app.Log);
            }
        }

        [Fact]
        public void A_newer_version_opens_the_upgrade_dialog_which_a_manual_upgrade_may_decline()
        {
            using (App app = new App(edit_data: d => d["upgrade"]["Target_version"] = "1001").Open())
            {
                Form dialog = App.Find_form("updata_manage");
                Assert.Equal("当前版本:V1.0.0.0   新版本:V1.0.0.1", (string)dialog.Invoke(new Func<string>(() => dialog.Controls["label_versions"].Text)));
                dialog.Invoke(new Action(() => ((Button)dialog.Controls["button_cancel"]).PerformClick()));
                App.Wait(() => !Application.OpenForms.Cast<Form>().Contains(dialog), "the dialog to close");
                // Declining leaves the main window open and the program keeps running.
                Assert.True(app.Do(() => app.Form.Visible));
            }
        }

        [Fact]
        public void A_forced_other_version_cannot_be_declined_and_is_unpacked_beside_the_program_and_started_with_this_process_and_folder()
        {
            string program_folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            // Target_version "999" becomes V9.9.9, and the package is unpacked into a sibling
            // folder named after it rather than into the program folder.
            string new_folder = Path.Combine(Path.GetDirectoryName(program_folder), "image_translate_V9.9.9");
            using (App app = new App(edit_data: d => d["upgrade"] = Newtonsoft.Json.Linq.JObject.FromObject(new { Target_version = "999", manual_or_Force = "Force", package = "new.zip" })))
            {
                string record = Path.Combine(app.Dir, "started.txt");
                string package = Path.Combine(app.Dir, "package");
                Fake_program(package, record, 0);
                // The fake exe sits at the root of new.zip.
                ZipFile.CreateFromDirectory(package, Path.Combine(app.Dir, "new.zip"));
                app.Open();
                Form dialog = App.Find_form("updata_manage");
                Assert.False((bool)dialog.Invoke(new Func<bool>(() => dialog.Controls["button_cancel"].Enabled)));
                dialog.Invoke(new Action(dialog.Close));
                // The pause lets a close take effect if it were going to, so the next assertion
                // can tell a refused close apart.
                Thread.Sleep(300);
                Assert.True(dialog.Visible);

                dialog.Invoke(new Action(() => ((Button)dialog.Controls["button_upgrade"]).PerformClick()));
                // The record file can exist before both lines are written, so the wait also checks
                // the line count.
                App.Wait(() => File.Exists(record) && File.ReadAllLines(record).Length == 2, "the new version to start");
                // The tests run the program in this process, so the id handed to the new version
                // is the test process's own id.
                Assert.Equal(new[] { Process.GetCurrentProcess().Id.ToString(), program_folder }, File.ReadAllLines(record));
                Assert.True(File.Exists(Path.Combine(new_folder, "image_translate.exe")));
                // After starting the new version, the program closes every form.
                App.Wait(() => Application.OpenForms.Count == 0, "this program to end");
            }
            // new_folder lies outside app.Dir, so this test deletes it itself.
            Directory.Delete(new_folder, true);
        }

        [Fact]
        public void A_start_after_an_upgrade_writes_the_shortcut_empties_the_old_folder_and_spares_an_unrelated_process()
        {
            using (App app = new App())
            {
                string old_folder = Path.Combine(app.Dir, "old");
                Directory.CreateDirectory(Path.Combine(old_folder, "log"));
                File.WriteAllText(Path.Combine(old_folder, "image_translate.exe"), "old");
                // A process that is not the program, whose id is passed as the old process, checks
                // that startup does not kill it.
                Process unrelated = Process.Start("sleep", "60");
                string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "AI翻译.lnk");
                // The shortcut is deleted first, so its later presence can only come from this
                // start.
                File.Delete(shortcut);
                // The answer runs on its own thread and is started before Open, so the message box
                // is answered even if it appears before Open returns.
                new Thread(() => App.Answer(App.Find_form("MessageBoxForm"), DialogResult.OK)).Start();

                app.Open(unrelated.Id.ToString(), old_folder);

                Assert.Contains("存在启动参数1=" + old_folder, app.Log);
                Assert.Contains("桌面快捷方式建立完成", app.Log);
                Assert.Contains("TargetPath=" + Path.Combine(Application.StartupPath, "image_translate.exe"), File.ReadAllText(shortcut));
                // Both the file and the log subfolder are removed from the old folder.
                Assert.Empty(Directory.GetFileSystemEntries(old_folder));
                Assert.DoesNotContain("老进程销毁完成", app.Log);
                Assert.False(unrelated.HasExited);
                unrelated.Kill();
                File.Delete(shortcut);
            }
        }
    }
}
