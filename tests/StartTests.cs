/*
 * Tests a first start with a fresh settings file: the version, the welcome log lines, the selected
 * tab, the plan buttons filled from the stub server, the language defaults and the default entries
 * written to the settings file.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class StartTests
    {
        [Fact]
        public void First_start_logged_out_writes_defaults_fetches_plans_and_selects_login_tab()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                Assert.Equal("V1.0.0.0", app.Text("label_version"));
                Assert.Contains("欢迎使用AI图片翻译助手V1.0.0.0", app.Log);
                Assert.Contains("请先登陆账户,没有账户请注册", app.Log);
                // Logged out, the program selects tab 2 of four.
                Assert.Equal(2, app.Do(() => app.Get<TabControl>("tabControl_main").SelectedIndex));
                Assert.Equal(4, app.Do(() => app.Get<TabControl>("tabControl_main").TabCount));
                Assert.Equal("AI图片翻译助手(未注册)", app.Title);
                Assert.Equal("1.300张,永久有效(36元)", app.Text("radioButton_30_count"));
                Assert.Equal("7.13000张,永久有效(1000元)", app.Text("radioButton_VIP"));
                // The tutorial address is fixed data, not built from the stub server's port.
                Assert.Equal("http://127.0.0.1:8090/tutorial.html", app.Do(() => app.Get<LinkLabel>("linkLabel_how_to_use").Tag));
                Assert.Matches("^LJ_[0-9A-F]{16}$", DotNet_Context_Env.uuid);
                Assert.True(app.Do(() => app.Get<RadioButton>("radioButton_cn").Checked));
                Assert.True(app.Do(() => app.Get<CheckBox>("checkBox_enl").Checked && app.Get<CheckBox>("checkBox_thl").Checked));
                string ini = File.ReadAllText(INIHelper.path);
                // Each default must be present in the settings file after the first start.
                foreach (string line in new[] { "源语言=zh", "目标语言=enl,thl", "打开翻译结果=0", "翻译前删除老照片=1", "手机号=00000000000", "AES密码的MD5=0", "UUID=0", "新闻id=0", "公示板id=0" })
                {
                    Assert.Contains(line, ini);
                }
            }
        }
    }
}
