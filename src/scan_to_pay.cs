/*
 * Shows one order's payment dialog and finds out whether the order was paid. A background thread
 * fetches the payment link and turns it into a QR code bitmap, and a new worker thread asks for
 * the pay state every poll_seconds. Neither thread touches controls: they only set pay_QRcode or
 * paid. The one-second UI timer picks these up, shows the code, counts down and closes the dialog.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

namespace image_translate
{
    /// <summary>
    /// The payment dialog of one order: the plan's text, the amount, the order number, the QR code
    /// of the payment link the server gives for the order, and a countdown. It asks the server every
    /// few seconds whether the order is paid; paid sets pay_succeed and closes the dialog, the
    /// countdown reaching 0 closes it unpaid.
    /// </summary>
    public class scan_to_pay : Form
    {
        /// <summary>Seconds between two questions to the server.</summary>
        private const int poll_seconds = 3;

        /// <summary>
        /// The caller reads this after the dialog closes. It is true only when a poll reported the
        /// order paid before the countdown reached 0.
        /// </summary>
        public bool pay_succeed;

        private readonly string out_trade_No;
        private readonly int goodid;
        private readonly int price;
        private int seconds_left;
        /// <summary>
        /// This and pay_QRcode are written by worker threads and read by the timer on the UI
        /// thread.
        /// </summary>
        private volatile bool paid;
        private volatile Bitmap pay_QRcode;
        private readonly Label label_countdown;
        private readonly PictureBox pictureBox_pay_QRcode;
        private readonly System.Windows.Forms.Timer countdown_timer = new System.Windows.Forms.Timer { Interval = 1000 };

        public scan_to_pay(string describe, string out_trade_No, int price, int seconds, int goodid)
        {
            this.out_trade_No = out_trade_No;
            this.goodid = goodid;
            this.price = price;
            seconds_left = seconds;
            Text = "扫码捐献";
            Name = "scan_to_pay";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 470);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            panel.Controls.Add(new Label { Name = "label_describe", Text = describe, AutoSize = true });
            panel.Controls.Add(new Label { Name = "label_price", Text = "金额:" + price + "元", AutoSize = true });
            panel.Controls.Add(new Label { Name = "label_out_trade_No", Text = "订单号:" + out_trade_No, AutoSize = true });
            pictureBox_pay_QRcode = new PictureBox { Name = "pictureBox_pay_QRcode", Size = new Size(320, 320), SizeMode = PictureBoxSizeMode.Zoom };
            panel.Controls.Add(pictureBox_pay_QRcode);
            label_countdown = new Label { Name = "label_countdown", AutoSize = true };
            panel.Controls.Add(label_countdown);
            Controls.Add(panel);
            // Shows the starting seconds at once, because the first tick comes only a second after
            // Load.
            show_countdown();
            countdown_timer.Tick += countdown_timer_Tick;
            Load += delegate
            {
                countdown_timer.Start();
                // The link call can wait up to the 15-second request timeout, so it runs off the
                // UI thread and the countdown keeps moving.
                new Thread(get_pay_QRcode) { IsBackground = true }.Start();
            };
            FormClosed += delegate { countdown_timer.Stop(); };
        }

        private void show_countdown()
        {
            label_countdown.Text = "请在" + seconds_left + "秒内扫码支付";
        }

        private void get_pay_QRcode()
        {
            Json_Respond_UnifyData link = Auto_Translate.httpRequest_Get_pay_link(out_trade_No, goodid, price);
            // With no answer or no link, the picture stays empty but the dialog still counts down
            // and polls.
            if (link != null && link.obj != null)
            {
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                qrCodeEncoder.QRCodeScale = 6;
                qrCodeEncoder.QRCodeVersion = 0;
                pay_QRcode = qrCodeEncoder.Encode(link.obj, Encoding.UTF8);
            }
        }

        private void ask_pay_state()
        {
            Json_Respond_UnifyData state = Auto_Translate.httpRequest_Get_pay_state(out_trade_No);
            if (state != null && state.id == 1)
            {
                paid = true;
            }
        }

        private void countdown_timer_Tick(object sender, EventArgs e)
        {
            // The bitmap is placed once, on the UI thread, on the first tick after it is ready.
            if (pictureBox_pay_QRcode.Image == null && pay_QRcode != null)
            {
                pictureBox_pay_QRcode.Image = pay_QRcode;
            }
            // Paid is checked before the count goes down, so a payment seen on a poll closes the
            // dialog as paid on the next tick.
            if (paid)
            {
                pay_succeed = true;
                Close();
                return;
            }
            seconds_left--;
            show_countdown();
            if (seconds_left <= 0)
            {
                Close();
                return;
            }
            // With 120 seconds, polls start when the count reaches 117, 114 and so on down to 3.
            // At 0 the dialog closes first, so no poll starts then. Each poll is a new thread, so
            // a slow answer can overlap the next poll.
            if (seconds_left % poll_seconds == 0)
            {
                new Thread(ask_pay_state) { IsBackground = true }.Start();
            }
        }
    }
}
