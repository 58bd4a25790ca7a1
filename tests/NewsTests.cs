/*
 * Tests the news popup, the board label and user notices. Each test edits the news, board and
 * notices entries of the stub server's data file. It then checks what appears on screen and what
 * is written to the settings file. The board test restarts the same App to show that saved ids
 * stop a repeat popup and that the saved board text is shown at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class NewsTests
    {
        [Fact]
        public void New_news_pops_up_for_its_time_and_a_new_board_text_replaces_the_label_once()
        {
            using (App app = new App(edit_data: d =>
            {
                d["news"]["id"] = 5;
                d["news"]["title"] = "新功能";
                // Published one day ago with three valid days, the news is still current, so it
                // pops up.
                d["news"]["pubdate"] = DateTime.Now.AddDays(-1);
                d["news"]["valid_left_days"] = 3;
                d["news"]["Display_time"] = 2;
                d["board"]["id"] = 3;
                // The C# escapes leave a literal backslash-r-backslash-n in the data. The label
                // shows a real line break, while the settings file keeps the escaped text.
                d["board"]["text"] = "第一行\\r\\n第二行";
            }).Open())
            {
                Form box = App.Find_form("Propaganda_box");
                Assert.Equal("新功能", box.Text);
                // The display time of 2 means the box must close itself well within the 10-second
                // wait.
                App.Wait(() => box.IsDisposed, "the news box to close by itself", 10);
                App.Wait(() => app.Text("label_board_info") == "第一行\r\n第二行", "board text");
                Assert.Equal("5", INIHelper.Read("新闻", "新闻id", ""));
                Assert.Equal("3", INIHelper.Read("公示板", "公示板id", ""));
                Assert.Equal("第一行\\r\\n第二行", INIHelper.Read("公示板", "内容", ""));
                app.WaitStarted();

                app.Close();
                app.Open();
                // The board text comes back from the settings without waiting for the server.
                Assert.Equal("第一行\r\n第二行", app.Text("label_board_info"));
                app.WaitStarted();
                // The pause gives a repeated popup time to appear before the check.
                System.Threading.Thread.Sleep(1000);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "Propaganda_box");
            }
        }

        [Fact]
        public void News_past_its_valid_days_is_not_shown_but_marked_as_seen()
        {
            using (App app = new App(edit_data: d =>
            {
                d["news"]["id"] = 6;
                // Published ten days ago with three valid days, the news is out of date. It is not
                // shown, but its id is still saved.
                d["news"]["pubdate"] = DateTime.Now.AddDays(-10);
                d["news"]["valid_left_days"] = 3;
            }).Open())
            {
                App.Wait(() => INIHelper.Read("新闻", "新闻id", "") == "6", "news id saved");
                app.WaitStarted();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "Propaganda_box");
            }
        }

        [Fact]
        public void Notices_for_the_user_appear_in_the_log_and_the_title_balance_refreshes()
        {
            using (App app = new App(edit_data: d =>
            {
                // Notices go to this user, to "*" and to a different phone number; the last one
                // must never reach this log.
                d["notices"] = Newtonsoft.Json.Linq.JArray.FromObject(new[]
                {
                    new { cell_no = "13600136000", content = "您推广的小伙伴注册了" },
                    new { cell_no = "*", content = "系统维护通知" },
                    new { cell_no = "13500135000", content = "别人的通知" }
                });
            }).Open())
            {
                app.WaitStarted();
                app.Login("13600136000", "pw");
                // Paying plan 1 gives a balance of 300, which the title must pick up without a new
                // login.
                app.Call("/stub/pay?out_trade_No=20261214120000000_13600136000_1");
                app.WaitLog("您推广的小伙伴注册了", 20);
                app.WaitLog("系统维护通知");
                App.Wait(() => app.Title == "AI图片翻译助手(用户:13600136000)_300张", "balance refresh");
                Assert.DoesNotContain("别人的通知", app.Log);
            }
        }
    }
}
