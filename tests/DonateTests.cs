/*
 * Tests the recharge button and the scan_to_pay dialog. The dialog's labels are read through its
 * own Invoke. The dialog is opened with ClickLater so the test thread keeps running while the
 * dialog waits. An order is paid by calling the stub server's pay address directly.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class DonateTests
    {
        /// <summary>
        /// Single throws unless exactly one control anywhere in the dialog has this name.
        /// </summary>
        private static string Label(Form dialog, string name)
        {
            return (string)dialog.Invoke(new Func<string>(() => dialog.Controls.Find(name, true).Single().Text));
        }

        [Fact]
        public void Donate_needs_a_login_and_the_plan_list()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Click("button_recharge");
                Assert.Contains("请先登陆", app.Log);
            }
            // Removing the seventh plan leaves the VIP button with text that lacks the marker
            // WaitStarted waits for. That is why this App logs in without WaitStarted.
            using (App app = new App(edit_data: d => ((Newtonsoft.Json.Linq.JArray)d["plans"]).RemoveAt(6)).Open())
            {
                app.Login("13100131000", "pw");
                app.Click("button_recharge");
                Assert.Contains("连接服务器失败,可能是服务器在维护", app.Log);
                Assert.Equal("7.13k张不限时(1000元)", app.Text("radioButton_VIP"));
            }
        }

        [Fact]
        public void Paying_the_order_while_the_dialog_is_open_closes_it_and_shows_the_new_balance()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                app.Login("13100131000", "pw");
                app.Do(() => app.Get<RadioButton>("radioButton_200_count").Checked = true);
                app.ClickLater("button_recharge");
                Form dialog = App.Find_form("scan_to_pay");
                Assert.Equal("2100张,永久有效", Label(dialog, "label_describe"));
                Assert.Equal("金额:115元", Label(dialog, "label_price"));
                string order = Label(dialog, "label_out_trade_No").Substring("订单号:".Length);
                // An order number is 17 digits, the phone number and the chosen plan, here 2.
                Assert.Matches("^[0-9]{17}_13100131000_2$", order);
                App.Wait(() => (bool)dialog.Invoke(new Func<bool>(() => ((PictureBox)dialog.Controls.Find("pictureBox_pay_QRcode", true).Single()).Image != null)), "the payment QR code");
                // The four-second pause shows that the dialog stays open while the order is
                // unpaid.
                Thread.Sleep(4000);
                Assert.True(dialog.Visible, "unpaid, the dialog stays");
                app.Call("/stub/pay?out_trade_No=" + order);
                app.WaitLog("恭喜你充值成功~!(用户:13100131000)_2100张", 15);
                Assert.Equal("AI图片翻译助手(用户:13100131000)_2100张", app.Title);
            }
        }

        [Fact]
        public void An_unpaid_dialog_closes_when_its_countdown_ends()
        {
            using (App app = new App())
            {
                // The dialog is built directly, without the main window; the App supplies only the
                // settings path and the stub server.
                scan_to_pay dialog = new scan_to_pay("300张,永久有效", "20261214120000000_13100131000_1", 36, 3, 1);
                Stopwatch watch = Stopwatch.StartNew();
                Thread ui = new Thread(() => dialog.ShowDialog());
                ui.Start();
                Assert.True(ui.Join(15000), "the dialog did not close");
                // The countdown must close the dialog by itself, no sooner than 2.5 and no later
                // than 10 seconds.
                Assert.InRange(watch.Elapsed.TotalSeconds, 2.5, 10);
                Assert.False(dialog.pay_succeed);
            }
        }
    }
}
