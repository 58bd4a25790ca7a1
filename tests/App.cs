using Aliyun.Acs.Core;
using image_translate;
using Newtonsoft.Json.Linq;
using stub_server;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace image_translate.Tests
{
    /// <summary>
    /// One run of the program for a test: a stub server on a free port with its own data file, a
    /// settings file of its own, and Main_form on a UI thread of its own, driven by control names.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "image_translate_test_" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        public StubServer Server;
        public Main_form Form;
        private Thread ui;

        /// <param name="edit_data">Changes to the shipped data file; by default no news and no board item.</param>
        public App(bool with_server = true, Action<JObject> edit_data = null)
        {
            Directory.CreateDirectory(Dir);
            INIHelper.path = Path.Combine(Dir, "setting.ini");
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            data["news"]["id"] = 0;
            data["board"]["id"] = 0;
            edit_data?.Invoke(data);
            File.WriteAllText(Path.Combine(Dir, "data.json"), data.ToString());
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Auto_Translate.protocol = "http://";
            Auto_Translate.url = "127.0.0.1";
            Auto_Translate.port = Port.ToString();
            Auto_Translate.ali_oss_endpoint = "http://127.0.0.1:" + Port + "/oss";
            Auto_Translate.ali_oss_bucket = "renrivik";
            Auto_Translate.ali_AccessKey_ID = "test-key-id";
            Auto_Translate.ali_AccessKey_Secret = "test-key-secret";
            DefaultAcsClient.Endpoint = "http://127.0.0.1:" + Port + "/mt";
            Auto_Translate.file_names = null;
            if (with_server)
            {
                Server = new StubServer(Port, Path.Combine(Dir, "data.json"));
                Server.Start();
            }
        }

        /// <summary>Starts the program as Program.Main does and waits until the window is shown.</summary>
        public App Open(params string[] args)
        {
            DotNet_Context_Env.start_up_args = args;
            ManualResetEvent shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Main_form();
                Form.Shown += delegate { shown.Set(); };
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "the main window did not open");
            return this;
        }

        /// <summary>Closes the window and ends its notice poll.</summary>
        public void Close()
        {
            if (Form == null)
            {
                return;
            }
            try
            {
                // Not Invoke: a window that is already closing may never run it.
                Form.BeginInvoke(new Action(Form.Close));
            }
            catch (InvalidOperationException)
            {
            }
            ui.Join(10000);
            DotNet_Context_Env.need_to_die = true;
            Thread.Sleep(400);
            Form = null;
        }

        public void Dispose()
        {
            Close();
            Server?.Stop();
            try
            {
                Directory.Delete(Dir, true);
            }
            catch (IOException)
            {
            }
        }

        public T Do<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Do(Action a)
        {
            Form.Invoke(a);
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Text(string name)
        {
            return Do(() => Get<Control>(name).Text);
        }

        public string Log
        {
            get { return Text("textBox_LOG"); }
        }

        public string Title
        {
            get { return Do(() => Form.Text); }
        }

        /// <summary>Selects the button's tab, as a user must, and clicks it.</summary>
        public void Click(string name)
        {
            Do(() =>
            {
                Button button = Get<Button>(name);
                TabPage page = button.Parent as TabPage;
                if (page != null)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
                button.PerformClick();
            });
        }

        /// <summary>Clicks without waiting for the handler, which may be held by a question.</summary>
        public void ClickLater(string name)
        {
            Form.BeginInvoke(new Action(() => Click(name)));
        }

        /// <summary>Answers a modal question (a message box) as its button would.</summary>
        public static void Answer(Form question, DialogResult answer)
        {
            question.Invoke(new Action(() => question.Controls.OfType<Button>().Single(b => b.Text == answer.ToString()).PerformClick()));
        }

        public void Set(string name, string text)
        {
            Do(() => Get<Control>(name).Text = text);
        }

        /// <summary>Runs a link label's click as a user's click does.</summary>
        public void ClickLink(string name)
        {
            Do(() =>
            {
                LinkLabel link = Get<LinkLabel>(name);
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            });
        }

        public static void Wait(Func<bool> condition, string what, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        public void WaitLog(string text, int seconds = 30)
        {
            Wait(() => Log.Contains(text), "log line " + text + Environment.NewLine + Log, seconds);
        }

        /// <summary>Waits for the start-up fetch to finish (the plans come last).</summary>
        public void WaitStarted()
        {
            Wait(() => Server == null || Text("radioButton_VIP").Contains("永久有效"), "plans");
        }

        /// <summary>A call of the test's own to the stub server, such as paying an order.</summary>
        public string Call(string path)
        {
            return new WebClient { Encoding = Encoding.UTF8 }.DownloadString("http://127.0.0.1:" + Port + path);
        }

        /// <summary>Logs in through the login tab and waits for the answer.</summary>
        public void Login(string cell_no, string password)
        {
            Set("textBox_cell_no", cell_no);
            Set("textBox_password", password);
            Click("button_login");
            WaitLog("登录成功");
        }

        /// <summary>The first open form of the given class, other than the main window.</summary>
        public static Form Find_form(string name, int seconds = 30)
        {
            Form found = null;
            Wait(() =>
            {
                try
                {
                    found = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.GetType().Name == name && f.IsHandleCreated && f.Visible);
                }
                catch (InvalidOperationException)
                {
                    // The list changed while it was read; look again.
                }
                return found != null;
            }, "form " + name, seconds);
            return found;
        }
    }
}
