/*
 * Tests translation rounds against the stub server. Pictures makes a folder of small images, and
 * Ready logs in, pays plan 1 with a direct call and picks the target boxes. A round is started
 * with the start button. Results appear in sibling folders named after the source folder plus a
 * language suffix, and their contents are checked against the originals. The checks also cover the
 * balance in the title, the files left on the stub storage and the settings saved. Other tests
 * stop a round at a refused check and require that no output folder appears.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class TranslateTests
    {
        /// <summary>A folder "shop" in the test's folder with count small pictures of different colours.</summary>
        private static string Pictures(App app, int count, string extension = ".png")
        {
            string folder = Path.Combine(app.Dir, "shop");
            Directory.CreateDirectory(folder);
            for (int i = 0; i < count; i++)
            {
                using (Bitmap picture = new Bitmap(8, 8))
                {
                    // Each picture gets its own pixel colour, so the files differ. FromArgb with
                    // three arguments is red, green and blue, so i must stay between 0 and 255.
                    picture.SetPixel(1, 1, Color.FromArgb(i, 255 - i, 7));
                    picture.Save(Path.Combine(folder, "p" + i + extension), extension == ".png" ? ImageFormat.Png : ImageFormat.Jpeg);
                }
            }
            return folder;
        }

        /// <summary>Logs in a new user, pays plan 1 (300 pictures) by the test's own call and picks the targets.</summary>
        private static void Ready(App app, string folder, params string[] targets)
        {
            app.WaitStarted();
            app.Login("13300133000", "pw");
            // Paying the order directly gives the user 300 pictures without the recharge dialog.
            app.Call("/stub/pay?out_trade_No=20261214120000000_13300133000_1");
            app.Do(() =>
            {
                foreach (CheckBox box in new[] { "checkBox_enl", "checkBox_thl" }.Select(n => app.Get<CheckBox>(n)))
                {
                    // Only the named target boxes end up checked; the other is unchecked.
                    box.Checked = targets.Contains(box.Name);
                }
                app.Get<TextBox>("textBox_path_of_picture").Text = folder;
            });
        }

        [Fact]
        public void One_round_saves_each_result_beside_the_folder_charges_the_balance_and_cleans_up()
        {
            string explorer_log = Path.GetTempFileName();
            // The test later waits until this file holds the test's folder.
            Environment.SetEnvironmentVariable("EXPLORER_LOG", explorer_log);
            using (App app = new App().Open())
            {
                string folder = Pictures(app, 1);
                // A copy of the PNG under a .jpg name gives the folder a second picture.
                File.Copy(Path.Combine(folder, "p0.png"), Path.Combine(folder, "b.jpg"));
                Ready(app, folder, "checkBox_enl", "checkBox_thl");
                Directory.CreateDirectory(folder + "_en");
                // This stale result must be gone afterwards, because checkBox_need_clear is set.
                File.WriteAllText(Path.Combine(folder + "_en", "old.png"), "old result");
                app.Do(() => app.Get<CheckBox>("checkBox_open_output").Checked = true);
                app.Do(() => app.Get<CheckBox>("checkBox_need_clear").Checked = true);

                app.Click("button_start_trans");
                // The button is clicked twice in a row, and the log must hold the engine-busy
                // line.
                app.Click("button_start_trans");
                app.WaitLog("翻译引擎正在工作,请稍等..");
                app.WaitLog("亲,翻译任务完成了,所有图片翻译成功~!", 60);

                // Two pictures times two targets is 4 translations, so 300 − 4 leaves 296.
                Assert.Contains("需要翻译图片总数=4,成功=4张", app.Log);
                Assert.Contains("翻译目标:英文输出到:" + folder + "_en", app.Log);
                Assert.Contains("翻译目标:泰文输出到:" + folder + "_th", app.Log);
                Assert.Contains("剩余296张", app.Log);
                Assert.Equal("AI图片翻译助手(用户:13300133000)_296张", app.Title);
                foreach (string lang in new[] { "_en", "_th" })
                {
                    Assert.Equal(new[] { "b.jpg", "p0.png" }, Directory.GetFiles(folder + lang).Select(Path.GetFileName).OrderBy(n => n));
                    foreach (string name in new[] { "b.jpg", "p0.png" })
                    {
                        // The stub sends back the uploaded image, so each result must be a byte
                        // copy of its source.
                        Assert.Equal(File.ReadAllBytes(Path.Combine(folder, name)), File.ReadAllBytes(Path.Combine(folder + lang, name)));
                    }
                }
                // The source folder keeps exactly its two pictures.
                Assert.Equal(new[] { "b.jpg", "p0.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                // After the round the uploaded object is gone from the stub storage, which answers
                // 404.
                WebException gone = Assert.Throws<WebException>(() => app.Call("/oss/renrivik/" + Auto_Translate.server_folder_name + "/renrivik38_0.png"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
                App.Wait(() => File.ReadAllText(explorer_log).Trim() == app.Dir, "explorer.exe with the parent folder");
                Assert.Equal("zh", INIHelper.Read("翻译组件", "源语言", ""));
                // The target languages are saved in this order, with a trailing comma.
                Assert.Equal("th,en,", INIHelper.Read("翻译组件", "目标语言", ""));
                Assert.Equal(folder, INIHelper.Read("翻译组件", "路径", ""));
            }
        }

        [Fact]
        public void An_English_source_translates_to_Chinese_and_leaves_the_results_of_targets_it_disables()
        {
            using (App app = new App().Open())
            {
                string folder = Pictures(app, 1);
                Ready(app, folder, "checkBox_thl");
                Directory.CreateDirectory(folder + "_th");
                // Thai is not a target in this round, so its old result must stay untouched.
                File.WriteAllText(Path.Combine(folder + "_th", "old.png"), "old result");
                app.Do(() => app.Get<RadioButton>("radioButton_en").Checked = true);
                app.Do(() => app.Get<CheckBox>("checkBox_zh").Checked = true);
                app.Click("button_start_trans");
                app.WaitLog("亲,翻译任务完成了,所有图片翻译成功~!", 60);
                Assert.Contains("翻译文件夹准备完成,翻译引擎启动,翻译zh,等语言", app.Log);
                Assert.Contains("需要翻译图片总数=1,成功=1张", app.Log);
                Assert.Equal(new[] { "p0.png" }, Directory.GetFiles(folder + "_zh").Select(Path.GetFileName));
                Assert.Equal("old result", File.ReadAllText(Path.Combine(folder + "_th", "old.png")));
            }
        }

        [Fact]
        public void Over_twenty_pictures_run_in_batches_of_twenty_with_one_summary()
        {
            using (App app = new App().Open())
            {
                string folder = Pictures(app, 21);
                Ready(app, folder, "checkBox_enl");
                app.Click("button_start_trans");
                app.WaitLog("请到相关的文件夹里获取翻译结果图片", 120);
                app.WaitLog("亲,翻译任务完成了,所有图片翻译成功~!");
                // With 21 pictures the round runs in batches of 20 but logs a single summary. 300
                // − 21 leaves 279.
                Assert.Contains("进行第0张到20张的翻译", app.Log);
                Assert.Contains("翻译管理20章分线程最后一个", app.Log);
                Assert.Contains("需要翻译图片总数=21,成功=21张", app.Log);
                // The log is split into lines so that exactly one summary line can be required.
                Assert.Single(app.Log.Split('\n'), l => l.Contains("需要翻译图片总数="));
                Assert.Equal(21, Directory.GetFiles(folder + "_en").Length);
                Assert.Equal("AI图片翻译助手(用户:13300133000)_279张", app.Title);
            }
        }

        [Fact]
        public void A_balance_short_of_the_pictures_stops_at_the_permission_check_and_shows_the_donation_tab()
        {
            using (App app = new App().Open())
            {
                string folder = Pictures(app, 2);
                app.WaitStarted();
                app.Login("13200132000", "pw");
                app.Set("textBox_path_of_picture", folder);
                app.Click("button_start_trans");
                // This user has a balance of 0. Two pictures times the two default targets needs
                // 4, so the round stops before any upload and selects tab 1.
                app.WaitLog("0张,您剩余的图片数不够4张,请充值,或减少文件夹中的图片数");
                Assert.Equal(1, app.Do(() => app.Get<TabControl>("tabControl_main").SelectedIndex));
                Assert.DoesNotContain("翻译图片上传成功", app.Log);
                Assert.False(Directory.Exists(folder + "_en"));
                Assert.Equal(2, Directory.GetFiles(folder).Length);
            }
        }

        [Fact]
        public void Without_a_server_the_round_stops_at_the_queue()
        {
            using (App app = new App(with_server: false).Open())
            {
                string folder = Pictures(app, 1);
                app.Set("textBox_path_of_picture", folder);
                app.Click("button_start_trans");
                // Without a server the round fails at the queue and writes no output folder.
                app.WaitLog(",964服务器连接失败");
                Assert.False(Directory.Exists(folder + "_en"));
            }
        }

        [Fact]
        public void Each_check_of_the_start_button_answers_in_the_log_and_changes_nothing()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                string folder = Pictures(app, 1);
                // Each check below is answered only in the log, and the test reuses the same open
                // window for all of them.
                app.Do(() => app.Get<CheckBox>("checkBox_enl").Checked = app.Get<CheckBox>("checkBox_thl").Checked = false);
                app.Click("button_start_trans");
                app.WaitLog("请勾选要翻译的目标语言");

                app.Do(() => app.Get<CheckBox>("checkBox_enl").Checked = true);
                app.Set("textBox_path_of_picture", "");
                app.Click("button_start_trans");
                app.WaitLog(",574 图片文件夹不存在");

                app.Set("textBox_path_of_picture", folder + "_missing");
                app.Click("button_start_trans");
                app.WaitLog("图片文件夹" + folder + "_missing不存在");

                string empty = Path.Combine(app.Dir, "empty");
                Directory.CreateDirectory(empty);
                app.Set("textBox_path_of_picture", empty);
                app.Click("button_start_trans");
                app.WaitLog("下没有图片呀~请检查路径~");

                // One byte over 1 MB (1048576 bytes) is refused, exactly 1 MB passes, and a .bmp
                // file holding text is refused.
                File.WriteAllBytes(Path.Combine(folder, "big.png"), new byte[1024 * 1024 + 1]);
                File.WriteAllBytes(Path.Combine(folder, "exact.jpeg"), new byte[1024 * 1024]);
                File.WriteAllText(Path.Combine(folder, "notes.bmp"), "x");
                app.Set("textBox_path_of_picture", folder);
                app.Click("button_start_trans");
                app.WaitLog("文件:big.png体积大于1M了,请缩小");
                app.WaitLog("文件:notes.bmp不是压缩的图像文件");
                Assert.DoesNotContain("exact.jpeg", app.Log);

                string many = Path.Combine(app.Dir, "many");
                Directory.CreateDirectory(many);
                // 501 files is one more than the 500 allowed in one round.
                for (int i = 0; i < 501; i++)
                {
                    File.WriteAllText(Path.Combine(many, i + ".png"), "x");
                }
                app.Set("textBox_path_of_picture", many);
                app.Click("button_start_trans");
                app.WaitLog("最多一次性翻译500张图片");

                File.Delete(Path.Combine(many, "0.png"));
                File.Delete(Path.Combine(many, "1.png"));
                // Deleting 0 through 439 removes 440 files and leaves 61. That count raises a
                // question box, which the test answers with Cancel.
                for (int i = 2; i < 440; i++)
                {
                    File.Delete(Path.Combine(many, i + ".png"));
                }
                app.Set("textBox_path_of_picture", many);
                app.ClickLater("button_start_trans");
                Form question = App.Find_form("MessageBoxForm");
                Assert.Equal("温馨提示", question.Text);
                App.Answer(question, DialogResult.Cancel);
                App.Wait(() => !Application.OpenForms.Cast<Form>().Contains(question), "the question to close");
                Assert.DoesNotContain("翻译引擎参数保存完成", app.Log);
                // After the Cancel no settings are saved, and no output folder is created beside
                // any test folder.
                Assert.Equal(new[] { "empty", "many", "shop" }, Directory.GetDirectories(app.Dir).Select(Path.GetFileName).OrderBy(n => n));
            }
        }
    }
}
