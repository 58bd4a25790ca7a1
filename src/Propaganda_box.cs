using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace image_translate
{
    /// <summary>
    /// The news popup: the title and the content, closing by itself after Display_time seconds.
    /// </summary>
    public class Propaganda_box : Form
    {
        private readonly System.Windows.Forms.Timer close_timer = new System.Windows.Forms.Timer();

        public Propaganda_box(string title, string content, int Display_time)
        {
            Text = title;
            Name = "Propaganda_box";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 260);
            TopMost = true;
            Label label_title = new Label { Name = "label_title", Text = title, Dock = DockStyle.Top, Height = 40, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
            Label label_content = new Label { Name = "label_content", Text = content.Replace("\\r", "\r").Replace("\\n", "\n"), Dock = DockStyle.Fill, Padding = new Padding(12) };
            Controls.Add(label_content);
            Controls.Add(label_title);
            close_timer.Interval = Math.Max(1, Display_time) * 1000;
            // A window disabled by another's modal dialog ignores Close, so it is tried again each second.
            close_timer.Tick += delegate { close_timer.Interval = 1000; Close(); };
            Load += delegate { close_timer.Start(); };
            FormClosed += delegate { close_timer.Stop(); };
        }

        /// <summary>
        /// Shows the box without blocking the caller. The caller is a worker thread with no message
        /// loop, where a plain Show never appears, so the box gets a thread and a message loop of its
        /// own, and the main window stays usable.
        /// </summary>
        public new void Show()
        {
            Thread box_thread = new Thread(() => Application.Run(this)) { Name = "新闻显示线程", IsBackground = true };
            box_thread.SetApartmentState(ApartmentState.STA);
            box_thread.Start();
        }
    }
}
