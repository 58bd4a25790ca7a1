/*
 * Tests account handling in the main window through the App harness. Each test opens the program
 * against a stub server, or none, and drives controls by name. It then checks the log box, the
 * title, control states and the settings file, read back through INIHelper. The login test
 * rebuilds the expected referral QR code and compares it pixel by pixel, then closes and reopens
 * the same App to check what a restart reads from the saved settings. The link test puts a
 * temporary folder first on PATH so that each browser call runs a script that appends its address
 * to a log.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using Xunit;

namespace image_translate.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Two bitmaps count as the same only when their sizes match and every pixel has the same
        /// colour; the first difference returns false.
        /// </summary>
        private static bool Same_picture(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size)
            {
                return false;
            }
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The encoder settings here must produce the same image as the program's own QR code, or
        /// the pixel comparison fails. Scale sets the pixels per module, so scale 4 and scale 3
        /// give pictures of different sizes.
        /// </summary>
        private static Bitmap QR(string link, int scale)
        {
            QRCodeEncoder encoder = new QRCodeEncoder { QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE, QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H, QRCodeScale = scale, QRCodeVersion = 0 };
            return encoder.Encode(link, Encoding.UTF8);
        }

        [Fact]
        public void Login_saves_the_user_draws_the_referral_code_and_a_restart_starts_logged_in()
        {
            // Open runs Main_form on its own STA thread. Dispose closes it, stops the stub server
            // and deletes the test's folder.
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Login("13800138000", "abc123");
                // A phone number new to the stub server logs in with a balance of 0 pictures,
                // shown in the title.
                Assert.Equal("AI图片翻译助手(用户:13800138000)_0张", app.Title);
                // Control properties are read through Do, because the controls belong to the UI
                // thread.
                Assert.False(app.Do(() => app.Get<Button>("button_login").Enabled));
                Assert.True(app.Do(() => app.Get<Button>("button_changeuser").Enabled));
                Assert.Equal("13800138000", INIHelper.Read("用户信息", "手机号", ""));
                // The expected value is rebuilt the same way the program stores it: UserMd5 of the
                // password, encrypted with AES_KEY. The assertion holds only if Encrypt gives the
                // same output for the same input.
                Assert.Equal(AES.Encrypt(DotNet_Context_Env.UserMd5("abc123"), AES.AES_KEY), INIHelper.Read("用户信息", "AES密码的MD5", ""));
                // The default "0" is returned when the key is missing, and it fails the
                // 32-hex-digit pattern.
                string uuid = INIHelper.Read("用户信息", "UUID", "0");
                Assert.Matches("^[0-9a-f]{32}$", uuid);
                // The referral link combines the stub server's port with the saved UUID.
                string link = "http://127.0.0.1:" + app.Port + "/register.html?referrer=" + uuid;
                Assert.True(app.Do(() => Same_picture((Bitmap)app.Get<PictureBox>("pictureBox_spreadQRcode").Image, QR(link, 4))));

                // Close and Open on the same App keep Dir and INIHelper.path, so the second run
                // reads the settings the first run wrote.
                app.Close();
                app.Open();
                app.WaitStarted();
                // After a restart the balance arrives later, so the title is waited for rather
                // than asserted at once.
                App.Wait(() => app.Title.EndsWith(":13800138000)_0张"), "balance in the title");
                Assert.Equal("13800138000", app.Text("textBox_cell_no"));
                // A user restored from the settings gets a phone box that cannot be edited.
                Assert.False(app.Do(() => app.Get<TextBox>("textBox_cell_no").Enabled));
                // Logged in, the first tab is selected; StartTests shows that a logged-out start
                // selects index 2 instead.
                Assert.Equal(0, app.Do(() => app.Get<TabControl>("tabControl_main").SelectedIndex));
                // The restored QR code is drawn at scale 3 rather than 4, but from the same link.
                Assert.True(app.Do(() => Same_picture((Bitmap)app.Get<PictureBox>("pictureBox_spreadQRcode").Image, QR(link, 3))));
            }
        }

        [Fact]
        public void Login_refuses_a_bad_phone_a_bad_password_and_another_password_for_a_known_phone()
        {
            // The first attempts are refused before any login succeeds: a phone number the program
            // rejects, then a seven-character password, then one of only spaces.
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Set("textBox_cell_no", "12800138000");
                app.Set("textBox_password", "abc");
                app.Click("button_login");
                Assert.Contains("手机号不正确请检查~!", app.Log);
                app.Set("textBox_cell_no", "13800138000");
                app.Set("textBox_password", "1234567");
                app.Click("button_login");
                Assert.Contains("密码不正确请检查~!", app.Log);
                app.Set("textBox_password", "   ");
                app.Click("button_login");
                // Contains alone cannot show that the second password attempt logged again, so the
                // message is counted and must appear exactly twice.
                Assert.Equal(2, Regex.Matches(app.Log, "密码不正确请检查~!").Count);

                app.Login("13800138000", "abc123");
                // Switching user clears the saved login before the wrong-password attempt for the
                // now-registered phone.
                app.Click("button_changeuser");
                app.Set("textBox_password", "zzz999");
                app.Click("button_login");
                app.WaitLog("返回错误id=2 密码错误");
                // The failed login leaves the default phone number that the switch wrote.
                Assert.Equal("00000000000", INIHelper.Read("用户信息", "手机号", ""));
            }
        }

        [Fact]
        public void Login_without_a_server_says_it_cannot_reach_it()
        {
            // Without a server WaitStarted would return at once, so this test goes straight to the
            // login.
            using (App app = new App(with_server: false).Open())
            {
                app.Set("textBox_cell_no", "13800138000");
                app.Set("textBox_password", "abc123");
                app.Click("button_login");
                app.WaitLog("无法与服务器通信,请检查网络");
                // The failed connection saves nothing, so the phone number stays at its default.
                Assert.Equal("00000000000", INIHelper.Read("用户信息", "手机号", ""));
            }
        }

        [Fact]
        public void Switch_user_logs_out_and_resets_the_settings()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Login("13900139000", "pw1");
                app.Click("button_changeuser");
                // After a switch the window returns to its logged-out state, and every user
                // setting goes back to its default.
                Assert.Contains("你已经退出登陆~!请输入新账号", app.Log);
                Assert.Equal("AI图片翻译助手", app.Title);
                Assert.True(app.Do(() => app.Get<Button>("button_login").Enabled));
                Assert.False(app.Do(() => app.Get<Button>("button_changeuser").Enabled));
                // The static phone number is cleared as well as the settings file.
                Assert.Equal("", DotNet_Context_Env.cell_No);
                Assert.Equal("00000000000", INIHelper.Read("用户信息", "手机号", ""));
                Assert.Equal("0", INIHelper.Read("用户信息", "AES密码的MD5", ""));
                Assert.Equal("0", INIHelper.Read("用户信息", "UUID", ""));
            }
        }

        [Fact]
        public void Referral_link_goes_to_the_clipboard_and_the_log_and_the_tips_show_it()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Login("13700137000", "pw");
                // This link uses the static server_UUID and not the settings file.
                string link = "http://127.0.0.1:" + app.Port + "/register.html?referrer=" + DotNet_Context_Env.server_UUID;
                app.Click("button_copy_link");
                Assert.Contains("您的专属推广链接:" + Environment.NewLine + Environment.NewLine + link, app.Log);
                // The clipboard is read on the form's STA thread through Do, which Windows Forms
                // clipboard access requires.
                Assert.Equal(link, app.Do(() => Clipboard.GetText()));
                app.ClickLink("linkLabel_promotion");
                // The tips must put the log text at its very start, beginning with a line break,
                // and must include the link as item 2.
                Assert.StartsWith(Environment.NewLine, app.Log);
                Assert.Contains("2.您的专属推广链接:" + Environment.NewLine + Environment.NewLine + link, app.Log);
            }
        }

        [Fact]
        public void Links_hand_their_address_to_the_browser()
        {
            // Mono looks the address up as a file on PATH; an executable at that path records its call.
            string bin = Path.Combine(Path.GetTempPath(), "links_" + Guid.NewGuid().ToString("N"));
            // Each script appends its URL here, one line per browser call.
            string calls = Path.Combine(bin, "calls.log");
            string old_path = Environment.GetEnvironmentVariable("PATH");
            // The ':' separator matches a Unix-style PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + old_path);
            try
            {
                // The learning address points at port 1 on the loopback address, so no outside
                // site is involved.
                using (App app = new App(edit_data: d => d["learning_url"] = "http://127.0.0.1:1/learn.html").Open())
                {
                    app.WaitStarted();
                    foreach (string url in new[] { "http://127.0.0.1:" + app.Port + "/register.html", "http://127.0.0.1:1/learn.html", "https://v.youku.com/v_show/id_XNDk4NDQ2NTczNg==.html" })
                    {
                        string file = Path.Combine(bin, url.Replace("//", "/"));
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.WriteAllText(file, "#!/bin/sh\necho \"" + url + "\" >> " + calls + "\n");
                        // chmod must finish before the clicks; otherwise a script might not be
                        // executable when it is called.
                        System.Diagnostics.Process.Start("chmod", "+x " + file).WaitForExit();
                    }
                    app.ClickLink("linkLabel_new_user");
                    app.ClickLink("linkLabel_how_to_use");
                    app.ClickLink("linkLabel_how_to_free");
                    // The calls may finish in any order, so the test waits until all three lines
                    // are present.
                    App.Wait(() => File.Exists(calls) && File.ReadAllLines(calls).Length == 3, "three browser calls");
                    // The sort key is http before https, then addresses without "learn" first.
                    // That gives (0,0) register, (0,1) learn, (1,0) video, the expected order
                    // whatever order the calls came in.
                    Assert.Equal(new[] { "http://127.0.0.1:" + app.Port + "/register.html", "http://127.0.0.1:1/learn.html", "https://v.youku.com/v_show/id_XNDk4NDQ2NTczNg==.html" }, File.ReadAllLines(calls).OrderBy(l => l.StartsWith("https") ? 1 : 0).ThenBy(l => l.Contains("learn") ? 1 : 0));
                }
            }
            finally
            {
                // PATH is restored and the scripts are deleted even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", old_path);
                Directory.Delete(bin, true);
            }
        }
    }
}
