namespace image_translate
{
    partial class Main_form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_form));
            this.button_open_pic = new System.Windows.Forms.Button();
            this.textBox_path_of_picture = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_en = new System.Windows.Forms.RadioButton();
            this.radioButton_cn = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox_ko = new System.Windows.Forms.CheckBox();
            this.checkBox_zh = new System.Windows.Forms.CheckBox();
            this.checkBox_zh_TW = new System.Windows.Forms.CheckBox();
            this.checkBox_es = new System.Windows.Forms.CheckBox();
            this.checkBox_ru = new System.Windows.Forms.CheckBox();
            this.checkBox_jpl = new System.Windows.Forms.CheckBox();
            this.checkBox_porl = new System.Windows.Forms.CheckBox();
            this.checkBox_idl = new System.Windows.Forms.CheckBox();
            this.checkBox_enl = new System.Windows.Forms.CheckBox();
            this.checkBox_myl = new System.Windows.Forms.CheckBox();
            this.checkBox_thl = new System.Windows.Forms.CheckBox();
            this.checkBox_vnl = new System.Windows.Forms.CheckBox();
            this.textBox_LOG = new System.Windows.Forms.TextBox();
            this.button_clear = new System.Windows.Forms.Button();
            this.label_Progress = new System.Windows.Forms.Label();
            this.button_start_trans = new System.Windows.Forms.Button();
            this.tabControl_main = new System.Windows.Forms.TabControl();
            this.tabPage_translate = new System.Windows.Forms.TabPage();
            this.checkBox_need_clear = new System.Windows.Forms.CheckBox();
            this.checkBox_open_output = new System.Windows.Forms.CheckBox();
            this.tabPage_recharge = new System.Windows.Forms.TabPage();
            this.label_board_info = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.radioButton_350_count = new System.Windows.Forms.RadioButton();
            this.radioButton_200_count = new System.Windows.Forms.RadioButton();
            this.radioButton_30_count = new System.Windows.Forms.RadioButton();
            this.radioButton_365days = new System.Windows.Forms.RadioButton();
            this.radioButton_180days = new System.Windows.Forms.RadioButton();
            this.radioButton_30days = new System.Windows.Forms.RadioButton();
            this.radioButton_VIP = new System.Windows.Forms.RadioButton();
            this.button_recharge = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage_login = new System.Windows.Forms.TabPage();
            this.button_check_new = new System.Windows.Forms.Button();
            this.linkLabel_customer_service = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.button_changeuser = new System.Windows.Forms.Button();
            this.linkLabel_new_user = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.textBox_cell_no = new System.Windows.Forms.TextBox();
            this.button_login = new System.Windows.Forms.Button();
            this.tabPage_spread = new System.Windows.Forms.TabPage();
            this.linkLabel_how_to_free = new System.Windows.Forms.LinkLabel();
            this.linkLabel_promotion = new System.Windows.Forms.LinkLabel();
            this.button_copy_link = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox_spreadQRcode = new System.Windows.Forms.PictureBox();
            this.linkLabel_how_to_use = new System.Windows.Forms.LinkLabel();
            this.label_version = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl_main.SuspendLayout();
            this.tabPage_translate.SuspendLayout();
            this.tabPage_recharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage_login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabPage_spread.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_spreadQRcode)).BeginInit();
            this.SuspendLayout();
            // 
            // button_open_pic
            // 
            this.button_open_pic.Location = new System.Drawing.Point(422, 36);
            this.button_open_pic.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_open_pic.Name = "button_open_pic";
            this.button_open_pic.Size = new System.Drawing.Size(116, 59);
            this.button_open_pic.TabIndex = 0;
            this.button_open_pic.Text = "打开";
            this.button_open_pic.UseVisualStyleBackColor = true;
            this.button_open_pic.Click += new System.EventHandler(this.button_open_pic_Click);
            // 
            // textBox_path_of_picture
            // 
            this.textBox_path_of_picture.Location = new System.Drawing.Point(28, 53);
            this.textBox_path_of_picture.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_path_of_picture.Name = "textBox_path_of_picture";
            this.textBox_path_of_picture.Size = new System.Drawing.Size(354, 31);
            this.textBox_path_of_picture.TabIndex = 1;
            this.textBox_path_of_picture.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox_path_of_picture_DragDrop);
            this.textBox_path_of_picture.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox_path_of_picture_DragEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "打开需要翻译的文件夹";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_en);
            this.groupBox1.Controls.Add(this.radioButton_cn);
            this.groupBox1.Location = new System.Drawing.Point(22, 158);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Size = new System.Drawing.Size(259, 64);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "源语言";
            // 
            // radioButton_en
            // 
            this.radioButton_en.AutoSize = true;
            this.radioButton_en.Location = new System.Drawing.Point(152, 30);
            this.radioButton_en.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_en.Name = "radioButton_en";
            this.radioButton_en.Size = new System.Drawing.Size(77, 25);
            this.radioButton_en.TabIndex = 4;
            this.radioButton_en.Text = "英语";
            this.radioButton_en.UseVisualStyleBackColor = true;
            this.radioButton_en.CheckedChanged += new System.EventHandler(this.radioButton_en_CheckedChanged);
            // 
            // radioButton_cn
            // 
            this.radioButton_cn.AutoSize = true;
            this.radioButton_cn.Checked = true;
            this.radioButton_cn.Location = new System.Drawing.Point(29, 30);
            this.radioButton_cn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_cn.Name = "radioButton_cn";
            this.radioButton_cn.Size = new System.Drawing.Size(77, 25);
            this.radioButton_cn.TabIndex = 0;
            this.radioButton_cn.TabStop = true;
            this.radioButton_cn.Text = "中文";
            this.radioButton_cn.UseVisualStyleBackColor = true;
            this.radioButton_cn.CheckedChanged += new System.EventHandler(this.radioButton_cn_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_ko);
            this.groupBox2.Controls.Add(this.checkBox_zh);
            this.groupBox2.Controls.Add(this.checkBox_zh_TW);
            this.groupBox2.Controls.Add(this.checkBox_es);
            this.groupBox2.Controls.Add(this.checkBox_ru);
            this.groupBox2.Controls.Add(this.checkBox_jpl);
            this.groupBox2.Controls.Add(this.checkBox_porl);
            this.groupBox2.Controls.Add(this.checkBox_idl);
            this.groupBox2.Controls.Add(this.checkBox_enl);
            this.groupBox2.Controls.Add(this.checkBox_myl);
            this.groupBox2.Controls.Add(this.checkBox_thl);
            this.groupBox2.Controls.Add(this.checkBox_vnl);
            this.groupBox2.Location = new System.Drawing.Point(22, 237);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Size = new System.Drawing.Size(621, 162);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "目标语言";
            // 
            // checkBox_ko
            // 
            this.checkBox_ko.AutoSize = true;
            this.checkBox_ko.Location = new System.Drawing.Point(436, 114);
            this.checkBox_ko.Name = "checkBox_ko";
            this.checkBox_ko.Size = new System.Drawing.Size(78, 25);
            this.checkBox_ko.TabIndex = 10;
            this.checkBox_ko.Text = "韩语";
            this.checkBox_ko.UseVisualStyleBackColor = true;
            // 
            // checkBox_zh
            // 
            this.checkBox_zh.AutoSize = true;
            this.checkBox_zh.Location = new System.Drawing.Point(524, 53);
            this.checkBox_zh.Name = "checkBox_zh";
            this.checkBox_zh.Size = new System.Drawing.Size(78, 25);
            this.checkBox_zh.TabIndex = 9;
            this.checkBox_zh.Text = "中文";
            this.checkBox_zh.UseVisualStyleBackColor = true;
            // 
            // checkBox_zh_TW
            // 
            this.checkBox_zh_TW.AutoSize = true;
            this.checkBox_zh_TW.Location = new System.Drawing.Point(524, 114);
            this.checkBox_zh_TW.Name = "checkBox_zh_TW";
            this.checkBox_zh_TW.Size = new System.Drawing.Size(78, 25);
            this.checkBox_zh_TW.TabIndex = 9;
            this.checkBox_zh_TW.Text = "繁体";
            this.checkBox_zh_TW.UseVisualStyleBackColor = true;
            // 
            // checkBox_es
            // 
            this.checkBox_es.AutoSize = true;
            this.checkBox_es.Location = new System.Drawing.Point(420, 52);
            this.checkBox_es.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_es.Name = "checkBox_es";
            this.checkBox_es.Size = new System.Drawing.Size(99, 25);
            this.checkBox_es.TabIndex = 12;
            this.checkBox_es.Text = "西班牙";
            this.checkBox_es.UseVisualStyleBackColor = true;
            // 
            // checkBox_ru
            // 
            this.checkBox_ru.AutoSize = true;
            this.checkBox_ru.Location = new System.Drawing.Point(359, 114);
            this.checkBox_ru.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_ru.Name = "checkBox_ru";
            this.checkBox_ru.Size = new System.Drawing.Size(78, 25);
            this.checkBox_ru.TabIndex = 11;
            this.checkBox_ru.Text = "俄语";
            this.checkBox_ru.UseVisualStyleBackColor = true;
            // 
            // checkBox_jpl
            // 
            this.checkBox_jpl.AutoSize = true;
            this.checkBox_jpl.Location = new System.Drawing.Point(336, 52);
            this.checkBox_jpl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_jpl.Name = "checkBox_jpl";
            this.checkBox_jpl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_jpl.TabIndex = 9;
            this.checkBox_jpl.Text = "日语";
            this.checkBox_jpl.UseVisualStyleBackColor = true;
            // 
            // checkBox_porl
            // 
            this.checkBox_porl.AutoSize = true;
            this.checkBox_porl.Location = new System.Drawing.Point(232, 114);
            this.checkBox_porl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_porl.Name = "checkBox_porl";
            this.checkBox_porl.Size = new System.Drawing.Size(120, 25);
            this.checkBox_porl.TabIndex = 5;
            this.checkBox_porl.Text = "葡萄牙语";
            this.checkBox_porl.UseVisualStyleBackColor = true;
            // 
            // checkBox_idl
            // 
            this.checkBox_idl.AutoSize = true;
            this.checkBox_idl.Location = new System.Drawing.Point(120, 115);
            this.checkBox_idl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_idl.Name = "checkBox_idl";
            this.checkBox_idl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_idl.TabIndex = 4;
            this.checkBox_idl.Text = "印尼语";
            this.checkBox_idl.UseVisualStyleBackColor = true;
            // 
            // checkBox_enl
            // 
            this.checkBox_enl.AutoSize = true;
            this.checkBox_enl.Location = new System.Drawing.Point(29, 114);
            this.checkBox_enl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_enl.Name = "checkBox_enl";
            this.checkBox_enl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_enl.TabIndex = 3;
            this.checkBox_enl.Text = "英文";
            this.checkBox_enl.UseVisualStyleBackColor = true;
            // 
            // checkBox_myl
            // 
            this.checkBox_myl.AutoSize = true;
            this.checkBox_myl.Location = new System.Drawing.Point(231, 50);
            this.checkBox_myl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_myl.Name = "checkBox_myl";
            this.checkBox_myl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_myl.TabIndex = 2;
            this.checkBox_myl.Text = "马来语";
            this.checkBox_myl.UseVisualStyleBackColor = true;
            // 
            // checkBox_thl
            // 
            this.checkBox_thl.AutoSize = true;
            this.checkBox_thl.Location = new System.Drawing.Point(134, 51);
            this.checkBox_thl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_thl.Name = "checkBox_thl";
            this.checkBox_thl.Size = new System.Drawing.Size(78, 25);
            this.checkBox_thl.TabIndex = 1;
            this.checkBox_thl.Text = "泰文";
            this.checkBox_thl.UseVisualStyleBackColor = true;
            // 
            // checkBox_vnl
            // 
            this.checkBox_vnl.AutoSize = true;
            this.checkBox_vnl.Location = new System.Drawing.Point(29, 51);
            this.checkBox_vnl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_vnl.Name = "checkBox_vnl";
            this.checkBox_vnl.Size = new System.Drawing.Size(99, 25);
            this.checkBox_vnl.TabIndex = 0;
            this.checkBox_vnl.Text = "越南文";
            this.checkBox_vnl.UseVisualStyleBackColor = true;
            // 
            // textBox_LOG
            // 
            this.textBox_LOG.BackColor = System.Drawing.SystemColors.Info;
            this.textBox_LOG.Location = new System.Drawing.Point(9, 551);
            this.textBox_LOG.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_LOG.Multiline = true;
            this.textBox_LOG.Name = "textBox_LOG";
            this.textBox_LOG.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_LOG.Size = new System.Drawing.Size(864, 557);
            this.textBox_LOG.TabIndex = 5;
            // 
            // button_clear
            // 
            this.button_clear.Location = new System.Drawing.Point(654, 311);
            this.button_clear.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_clear.Name = "button_clear";
            this.button_clear.Size = new System.Drawing.Size(161, 69);
            this.button_clear.TabIndex = 6;
            this.button_clear.Text = "清空";
            this.button_clear.UseVisualStyleBackColor = true;
            this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
            // 
            // label_Progress
            // 
            this.label_Progress.AutoSize = true;
            this.label_Progress.Location = new System.Drawing.Point(24, 109);
            this.label_Progress.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_Progress.Name = "label_Progress";
            this.label_Progress.Size = new System.Drawing.Size(169, 21);
            this.label_Progress.TabIndex = 7;
            this.label_Progress.Text = "当前翻译进度:0%";
            // 
            // button_start_trans
            // 
            this.button_start_trans.Location = new System.Drawing.Point(422, 161);
            this.button_start_trans.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_start_trans.Name = "button_start_trans";
            this.button_start_trans.Size = new System.Drawing.Size(116, 61);
            this.button_start_trans.TabIndex = 8;
            this.button_start_trans.Text = "开始翻译";
            this.button_start_trans.UseVisualStyleBackColor = true;
            this.button_start_trans.Click += new System.EventHandler(this.button_start_trans_ClickV2);
            // 
            // tabControl_main
            // 
            this.tabControl_main.Controls.Add(this.tabPage_translate);
            this.tabControl_main.Controls.Add(this.tabPage_recharge);
            this.tabControl_main.Controls.Add(this.tabPage_login);
            this.tabControl_main.Controls.Add(this.tabPage_spread);
            this.tabControl_main.Location = new System.Drawing.Point(9, 41);
            this.tabControl_main.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl_main.Name = "tabControl_main";
            this.tabControl_main.SelectedIndex = 0;
            this.tabControl_main.Size = new System.Drawing.Size(864, 484);
            this.tabControl_main.TabIndex = 9;
            this.tabControl_main.SelectedIndexChanged += new System.EventHandler(this.tabControl_main_SelectedIndexChanged);
            // 
            // tabPage_translate
            // 
            this.tabPage_translate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage_translate.Controls.Add(this.checkBox_need_clear);
            this.tabPage_translate.Controls.Add(this.checkBox_open_output);
            this.tabPage_translate.Controls.Add(this.groupBox2);
            this.tabPage_translate.Controls.Add(this.label_Progress);
            this.tabPage_translate.Controls.Add(this.button_start_trans);
            this.tabPage_translate.Controls.Add(this.button_clear);
            this.tabPage_translate.Controls.Add(this.label1);
            this.tabPage_translate.Controls.Add(this.textBox_path_of_picture);
            this.tabPage_translate.Controls.Add(this.groupBox1);
            this.tabPage_translate.Controls.Add(this.button_open_pic);
            this.tabPage_translate.Location = new System.Drawing.Point(4, 31);
            this.tabPage_translate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_translate.Name = "tabPage_translate";
            this.tabPage_translate.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_translate.Size = new System.Drawing.Size(856, 449);
            this.tabPage_translate.TabIndex = 0;
            this.tabPage_translate.Text = "翻译";
            // 
            // checkBox_need_clear
            // 
            this.checkBox_need_clear.AutoSize = true;
            this.checkBox_need_clear.Checked = true;
            this.checkBox_need_clear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_need_clear.Location = new System.Drawing.Point(28, 405);
            this.checkBox_need_clear.Name = "checkBox_need_clear";
            this.checkBox_need_clear.Size = new System.Drawing.Size(330, 25);
            this.checkBox_need_clear.TabIndex = 14;
            this.checkBox_need_clear.Text = "翻译前清空上一次翻译结果照片";
            this.checkBox_need_clear.UseVisualStyleBackColor = true;
            // 
            // checkBox_open_output
            // 
            this.checkBox_open_output.AutoSize = true;
            this.checkBox_open_output.Location = new System.Drawing.Point(399, 405);
            this.checkBox_open_output.Name = "checkBox_open_output";
            this.checkBox_open_output.Size = new System.Drawing.Size(288, 25);
            this.checkBox_open_output.TabIndex = 13;
            this.checkBox_open_output.Text = "翻译完成后打开结果文件夹";
            this.checkBox_open_output.UseVisualStyleBackColor = true;
            // 
            // tabPage_recharge
            // 
            this.tabPage_recharge.Controls.Add(this.label_board_info);
            this.tabPage_recharge.Controls.Add(this.label10);
            this.tabPage_recharge.Controls.Add(this.radioButton_350_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_200_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_30_count);
            this.tabPage_recharge.Controls.Add(this.radioButton_365days);
            this.tabPage_recharge.Controls.Add(this.radioButton_180days);
            this.tabPage_recharge.Controls.Add(this.radioButton_30days);
            this.tabPage_recharge.Controls.Add(this.radioButton_VIP);
            this.tabPage_recharge.Controls.Add(this.button_recharge);
            this.tabPage_recharge.Controls.Add(this.pictureBox1);
            this.tabPage_recharge.Location = new System.Drawing.Point(4, 31);
            this.tabPage_recharge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_recharge.Name = "tabPage_recharge";
            this.tabPage_recharge.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_recharge.Size = new System.Drawing.Size(856, 449);
            this.tabPage_recharge.TabIndex = 1;
            this.tabPage_recharge.Text = "捐献作者";
            this.tabPage_recharge.UseVisualStyleBackColor = true;
            // 
            // label_board_info
            // 
            this.label_board_info.AutoSize = true;
            this.label_board_info.Location = new System.Drawing.Point(3, 3);
            this.label_board_info.Name = "label_board_info";
            this.label_board_info.Size = new System.Drawing.Size(378, 21);
            this.label_board_info.TabIndex = 17;
            this.label_board_info.Text = "本软件是可以完全免费使用的,方法如下";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(79, 402);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 21);
            this.label10.TabIndex = 16;
            this.label10.Text = "放心支付";
            // 
            // radioButton_350_count
            // 
            this.radioButton_350_count.AutoSize = true;
            this.radioButton_350_count.Location = new System.Drawing.Point(55, 232);
            this.radioButton_350_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_350_count.Name = "radioButton_350_count";
            this.radioButton_350_count.Size = new System.Drawing.Size(260, 25);
            this.radioButton_350_count.TabIndex = 8;
            this.radioButton_350_count.Text = "3.3k张不限时间(300元)";
            this.radioButton_350_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_200_count
            // 
            this.radioButton_200_count.AutoSize = true;
            this.radioButton_200_count.Location = new System.Drawing.Point(55, 201);
            this.radioButton_200_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_200_count.Name = "radioButton_200_count";
            this.radioButton_200_count.Size = new System.Drawing.Size(260, 25);
            this.radioButton_200_count.TabIndex = 7;
            this.radioButton_200_count.Text = "2.1k张不限时间(115元)";
            this.radioButton_200_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_30_count
            // 
            this.radioButton_30_count.AutoSize = true;
            this.radioButton_30_count.Checked = true;
            this.radioButton_30_count.Location = new System.Drawing.Point(55, 170);
            this.radioButton_30_count.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_30_count.Name = "radioButton_30_count";
            this.radioButton_30_count.Size = new System.Drawing.Size(260, 25);
            this.radioButton_30_count.TabIndex = 6;
            this.radioButton_30_count.TabStop = true;
            this.radioButton_30_count.Text = "1.300张不限时间(36元)";
            this.radioButton_30_count.UseVisualStyleBackColor = true;
            // 
            // radioButton_365days
            // 
            this.radioButton_365days.AutoSize = true;
            this.radioButton_365days.Location = new System.Drawing.Point(398, 232);
            this.radioButton_365days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_365days.Name = "radioButton_365days";
            this.radioButton_365days.Size = new System.Drawing.Size(250, 25);
            this.radioButton_365days.TabIndex = 11;
            this.radioButton_365days.Text = "6.10k张不限时(820元)";
            this.radioButton_365days.UseVisualStyleBackColor = true;
            // 
            // radioButton_180days
            // 
            this.radioButton_180days.AutoSize = true;
            this.radioButton_180days.Location = new System.Drawing.Point(398, 201);
            this.radioButton_180days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_180days.Name = "radioButton_180days";
            this.radioButton_180days.Size = new System.Drawing.Size(239, 25);
            this.radioButton_180days.TabIndex = 10;
            this.radioButton_180days.Text = "5.9k张不限时(289元)";
            this.radioButton_180days.UseVisualStyleBackColor = true;
            // 
            // radioButton_30days
            // 
            this.radioButton_30days.AutoSize = true;
            this.radioButton_30days.Location = new System.Drawing.Point(398, 170);
            this.radioButton_30days.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_30days.Name = "radioButton_30days";
            this.radioButton_30days.Size = new System.Drawing.Size(228, 25);
            this.radioButton_30days.TabIndex = 9;
            this.radioButton_30days.Text = "4.6k张不限时(79元)";
            this.radioButton_30days.UseVisualStyleBackColor = true;
            // 
            // radioButton_VIP
            // 
            this.radioButton_VIP.AutoSize = true;
            this.radioButton_VIP.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioButton_VIP.ForeColor = System.Drawing.Color.Brown;
            this.radioButton_VIP.Location = new System.Drawing.Point(55, 262);
            this.radioButton_VIP.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.radioButton_VIP.Name = "radioButton_VIP";
            this.radioButton_VIP.Size = new System.Drawing.Size(277, 25);
            this.radioButton_VIP.TabIndex = 12;
            this.radioButton_VIP.Text = "7.13k张不限时(1000元)";
            this.radioButton_VIP.UseVisualStyleBackColor = true;
            // 
            // button_recharge
            // 
            this.button_recharge.Location = new System.Drawing.Point(398, 311);
            this.button_recharge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_recharge.Name = "button_recharge";
            this.button_recharge.Size = new System.Drawing.Size(197, 78);
            this.button_recharge.TabIndex = 3;
            this.button_recharge.Text = "捐献";
            this.button_recharge.UseVisualStyleBackColor = true;
            this.button_recharge.Click += new System.EventHandler(this.button_recharge_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::image_translate.Properties.Resources.alipay;
            this.pictureBox1.Location = new System.Drawing.Point(55, 311);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(135, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage_login
            // 
            this.tabPage_login.Controls.Add(this.button_check_new);
            this.tabPage_login.Controls.Add(this.linkLabel_customer_service);
            this.tabPage_login.Controls.Add(this.pictureBox2);
            this.tabPage_login.Controls.Add(this.button_changeuser);
            this.tabPage_login.Controls.Add(this.linkLabel_new_user);
            this.tabPage_login.Controls.Add(this.label8);
            this.tabPage_login.Controls.Add(this.label7);
            this.tabPage_login.Controls.Add(this.textBox_password);
            this.tabPage_login.Controls.Add(this.textBox_cell_no);
            this.tabPage_login.Controls.Add(this.button_login);
            this.tabPage_login.Location = new System.Drawing.Point(4, 31);
            this.tabPage_login.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_login.Name = "tabPage_login";
            this.tabPage_login.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_login.Size = new System.Drawing.Size(856, 449);
            this.tabPage_login.TabIndex = 2;
            this.tabPage_login.Text = "登录/注册";
            this.tabPage_login.UseVisualStyleBackColor = true;
            // 
            // button_check_new
            // 
            this.button_check_new.Location = new System.Drawing.Point(252, 281);
            this.button_check_new.Name = "button_check_new";
            this.button_check_new.Size = new System.Drawing.Size(119, 48);
            this.button_check_new.TabIndex = 11;
            this.button_check_new.Text = "检查更新";
            this.button_check_new.UseVisualStyleBackColor = true;
            this.button_check_new.Click += new System.EventHandler(this.button_check_new_Click);
            // 
            // linkLabel_customer_service
            // 
            this.linkLabel_customer_service.AutoSize = true;
            this.linkLabel_customer_service.Location = new System.Drawing.Point(499, 41);
            this.linkLabel_customer_service.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_customer_service.Name = "linkLabel_customer_service";
            this.linkLabel_customer_service.Size = new System.Drawing.Size(253, 21);
            this.linkLabel_customer_service.TabIndex = 9;
            this.linkLabel_customer_service.TabStop = true;
            this.linkLabel_customer_service.Text = "有问题?->扫客服妹子微信";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::image_translate.Properties.Resources.企业微信;
            this.pictureBox2.Location = new System.Drawing.Point(493, 65);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(260, 264);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // button_changeuser
            // 
            this.button_changeuser.Location = new System.Drawing.Point(252, 196);
            this.button_changeuser.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_changeuser.Name = "button_changeuser";
            this.button_changeuser.Size = new System.Drawing.Size(119, 62);
            this.button_changeuser.TabIndex = 6;
            this.button_changeuser.Text = "切换用户";
            this.button_changeuser.UseVisualStyleBackColor = true;
            this.button_changeuser.Click += new System.EventHandler(this.button_changeuser_Click);
            // 
            // linkLabel_new_user
            // 
            this.linkLabel_new_user.AutoSize = true;
            this.linkLabel_new_user.Font = new System.Drawing.Font("SimSun", 21.85714F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel_new_user.Location = new System.Drawing.Point(119, 360);
            this.linkLabel_new_user.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_new_user.Name = "linkLabel_new_user";
            this.linkLabel_new_user.Size = new System.Drawing.Size(609, 51);
            this.linkLabel_new_user.TabIndex = 5;
            this.linkLabel_new_user.TabStop = true;
            this.linkLabel_new_user.Text = "新用户点击这里,免费注册";
            this.linkLabel_new_user.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_new_user_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(57, 132);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 21);
            this.label8.TabIndex = 4;
            this.label8.Text = "密码:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 65);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 21);
            this.label7.TabIndex = 3;
            this.label7.Text = "手机号:";
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(127, 122);
            this.textBox_password.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(244, 31);
            this.textBox_password.TabIndex = 2;
            // 
            // textBox_cell_no
            // 
            this.textBox_cell_no.Location = new System.Drawing.Point(127, 55);
            this.textBox_cell_no.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.textBox_cell_no.Name = "textBox_cell_no";
            this.textBox_cell_no.Size = new System.Drawing.Size(244, 31);
            this.textBox_cell_no.TabIndex = 1;
            // 
            // button_login
            // 
            this.button_login.Location = new System.Drawing.Point(127, 191);
            this.button_login.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(97, 68);
            this.button_login.TabIndex = 0;
            this.button_login.Text = "登录";
            this.button_login.UseVisualStyleBackColor = true;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // tabPage_spread
            // 
            this.tabPage_spread.Controls.Add(this.linkLabel_how_to_free);
            this.tabPage_spread.Controls.Add(this.linkLabel_promotion);
            this.tabPage_spread.Controls.Add(this.button_copy_link);
            this.tabPage_spread.Controls.Add(this.label9);
            this.tabPage_spread.Controls.Add(this.pictureBox_spreadQRcode);
            this.tabPage_spread.Location = new System.Drawing.Point(4, 31);
            this.tabPage_spread.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_spread.Name = "tabPage_spread";
            this.tabPage_spread.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabPage_spread.Size = new System.Drawing.Size(856, 449);
            this.tabPage_spread.TabIndex = 3;
            this.tabPage_spread.Text = "免费使用/推广";
            this.tabPage_spread.UseVisualStyleBackColor = true;
            // 
            // linkLabel_how_to_free
            // 
            this.linkLabel_how_to_free.AutoSize = true;
            this.linkLabel_how_to_free.Location = new System.Drawing.Point(614, 399);
            this.linkLabel_how_to_free.Name = "linkLabel_how_to_free";
            this.linkLabel_how_to_free.Size = new System.Drawing.Size(147, 21);
            this.linkLabel_how_to_free.TabIndex = 5;
            this.linkLabel_how_to_free.TabStop = true;
            this.linkLabel_how_to_free.Tag = "https://v.youku.com/v_show/id_XNDk4NDQ2NTczNg==.html";
            this.linkLabel_how_to_free.Text = "推广视频教程?";
            this.linkLabel_how_to_free.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_how_to_free_LinkClicked);
            // 
            // linkLabel_promotion
            // 
            this.linkLabel_promotion.AutoSize = true;
            this.linkLabel_promotion.Location = new System.Drawing.Point(614, 366);
            this.linkLabel_promotion.Name = "linkLabel_promotion";
            this.linkLabel_promotion.Size = new System.Drawing.Size(147, 21);
            this.linkLabel_promotion.TabIndex = 4;
            this.linkLabel_promotion.TabStop = true;
            this.linkLabel_promotion.Text = "如何高效推广?";
            this.linkLabel_promotion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_promotion_LinkClicked);
            // 
            // button_copy_link
            // 
            this.button_copy_link.Location = new System.Drawing.Point(218, 384);
            this.button_copy_link.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_copy_link.Name = "button_copy_link";
            this.button_copy_link.Size = new System.Drawing.Size(287, 50);
            this.button_copy_link.TabIndex = 3;
            this.button_copy_link.Text = "复制专属超链接到剪切板";
            this.button_copy_link.UseVisualStyleBackColor = true;
            this.button_copy_link.Click += new System.EventHandler(this.button_copy_link_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 16);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(199, 21);
            this.label9.TabIndex = 1;
            this.label9.Text = "您的专用推广二维码";
            // 
            // pictureBox_spreadQRcode
            // 
            this.pictureBox_spreadQRcode.Location = new System.Drawing.Point(218, 48);
            this.pictureBox_spreadQRcode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox_spreadQRcode.Name = "pictureBox_spreadQRcode";
            this.pictureBox_spreadQRcode.Size = new System.Drawing.Size(340, 339);
            this.pictureBox_spreadQRcode.TabIndex = 0;
            this.pictureBox_spreadQRcode.TabStop = false;
            // 
            // linkLabel_how_to_use
            // 
            this.linkLabel_how_to_use.AutoSize = true;
            this.linkLabel_how_to_use.Location = new System.Drawing.Point(18, 9);
            this.linkLabel_how_to_use.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkLabel_how_to_use.Name = "linkLabel_how_to_use";
            this.linkLabel_how_to_use.Size = new System.Drawing.Size(274, 21);
            this.linkLabel_how_to_use.TabIndex = 10;
            this.linkLabel_how_to_use.TabStop = true;
            this.linkLabel_how_to_use.Text = "如何使用本软件?(新手教学)";
            this.linkLabel_how_to_use.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_how_to_use_LinkClicked);
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Location = new System.Drawing.Point(759, 15);
            this.label_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(98, 21);
            this.label_version.TabIndex = 11;
            this.label_version.Text = "V1.0.0.0";
            // 
            // Main_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 1149);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.linkLabel_how_to_use);
            this.Controls.Add(this.tabControl_main);
            this.Controls.Add(this.textBox_LOG);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "Main_form";
            this.Text = "AI图片翻译助手";
            this.Load += new System.EventHandler(this.Main_form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl_main.ResumeLayout(false);
            this.tabPage_translate.ResumeLayout(false);
            this.tabPage_translate.PerformLayout();
            this.tabPage_recharge.ResumeLayout(false);
            this.tabPage_recharge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage_login.ResumeLayout(false);
            this.tabPage_login.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabPage_spread.ResumeLayout(false);
            this.tabPage_spread.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_spreadQRcode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button_open_pic;
        private System.Windows.Forms.TextBox textBox_path_of_picture;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_en;
        private System.Windows.Forms.RadioButton radioButton_cn;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox_porl;
        private System.Windows.Forms.CheckBox checkBox_idl;
        private System.Windows.Forms.CheckBox checkBox_enl;
        private System.Windows.Forms.CheckBox checkBox_myl;
        private System.Windows.Forms.CheckBox checkBox_thl;
        private System.Windows.Forms.CheckBox checkBox_vnl;
        private System.Windows.Forms.TextBox textBox_LOG;
        private System.Windows.Forms.Button button_clear;
        private System.Windows.Forms.Label label_Progress;
        private System.Windows.Forms.Button button_start_trans;
        private System.Windows.Forms.CheckBox checkBox_jpl;
        private System.Windows.Forms.TabControl tabControl_main;
        private System.Windows.Forms.TabPage tabPage_translate;
        private System.Windows.Forms.TabPage tabPage_recharge;
        private System.Windows.Forms.Button button_recharge;
        private System.Windows.Forms.TabPage tabPage_login;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.TextBox textBox_cell_no;
        private System.Windows.Forms.Button button_login;
        private System.Windows.Forms.TabPage tabPage_spread;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox_spreadQRcode;
        private System.Windows.Forms.RadioButton radioButton_30days;
        private System.Windows.Forms.RadioButton radioButton_180days;
        private System.Windows.Forms.RadioButton radioButton_365days;
        private System.Windows.Forms.RadioButton radioButton_30_count;
        private System.Windows.Forms.RadioButton radioButton_200_count;
        private System.Windows.Forms.RadioButton radioButton_350_count;
        private System.Windows.Forms.RadioButton radioButton_VIP;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.LinkLabel linkLabel_new_user;
        private System.Windows.Forms.Button button_changeuser;
        private System.Windows.Forms.Button button_copy_link;
        private System.Windows.Forms.LinkLabel linkLabel_how_to_use;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.LinkLabel linkLabel_customer_service;
        private System.Windows.Forms.CheckBox checkBox_es;
        private System.Windows.Forms.CheckBox checkBox_ru;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.CheckBox checkBox_zh_TW;
        private System.Windows.Forms.CheckBox checkBox_zh;
        private System.Windows.Forms.Button button_check_new;
        private System.Windows.Forms.Label label_board_info;
        private System.Windows.Forms.CheckBox checkBox_ko;
        private System.Windows.Forms.LinkLabel linkLabel_promotion;
        private System.Windows.Forms.CheckBox checkBox_open_output;
        private System.Windows.Forms.LinkLabel linkLabel_how_to_free;
        private System.Windows.Forms.CheckBox checkBox_need_clear;
    }
}
