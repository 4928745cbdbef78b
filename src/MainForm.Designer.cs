namespace VelsaLin {
    partial class MainForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.show_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stop_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startWithWindows_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.help_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feedback_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webSite_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.about_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exit_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.sound_checkBox = new System.Windows.Forms.CheckBox();
            this.numericUpDown8 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown7 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.load_pictureBox = new System.Windows.Forms.PictureBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.new_pictureBox = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Keyboard_Mouse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Joystick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Action = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.save_pictureBox = new System.Windows.Forms.PictureBox();
            this.remove_pictureBox = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.axis8_label = new System.Windows.Forms.Label();
            this.axis7_label = new System.Windows.Forms.Label();
            this.axis6_label = new System.Windows.Forms.Label();
            this.axis1_label = new System.Windows.Forms.Label();
            this.axis5_label = new System.Windows.Forms.Label();
            this.axis4_label = new System.Windows.Forms.Label();
            this.axis2_label = new System.Windows.Forms.Label();
            this.axis3_label = new System.Windows.Forms.Label();
            this.settings_timer = new System.Windows.Forms.Timer(this.components);
            this.refresh_pictureBox = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.defaultSettings_textBox = new System.Windows.Forms.TextBox();
            this.jst_comboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.main_label = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cup_pictureBox = new System.Windows.Forms.PictureBox();
            this.minimize_pictureBox = new System.Windows.Forms.PictureBox();
            this.close_pictureBox = new System.Windows.Forms.PictureBox();
            this.setting_radioButton = new System.Windows.Forms.RadioButton();
            this.game_radioButton = new System.Windows.Forms.RadioButton();
            this.mode_groupBox = new System.Windows.Forms.GroupBox();
            this.model_label = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label4 = new System.Windows.Forms.Label();
            this.interface_comboBox = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.load_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.new_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.save_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remove_pictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refresh_pictureBox)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cup_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimize_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.close_pictureBox)).BeginInit();
            this.mode_groupBox.SuspendLayout();
            this.SuspendLayout();

            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "MelraRen Standard";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);

            this.contextMenuStrip1.BackColor = System.Drawing.Color.Black;
            this.contextMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.show_toolStripMenuItem,
                this.stop_toolStripMenuItem,
                this.languageToolStripMenuItem,
                this.startWithWindows_ToolStripMenuItem,
                this.help_toolStripMenuItem,
                this.exit_toolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(127, 136);

            this.show_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.show_toolStripMenuItem.Image = Properties.Resources.show;
            this.show_toolStripMenuItem.Name = "show_toolStripMenuItem";
            this.show_toolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.show_toolStripMenuItem.Text = "Show";
            this.show_toolStripMenuItem.Click += new System.EventHandler(this.show_MenuItem_Click);

            this.stop_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.stop_toolStripMenuItem.Image = Properties.Resources.stop;
            this.stop_toolStripMenuItem.Name = "stop_toolStripMenuItem";
            this.stop_toolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.stop_toolStripMenuItem.Text = "Stop";
            this.stop_toolStripMenuItem.Click += new System.EventHandler(this.stop_StripMenuItem_Click);

            this.languageToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.englishToolStripMenuItem,
                this.russianToolStripMenuItem});
            this.languageToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.languageToolStripMenuItem.Image = Properties.Resources.language;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.languageToolStripMenuItem.Text = "Language";

            this.englishToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.englishToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.englishToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.englishToolStripMenuItem.Image = Properties.Resources.chk;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);

            this.russianToolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.russianToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.russianToolStripMenuItem.Checked = true;
            this.russianToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.russianToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.russianToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.russianToolStripMenuItem.Image = Properties.Resources.chk;
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.russianToolStripMenuItem.Text = "Русский";
            this.russianToolStripMenuItem.Click += new System.EventHandler(this.russianToolStripMenuItem_Click);

            this.startWithWindows_ToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.startWithWindows_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.startWithWindows_ToolStripMenuItem.Image = Properties.Resources.chk;
            this.startWithWindows_ToolStripMenuItem.Name = "startWithWindows_ToolStripMenuItem";
            this.startWithWindows_ToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.startWithWindows_ToolStripMenuItem.Text = "Autostart";
            this.startWithWindows_ToolStripMenuItem.Click += new System.EventHandler(this.startWithWindows_ToolStripMenuItem_Click);

            this.help_toolStripMenuItem.BackColor = System.Drawing.Color.Transparent;
            this.help_toolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.feedback_ToolStripMenuItem,
                this.webSite_ToolStripMenuItem,
                this.about_ToolStripMenuItem});
            this.help_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.help_toolStripMenuItem.Image = Properties.Resources.help;
            this.help_toolStripMenuItem.Name = "help_toolStripMenuItem";
            this.help_toolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.help_toolStripMenuItem.Text = "Help";

            this.feedback_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.feedback_ToolStripMenuItem.Image = Properties.Resources.pass;
            this.feedback_ToolStripMenuItem.Name = "feedback_ToolStripMenuItem";
            this.feedback_ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.feedback_ToolStripMenuItem.Text = "Feedback";
            this.feedback_ToolStripMenuItem.Click += new System.EventHandler(this.feedback_ToolStripMenuItem_Click);

            this.webSite_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.webSite_ToolStripMenuItem.Image = Properties.Resources.home;
            this.webSite_ToolStripMenuItem.Name = "webSite_ToolStripMenuItem";
            this.webSite_ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.webSite_ToolStripMenuItem.Text = "Web-Site";
            this.webSite_ToolStripMenuItem.Click += new System.EventHandler(this.webSite_ToolStripMenuItem_Click);

            this.about_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.about_ToolStripMenuItem.Image = Properties.Resources.about;
            this.about_ToolStripMenuItem.Name = "about_ToolStripMenuItem";
            this.about_ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.about_ToolStripMenuItem.Text = "About";
            this.about_ToolStripMenuItem.Click += new System.EventHandler(this.about_ToolStripMenuItem_Click);

            this.exit_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.exit_toolStripMenuItem.Image = Properties.Resources.exit;
            this.exit_toolStripMenuItem.Name = "exit_toolStripMenuItem";
            this.exit_toolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.exit_toolStripMenuItem.Text = "Exit";
            this.exit_toolStripMenuItem.Click += new System.EventHandler(this.exit_toolStripMenuItem_Click);

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "3. Keyboard / Mouse";

            this.numericUpDown4.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown4.ForeColor = System.Drawing.Color.White;
            this.numericUpDown4.Location = new System.Drawing.Point(61, 59);
            this.numericUpDown4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(59, 25);
            this.numericUpDown4.TabIndex = 9;
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown4.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);

            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label16.Location = new System.Drawing.Point(13, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 25);
            this.label16.TabIndex = 0;
            this.label16.Text = "Axis X";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label15.Location = new System.Drawing.Point(13, 59);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 25);
            this.label15.TabIndex = 1;
            this.label15.Text = "Axis Y";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.groupBox8.BackColor = System.Drawing.Color.Transparent;
            this.groupBox8.Controls.Add(this.sound_checkBox);
            this.groupBox8.Controls.Add(this.numericUpDown8);
            this.groupBox8.Controls.Add(this.numericUpDown7);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.ForeColor = System.Drawing.Color.White;
            this.groupBox8.Location = new System.Drawing.Point(13, 237);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(137, 120);
            this.groupBox8.TabIndex = 34;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Sensitivity 2";

            this.sound_checkBox.Location = new System.Drawing.Point(24, 90);
            this.sound_checkBox.Name = "sound_checkBox";
            this.sound_checkBox.Size = new System.Drawing.Size(69, 20);
            this.sound_checkBox.TabIndex = 14;
            this.sound_checkBox.Text = "Sound";
            this.sound_checkBox.UseVisualStyleBackColor = true;
            this.sound_checkBox.CheckedChanged += new System.EventHandler(this.sound_checkBox_CheckedChanged);

            this.numericUpDown8.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown8.ForeColor = System.Drawing.Color.White;
            this.numericUpDown8.Location = new System.Drawing.Point(61, 24);
            this.numericUpDown8.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown8.Name = "numericUpDown8";
            this.numericUpDown8.Size = new System.Drawing.Size(59, 25);
            this.numericUpDown8.TabIndex = 12;
            this.numericUpDown8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown8.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown8.ValueChanged += new System.EventHandler(this.numericUpDown8_ValueChanged);

            this.numericUpDown7.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown7.ForeColor = System.Drawing.Color.White;
            this.numericUpDown7.Location = new System.Drawing.Point(61, 59);
            this.numericUpDown7.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown7.Name = "numericUpDown7";
            this.numericUpDown7.Size = new System.Drawing.Size(59, 25);
            this.numericUpDown7.TabIndex = 13;
            this.numericUpDown7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown7.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown7.ValueChanged += new System.EventHandler(this.numericUpDown7_ValueChanged);

            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(13, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 25);
            this.label6.TabIndex = 10;
            this.label6.Text = "Axis X";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label5.Location = new System.Drawing.Point(13, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 25);
            this.label5.TabIndex = 11;
            this.label5.Text = "Axis Y";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.numericUpDown5.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown5.ForeColor = System.Drawing.Color.White;
            this.numericUpDown5.Location = new System.Drawing.Point(61, 24);
            this.numericUpDown5.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(59, 25);
            this.numericUpDown5.TabIndex = 8;
            this.numericUpDown5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown5.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);

            this.numericUpDown1.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown1.ForeColor = System.Drawing.Color.White;
            this.numericUpDown1.Location = new System.Drawing.Point(37, 24);
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(70, 25);
            this.numericUpDown1.TabIndex = 7;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Value = new decimal(new int[] { 11, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);

            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.numericUpDown1);
            this.groupBox7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.ForeColor = System.Drawing.Color.White;
            this.groupBox7.Location = new System.Drawing.Point(13, 59);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(137, 62);
            this.groupBox7.TabIndex = 35;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Polling Rate";

            this.toolTip1.AutomaticDelay = 1000;
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 1000;
            this.toolTip1.ShowAlways = true;

            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.numericUpDown4);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.numericUpDown5);
            this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.ForeColor = System.Drawing.Color.White;
            this.groupBox6.Location = new System.Drawing.Point(13, 131);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(137, 100);
            this.groupBox6.TabIndex = 33;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Sensitivity 1";

            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML Files|*.xml";
            this.saveFileDialog1.Title = "Save Configuration As";

            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.comboBox2);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Enabled = false;
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(542, 418);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(242, 166);
            this.groupBox3.TabIndex = 28;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Axis Mapping";

            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(21, 125);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(199, 23);
            this.button3.TabIndex = 8;
            this.button3.Text = "5. Assign";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);

            this.comboBox2.BackColor = System.Drawing.Color.MidnightBlue;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox2.ForeColor = System.Drawing.Color.White;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(21, 78);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(199, 23);
            this.comboBox2.TabIndex = 7;

            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "4. Joystick Axis";

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "3. Mouse Axis";

            this.comboBox1.BackColor = System.Drawing.Color.MidnightBlue;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.ForeColor = System.Drawing.Color.White;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
                "Mouse Axis X",
                "Mouse Axis Y",
                "Mouse Axis X Inverted",
                "Mouse Axis Y Inverted"});
            this.comboBox1.Location = new System.Drawing.Point(21, 33);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(199, 23);
            this.comboBox1.TabIndex = 0;

            this.load_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.load_pictureBox.BackgroundImage = Properties.Resources.load;
            this.load_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.load_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.load_pictureBox.Location = new System.Drawing.Point(51, 23);
            this.load_pictureBox.Name = "load_pictureBox";
            this.load_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.load_pictureBox.TabIndex = 27;
            this.load_pictureBox.TabStop = false;
            this.load_pictureBox.Click += new System.EventHandler(this.load_pictureBox_Click);
            this.load_pictureBox.MouseLeave += new System.EventHandler(this.load_pictureBox_MouseLeave);
            this.load_pictureBox.MouseHover += new System.EventHandler(this.load_pictureBox_MouseHover);

            this.comboBox4.BackColor = System.Drawing.Color.MidnightBlue;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox4.ForeColor = System.Drawing.Color.White;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(207, 78);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(128, 23);
            this.comboBox4.TabIndex = 14;
            this.comboBox4.SelectionChangeCommitted += new System.EventHandler(this.comboBox4_SelectionChangeCommitted);

            this.new_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.new_pictureBox.BackgroundImage = Properties.Resources.add;
            this.new_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.new_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.new_pictureBox.Location = new System.Drawing.Point(19, 23);
            this.new_pictureBox.Name = "new_pictureBox";
            this.new_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.new_pictureBox.TabIndex = 26;
            this.new_pictureBox.TabStop = false;
            this.new_pictureBox.Click += new System.EventHandler(this.new_pictureBox_Click);
            this.new_pictureBox.MouseLeave += new System.EventHandler(this.new_pictureBox_MouseLeave);
            this.new_pictureBox.MouseHover += new System.EventHandler(this.new_pictureBox_MouseHover);

            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.MidnightBlue;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.Color.FromArgb(31, 22, 17);
            headerCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.Color.White;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView1.ColumnHeadersHeight = 25;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Keyboard_Mouse,
                this.Joystick,
                this.Action});
            this.dataGridView1.Cursor = System.Windows.Forms.Cursors.Hand;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = System.Drawing.Color.MidnightBlue;
            defaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.Color.White;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = defaultCellStyle;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(19, 59);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(450, 224);
            this.dataGridView1.TabIndex = 25;

            this.Keyboard_Mouse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Keyboard_Mouse.HeaderText = "Keyboard / Mouse";
            this.Keyboard_Mouse.Name = "Keyboard_Mouse";
            this.Keyboard_Mouse.ReadOnly = true;
            this.Keyboard_Mouse.Resizable = System.Windows.Forms.DataGridViewTriState.False;

            this.Joystick.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Joystick.HeaderText = "Joystick";
            this.Joystick.Name = "Joystick";
            this.Joystick.ReadOnly = true;
            this.Joystick.Resizable = System.Windows.Forms.DataGridViewTriState.False;

            this.Action.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Action.HeaderText = "Action";
            this.Action.Name = "Action";
            this.Action.Resizable = System.Windows.Forms.DataGridViewTriState.False;

            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(16, 125);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(319, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "5. Assign";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);

            this.textBox2.BackColor = System.Drawing.Color.MidnightBlue;
            this.textBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.ForeColor = System.Drawing.Color.White;
            this.textBox2.Location = new System.Drawing.Point(16, 79);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.ShortcutsEnabled = false;
            this.textBox2.Size = new System.Drawing.Size(176, 22);
            this.textBox2.TabIndex = 4;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);

            this.save_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.save_pictureBox.BackgroundImage = Properties.Resources.save;
            this.save_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.save_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.save_pictureBox.Location = new System.Drawing.Point(83, 23);
            this.save_pictureBox.Name = "save_pictureBox";
            this.save_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.save_pictureBox.TabIndex = 28;
            this.save_pictureBox.TabStop = false;
            this.save_pictureBox.Click += new System.EventHandler(this.save_pictureBox_Click);
            this.save_pictureBox.MouseLeave += new System.EventHandler(this.save_pictureBox_MouseLeave);
            this.save_pictureBox.MouseHover += new System.EventHandler(this.save_pictureBox_MouseHover);

            this.remove_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.remove_pictureBox.BackgroundImage = Properties.Resources.remove;
            this.remove_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.remove_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.remove_pictureBox.Location = new System.Drawing.Point(115, 23);
            this.remove_pictureBox.Name = "remove_pictureBox";
            this.remove_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.remove_pictureBox.TabIndex = 29;
            this.remove_pictureBox.TabStop = false;
            this.remove_pictureBox.Click += new System.EventHandler(this.remove_pictureBox_Click);
            this.remove_pictureBox.MouseLeave += new System.EventHandler(this.remove_pictureBox_MouseLeave);
            this.remove_pictureBox.MouseHover += new System.EventHandler(this.remove_pictureBox_MouseHover);

            this.textBox1.BackColor = System.Drawing.Color.MidnightBlue;
            this.textBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(16, 34);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.Size = new System.Drawing.Size(176, 22);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);

            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML Files|*.xml";
            this.openFileDialog1.Title = "Select a Configuration File";

            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Enabled = false;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(13, 418);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(353, 166);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Buttons Mapping";

            this.comboBox3.BackColor = System.Drawing.Color.MidnightBlue;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox3.ForeColor = System.Drawing.Color.White;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
                "Sensitivity 1/2",
                "Mouse Move Up",
                "Mouse Move Down",
                "Mouse Move Left",
                "Mouse Move Right",
                "Vibration"});
            this.comboBox3.Location = new System.Drawing.Point(207, 33);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(128, 23);
            this.comboBox3.TabIndex = 18;
            this.comboBox3.SelectionChangeCommitted += new System.EventHandler(this.comboBox3_SelectionChangeCommitted);

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "4. Joystick";

            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.axis8_label);
            this.groupBox4.Controls.Add(this.axis7_label);
            this.groupBox4.Controls.Add(this.axis6_label);
            this.groupBox4.Controls.Add(this.axis1_label);
            this.groupBox4.Controls.Add(this.axis5_label);
            this.groupBox4.Controls.Add(this.axis4_label);
            this.groupBox4.Controls.Add(this.axis2_label);
            this.groupBox4.Controls.Add(this.axis3_label);
            this.groupBox4.Enabled = false;
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(381, 418);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(145, 166);
            this.groupBox4.TabIndex = 31;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Joystick Axis";

            this.axis8_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis8_label.ForeColor = System.Drawing.Color.White;
            this.axis8_label.Location = new System.Drawing.Point(6, 133);
            this.axis8_label.Name = "axis8_label";
            this.axis8_label.Size = new System.Drawing.Size(133, 15);
            this.axis8_label.TabIndex = 13;
            this.axis8_label.Text = "Axis 8:";
            this.axis8_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis7_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis7_label.ForeColor = System.Drawing.Color.White;
            this.axis7_label.Location = new System.Drawing.Point(6, 117);
            this.axis7_label.Name = "axis7_label";
            this.axis7_label.Size = new System.Drawing.Size(133, 15);
            this.axis7_label.TabIndex = 12;
            this.axis7_label.Text = "Axis 7:";
            this.axis7_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis6_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis6_label.ForeColor = System.Drawing.Color.White;
            this.axis6_label.Location = new System.Drawing.Point(6, 101);
            this.axis6_label.Name = "axis6_label";
            this.axis6_label.Size = new System.Drawing.Size(133, 15);
            this.axis6_label.TabIndex = 11;
            this.axis6_label.Text = "Axis 6:";
            this.axis6_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis1_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis1_label.ForeColor = System.Drawing.Color.White;
            this.axis1_label.Location = new System.Drawing.Point(6, 21);
            this.axis1_label.Name = "axis1_label";
            this.axis1_label.Size = new System.Drawing.Size(133, 15);
            this.axis1_label.TabIndex = 3;
            this.axis1_label.Text = "Axis 1: ";
            this.axis1_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis5_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis5_label.ForeColor = System.Drawing.Color.White;
            this.axis5_label.Location = new System.Drawing.Point(6, 85);
            this.axis5_label.Name = "axis5_label";
            this.axis5_label.Size = new System.Drawing.Size(133, 15);
            this.axis5_label.TabIndex = 10;
            this.axis5_label.Text = "Axis 5:";
            this.axis5_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis4_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis4_label.ForeColor = System.Drawing.Color.White;
            this.axis4_label.Location = new System.Drawing.Point(6, 69);
            this.axis4_label.Name = "axis4_label";
            this.axis4_label.Size = new System.Drawing.Size(133, 15);
            this.axis4_label.TabIndex = 9;
            this.axis4_label.Text = "Axis 4:";
            this.axis4_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis2_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis2_label.ForeColor = System.Drawing.Color.White;
            this.axis2_label.Location = new System.Drawing.Point(6, 37);
            this.axis2_label.Name = "axis2_label";
            this.axis2_label.Size = new System.Drawing.Size(133, 15);
            this.axis2_label.TabIndex = 4;
            this.axis2_label.Text = "Axis 2:";
            this.axis2_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.axis3_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.axis3_label.ForeColor = System.Drawing.Color.White;
            this.axis3_label.Location = new System.Drawing.Point(6, 53);
            this.axis3_label.Name = "axis3_label";
            this.axis3_label.Size = new System.Drawing.Size(133, 15);
            this.axis3_label.TabIndex = 5;
            this.axis3_label.Text = "Axis 3:";
            this.axis3_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.settings_timer.Tick += new System.EventHandler(this.settings_timer_Tick);

            this.refresh_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.refresh_pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("refresh_pictureBox.BackgroundImage")));
            this.refresh_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.refresh_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refresh_pictureBox.Location = new System.Drawing.Point(14, 16);
            this.refresh_pictureBox.Name = "refresh_pictureBox";
            this.refresh_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.refresh_pictureBox.TabIndex = 38;
            this.refresh_pictureBox.TabStop = false;
            this.refresh_pictureBox.Click += new System.EventHandler(this.refresh_pictureBox_Click);
            this.refresh_pictureBox.MouseLeave += new System.EventHandler(this.refresh_pictureBox_MouseLeave);
            this.refresh_pictureBox.MouseHover += new System.EventHandler(this.refresh_pictureBox_MouseHover);

            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.defaultSettings_textBox);
            this.groupBox2.Controls.Add(this.remove_pictureBox);
            this.groupBox2.Controls.Add(this.save_pictureBox);
            this.groupBox2.Controls.Add(this.load_pictureBox);
            this.groupBox2.Controls.Add(this.new_pictureBox);
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(160, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(488, 298);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Assigned Controls";

            this.defaultSettings_textBox.Location = new System.Drawing.Point(281, 18);
            this.defaultSettings_textBox.Multiline = true;
            this.defaultSettings_textBox.Name = "defaultSettings_textBox";
            this.defaultSettings_textBox.Size = new System.Drawing.Size(100, 20);
            this.defaultSettings_textBox.TabIndex = 30;
            this.defaultSettings_textBox.Text = resources.GetString("defaultSettings_textBox.Text");
            this.defaultSettings_textBox.Visible = false;

            this.jst_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
            this.jst_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jst_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jst_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jst_comboBox.ForeColor = System.Drawing.Color.White;
            this.jst_comboBox.FormattingEnabled = true;
            this.jst_comboBox.Location = new System.Drawing.Point(473, 383);
            this.jst_comboBox.Name = "jst_comboBox";
            this.jst_comboBox.Size = new System.Drawing.Size(245, 23);
            this.jst_comboBox.TabIndex = 44;
            this.jst_comboBox.SelectionChangeCommitted += new System.EventHandler(this.jst_comboBox_SelectionChangeCommitted);

            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(320, 387);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(147, 13);
            this.label9.TabIndex = 45;
            this.label9.Text = "2. Select Device";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.main_label.BackColor = System.Drawing.Color.Transparent;
            this.main_label.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.main_label.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.main_label.Location = new System.Drawing.Point(665, 180);
            this.main_label.Margin = new System.Windows.Forms.Padding(3);
            this.main_label.Name = "main_label";
            this.main_label.Size = new System.Drawing.Size(118, 26);
            this.main_label.TabIndex = 36;
            this.main_label.Text = "WORLD of JOYSTICKS";
            this.main_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label13.Location = new System.Drawing.Point(28, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 14);
            this.label13.TabIndex = 0;
            this.label13.Text = "From:";

            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label14.Location = new System.Drawing.Point(28, 81);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 14);
            this.label14.TabIndex = 1;
            this.label14.Text = "To:";

            this.numericUpDown2.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown2.ForeColor = System.Drawing.Color.White;
            this.numericUpDown2.Location = new System.Drawing.Point(26, 41);
            this.numericUpDown2.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(77, 25);
            this.numericUpDown2.TabIndex = 8;
            this.numericUpDown2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown2.Value = new decimal(new int[] { 25000, 0, 0, 0 });
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);

            this.numericUpDown3.BackColor = System.Drawing.Color.MidnightBlue;
            this.numericUpDown3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDown3.ForeColor = System.Drawing.Color.White;
            this.numericUpDown3.Location = new System.Drawing.Point(26, 99);
            this.numericUpDown3.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown3.Minimum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(77, 25);
            this.numericUpDown3.TabIndex = 9;
            this.numericUpDown3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown3.Value = new decimal(new int[] { 40000, 0, 0, 0 });
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);

            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.numericUpDown3);
            this.groupBox5.Controls.Add(this.numericUpDown2);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.ForeColor = System.Drawing.Color.White;
            this.groupBox5.Location = new System.Drawing.Point(659, 212);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(126, 145);
            this.groupBox5.TabIndex = 32;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Axis Threshold";

            this.cup_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.cup_pictureBox.BackgroundImage = Properties.Resources.gamepad;
            this.cup_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cup_pictureBox.Location = new System.Drawing.Point(710, 145);
            this.cup_pictureBox.Name = "cup_pictureBox";
            this.cup_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.cup_pictureBox.TabIndex = 43;
            this.cup_pictureBox.TabStop = false;

            this.minimize_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.minimize_pictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("minimize_pictureBox.BackgroundImage")));
            this.minimize_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.minimize_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.minimize_pictureBox.Location = new System.Drawing.Point(724, 14);
            this.minimize_pictureBox.Name = "minimize_pictureBox";
            this.minimize_pictureBox.Size = new System.Drawing.Size(28, 28);
            this.minimize_pictureBox.TabIndex = 39;
            this.minimize_pictureBox.TabStop = false;
            this.minimize_pictureBox.Click += new System.EventHandler(this.minimize_pictureBox_Click);
            this.minimize_pictureBox.MouseLeave += new System.EventHandler(this.minimize_pictureBox_MouseLeave);
            this.minimize_pictureBox.MouseHover += new System.EventHandler(this.minimize_pictureBox_MouseHover);

            this.close_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.close_pictureBox.BackgroundImage = Properties.Resources.close;
            this.close_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.close_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close_pictureBox.Location = new System.Drawing.Point(757, 14);
            this.close_pictureBox.Name = "close_pictureBox";
            this.close_pictureBox.Size = new System.Drawing.Size(26, 26);
            this.close_pictureBox.TabIndex = 40;
            this.close_pictureBox.TabStop = false;
            this.close_pictureBox.Click += new System.EventHandler(this.close_pictureBox_Click);
            this.close_pictureBox.MouseLeave += new System.EventHandler(this.close_pictureBox_MouseLeave);
            this.close_pictureBox.MouseHover += new System.EventHandler(this.close_pictureBox_MouseHover);

            this.setting_radioButton.AutoSize = true;
            this.setting_radioButton.Location = new System.Drawing.Point(23, 41);
            this.setting_radioButton.Name = "setting_radioButton";
            this.setting_radioButton.Size = new System.Drawing.Size(62, 17);
            this.setting_radioButton.TabIndex = 0;
            this.setting_radioButton.Text = "Setting";
            this.setting_radioButton.UseVisualStyleBackColor = true;
            this.setting_radioButton.CheckedChanged += new System.EventHandler(this.setting_radioButton_CheckedChanged);

            this.game_radioButton.AutoSize = true;
            this.game_radioButton.Checked = true;
            this.game_radioButton.Location = new System.Drawing.Point(23, 18);
            this.game_radioButton.Name = "game_radioButton";
            this.game_radioButton.Size = new System.Drawing.Size(54, 17);
            this.game_radioButton.TabIndex = 1;
            this.game_radioButton.TabStop = true;
            this.game_radioButton.Text = "Game";
            this.game_radioButton.UseVisualStyleBackColor = true;
            this.game_radioButton.CheckedChanged += new System.EventHandler(this.game_radioButton_CheckedChanged);

            this.mode_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.mode_groupBox.Controls.Add(this.game_radioButton);
            this.mode_groupBox.Controls.Add(this.setting_radioButton);
            this.mode_groupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mode_groupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mode_groupBox.ForeColor = System.Drawing.Color.White;
            this.mode_groupBox.Location = new System.Drawing.Point(659, 59);
            this.mode_groupBox.Name = "mode_groupBox";
            this.mode_groupBox.Size = new System.Drawing.Size(127, 71);
            this.mode_groupBox.TabIndex = 41;
            this.mode_groupBox.TabStop = false;

            this.model_label.AutoEllipsis = true;
            this.model_label.BackColor = System.Drawing.Color.Transparent;
            this.model_label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.model_label.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.model_label.Location = new System.Drawing.Point(75, 16);
            this.model_label.Margin = new System.Windows.Forms.Padding(3);
            this.model_label.Name = "model_label";
            this.model_label.Size = new System.Drawing.Size(643, 24);
            this.model_label.TabIndex = 42;
            this.model_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);

            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(17, 387);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 13);
            this.label4.TabIndex = 46;
            this.label4.Text = "1. Select Interface";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.interface_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
            this.interface_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interface_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.interface_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.interface_comboBox.ForeColor = System.Drawing.Color.White;
            this.interface_comboBox.FormattingEnabled = true;
            this.interface_comboBox.Items.AddRange(new object[] {
                "DirectInput",
                "XInput"});
            this.interface_comboBox.Location = new System.Drawing.Point(163, 383);
            this.interface_comboBox.Name = "interface_comboBox";
            this.interface_comboBox.Size = new System.Drawing.Size(130, 23);
            this.interface_comboBox.TabIndex = 47;
            this.interface_comboBox.SelectionChangeCommitted += new System.EventHandler(this.interface_comboBox_SelectionChangeCommitted);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.interface_comboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.jst_comboBox);
            this.Controls.Add(this.model_label);
            this.Controls.Add(this.mode_groupBox);
            this.Controls.Add(this.close_pictureBox);
            this.Controls.Add(this.minimize_pictureBox);
            this.Controls.Add(this.cup_pictureBox);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.main_label);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.refresh_pictureBox);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "World of Joysticks Emulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.onMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.load_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.new_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.save_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remove_pictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.refresh_pictureBox)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cup_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimize_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.close_pictureBox)).EndInit();
            this.mode_groupBox.ResumeLayout(false);
            this.mode_groupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem show_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stop_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem help_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webSite_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem about_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exit_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem russianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startWithWindows_ToolStripMenuItem;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numericUpDown4;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.GroupBox groupBox8;
        public System.Windows.Forms.CheckBox sound_checkBox;
        public System.Windows.Forms.NumericUpDown numericUpDown8;
        public System.Windows.Forms.NumericUpDown numericUpDown7;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.NumericUpDown numericUpDown5;
        public System.Windows.Forms.NumericUpDown numericUpDown1;
        public System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.ComboBox comboBox2;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.PictureBox load_pictureBox;
        public System.Windows.Forms.ComboBox comboBox4;
        public System.Windows.Forms.PictureBox new_pictureBox;
        public System.Windows.Forms.DataGridView dataGridView1;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.PictureBox save_pictureBox;
        public System.Windows.Forms.PictureBox remove_pictureBox;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label axis8_label;
        private System.Windows.Forms.Label axis7_label;
        private System.Windows.Forms.Label axis6_label;
        private System.Windows.Forms.Label axis1_label;
        private System.Windows.Forms.Label axis5_label;
        private System.Windows.Forms.Label axis4_label;
        private System.Windows.Forms.Label axis2_label;
        private System.Windows.Forms.Label axis3_label;
        private System.Windows.Forms.Timer settings_timer;
        public System.Windows.Forms.PictureBox refresh_pictureBox;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox jst_comboBox;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.ComboBox comboBox3;
        public System.Windows.Forms.Label main_label;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.NumericUpDown numericUpDown2;
        public System.Windows.Forms.NumericUpDown numericUpDown3;
        public System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.PictureBox cup_pictureBox;
        public System.Windows.Forms.PictureBox minimize_pictureBox;
        public System.Windows.Forms.PictureBox close_pictureBox;
        public System.Windows.Forms.RadioButton setting_radioButton;
        public System.Windows.Forms.RadioButton game_radioButton;
        public System.Windows.Forms.GroupBox mode_groupBox;
        public System.Windows.Forms.Label model_label;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Keyboard_Mouse;
        private System.Windows.Forms.DataGridViewTextBoxColumn Joystick;
        private System.Windows.Forms.DataGridViewTextBoxColumn Action;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox interface_comboBox;
        private System.Windows.Forms.ToolStripMenuItem feedback_ToolStripMenuItem;
        private System.Windows.Forms.TextBox defaultSettings_textBox;
    }
}
