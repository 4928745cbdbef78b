/*
 * A borderless dialog lets the user pick a vibration duration and left and right motor speeds,
 * either directly or through two presets. Try and Stop preview these on the device's selected
 * controller. Done encodes the chosen list indices into the string exposed by Data. The
 * constructor fills the controls, translates their texts and applies the shooting preset.
 */
namespace VelsaLin
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Vibration_XInput : Form
    {
        private IContainer components;
        private string data;
        public Button done_button;
        public ComboBox duration_comboBox;
        public Label duration_label;
        private GroupBox preferences_groupBox;
        public Label leftMotorSpeed_label;
        public ComboBox leftMotorSpeed_comboBox;
        public Label rightMotorSpeed_label;
        public ComboBox rightMotorSpeed_comboBox;
        public Button shooting_button;
        public Button driving_button;
        public Button try_button;
        public Button stop_button;
        /// <summary>
        /// May be null, and then Try, Stop and Done skip every device call.
        /// </summary>
        private EmbJoystick_XInput joystickDevice;

        public Vibration_XInput(EmbJoystick_XInput dev)
        {
            this.data = "";
            this.InitializeComponent();
            this.translateAll();
            this.joystickDevice = dev;
            // Clips the window to a rectangle of the form's size with rounded corners; the GDI
            // handle is deleted once the Region has been built from it.
            IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, base.Width, base.Height, 11, 11);
            base.Region = Region.FromHrgn(hRgn);
            Utils.DeleteObject(hRgn);
            // Must follow InitializeComponent, since setting SelectedIndex on a combo box before
            // its items exist throws.
            this.shooting();
        }

        private void done_button_Click(object sender, EventArgs e)
        {
            // Stops any preview still running, since a Try can last up to 1000000 ms.
            if (this.joystickDevice != null)
            {
                this.joystickDevice._selectedController.stopVibration();
            }
            // Stores list indices, not values: 150 ms with both speeds at 100 gives "Vib_2_9_9",
            // so whoever decodes it needs the same item lists in the same order.
            this.data = "Vib_" + this.duration_comboBox.SelectedIndex + "_" + this.leftMotorSpeed_comboBox.SelectedIndex + "_" + this.rightMotorSpeed_comboBox.SelectedIndex;
            base.Close();
        }

        private void driving()
        {
            // Index 10 is 1000000 ms and index 1 is speed 20 for both motors.
            this.duration_comboBox.SelectedIndex = 10;
            this.leftMotorSpeed_comboBox.SelectedIndex = 1;
            this.rightMotorSpeed_comboBox.SelectedIndex = 1;
        }

        private void driving_button_Click(object sender, EventArgs e)
        {
            this.driving();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.done_button = new Button();
            this.duration_comboBox = new ComboBox();
            this.duration_label = new Label();
            this.preferences_groupBox = new GroupBox();
            this.stop_button = new Button();
            this.try_button = new Button();
            this.driving_button = new Button();
            this.shooting_button = new Button();
            this.rightMotorSpeed_label = new Label();
            this.rightMotorSpeed_comboBox = new ComboBox();
            this.leftMotorSpeed_label = new Label();
            this.leftMotorSpeed_comboBox = new ComboBox();
            this.preferences_groupBox.SuspendLayout();
            base.SuspendLayout();
            this.done_button.BackColor = Color.Transparent;
            this.done_button.Cursor = Cursors.Hand;
            this.done_button.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            this.done_button.FlatAppearance.MouseOverBackColor = Color.DarkGreen;
            this.done_button.FlatStyle = FlatStyle.Flat;
            this.done_button.ForeColor = Color.White;
            this.done_button.Location = new Point(178, 248);
            this.done_button.Name = "done_button";
            this.done_button.Size = new Size(121, 38);
            this.done_button.TabIndex = 10;
            this.done_button.Text = "Done";
            this.done_button.UseVisualStyleBackColor = false;
            this.done_button.Click += new EventHandler(this.done_button_Click);
            this.duration_comboBox.BackColor = Color.MidnightBlue;
            this.duration_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.duration_comboBox.FlatStyle = FlatStyle.Flat;
            this.duration_comboBox.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.duration_comboBox.ForeColor = Color.White;
            this.duration_comboBox.FormattingEnabled = true;
            this.duration_comboBox.Items.AddRange(new object[] { "50", "100", "150", "250", "500", "900", "2000", "5000", "10000", "100000", "1000000" });
            this.duration_comboBox.Location = new Point(199, 77);
            this.duration_comboBox.Name = "duration_comboBox";
            this.duration_comboBox.Size = new Size(100, 23);
            this.duration_comboBox.TabIndex = 44;
            this.duration_label.AutoSize = true;
            this.duration_label.BackColor = Color.Transparent;
            this.duration_label.FlatStyle = FlatStyle.Flat;
            this.duration_label.ForeColor = Color.White;
            this.duration_label.Location = new Point(18, 81);
            this.duration_label.Name = "duration_label";
            this.duration_label.Size = new Size(76, 13);
            this.duration_label.TabIndex = 45;
            this.duration_label.Text = "Duration (ms)";
            this.preferences_groupBox.BackColor = Color.Transparent;
            this.preferences_groupBox.Controls.Add(this.stop_button);
            this.preferences_groupBox.Controls.Add(this.try_button);
            this.preferences_groupBox.Controls.Add(this.driving_button);
            this.preferences_groupBox.Controls.Add(this.shooting_button);
            this.preferences_groupBox.Controls.Add(this.rightMotorSpeed_label);
            this.preferences_groupBox.Controls.Add(this.rightMotorSpeed_comboBox);
            this.preferences_groupBox.Controls.Add(this.leftMotorSpeed_label);
            this.preferences_groupBox.Controls.Add(this.leftMotorSpeed_comboBox);
            this.preferences_groupBox.Controls.Add(this.done_button);
            this.preferences_groupBox.Controls.Add(this.duration_label);
            this.preferences_groupBox.Controls.Add(this.duration_comboBox);
            this.preferences_groupBox.FlatStyle = FlatStyle.Flat;
            this.preferences_groupBox.ForeColor = Color.White;
            this.preferences_groupBox.Location = new Point(12, 5);
            this.preferences_groupBox.Name = "preferences_groupBox";
            this.preferences_groupBox.Size = new Size(316, 303);
            this.preferences_groupBox.TabIndex = 46;
            this.preferences_groupBox.TabStop = false;
            this.preferences_groupBox.Text = "Vibration Preferences";
            this.stop_button.BackColor = Color.Transparent;
            this.stop_button.Cursor = Cursors.Hand;
            this.stop_button.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            this.stop_button.FlatAppearance.MouseOverBackColor = Color.DarkGreen;
            this.stop_button.FlatStyle = FlatStyle.Flat;
            this.stop_button.ForeColor = Color.White;
            this.stop_button.Location = new Point(18, 263);
            this.stop_button.Name = "stop_button";
            this.stop_button.Size = new Size(99, 23);
            this.stop_button.TabIndex = 55;
            this.stop_button.Text = "Stop";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new EventHandler(this.stop_button_Click);
            this.try_button.BackColor = Color.Transparent;
            this.try_button.Cursor = Cursors.Hand;
            this.try_button.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            this.try_button.FlatAppearance.MouseOverBackColor = Color.DarkGreen;
            this.try_button.FlatStyle = FlatStyle.Flat;
            this.try_button.ForeColor = Color.White;
            this.try_button.Location = new Point(18, 234);
            this.try_button.Name = "try_button";
            this.try_button.Size = new Size(99, 23);
            this.try_button.TabIndex = 54;
            this.try_button.Text = "Try";
            this.try_button.UseVisualStyleBackColor = false;
            this.try_button.Click += new EventHandler(this.try_button_Click);
            this.driving_button.BackColor = Color.Transparent;
            this.driving_button.Cursor = Cursors.Hand;
            this.driving_button.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            this.driving_button.FlatAppearance.MouseOverBackColor = Color.DarkGreen;
            this.driving_button.FlatStyle = FlatStyle.Flat;
            this.driving_button.ForeColor = Color.White;
            this.driving_button.Location = new Point(178, 34);
            this.driving_button.Name = "driving_button";
            this.driving_button.Size = new Size(121, 23);
            this.driving_button.TabIndex = 53;
            this.driving_button.Text = "Driving";
            this.driving_button.UseVisualStyleBackColor = false;
            this.driving_button.Click += new EventHandler(this.driving_button_Click);
            this.shooting_button.BackColor = Color.Transparent;
            this.shooting_button.Cursor = Cursors.Hand;
            this.shooting_button.FlatAppearance.MouseDownBackColor = Color.DarkRed;
            this.shooting_button.FlatAppearance.MouseOverBackColor = Color.DarkGreen;
            this.shooting_button.FlatStyle = FlatStyle.Flat;
            this.shooting_button.ForeColor = Color.White;
            this.shooting_button.Location = new Point(18, 34);
            this.shooting_button.Name = "shooting_button";
            this.shooting_button.Size = new Size(121, 23);
            this.shooting_button.TabIndex = 52;
            this.shooting_button.Text = "Shooting";
            this.shooting_button.UseVisualStyleBackColor = false;
            this.shooting_button.Click += new EventHandler(this.shooting_button_Click);
            this.rightMotorSpeed_label.AutoSize = true;
            this.rightMotorSpeed_label.BackColor = Color.Transparent;
            this.rightMotorSpeed_label.FlatStyle = FlatStyle.Flat;
            this.rightMotorSpeed_label.ForeColor = Color.White;
            this.rightMotorSpeed_label.Location = new Point(18, 159);
            this.rightMotorSpeed_label.Name = "rightMotorSpeed_label";
            this.rightMotorSpeed_label.Size = new Size(105, 13);
            this.rightMotorSpeed_label.TabIndex = 49;
            this.rightMotorSpeed_label.Text = "Right Motor Speed";
            this.rightMotorSpeed_comboBox.BackColor = Color.MidnightBlue;
            this.rightMotorSpeed_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rightMotorSpeed_comboBox.FlatStyle = FlatStyle.Flat;
            this.rightMotorSpeed_comboBox.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rightMotorSpeed_comboBox.ForeColor = Color.White;
            this.rightMotorSpeed_comboBox.FormattingEnabled = true;
            this.rightMotorSpeed_comboBox.Items.AddRange(new object[] { "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" });
            this.rightMotorSpeed_comboBox.Location = new Point(199, 155);
            this.rightMotorSpeed_comboBox.Name = "rightMotorSpeed_comboBox";
            this.rightMotorSpeed_comboBox.Size = new Size(100, 23);
            this.rightMotorSpeed_comboBox.TabIndex = 48;
            this.leftMotorSpeed_label.AutoSize = true;
            this.leftMotorSpeed_label.BackColor = Color.Transparent;
            this.leftMotorSpeed_label.FlatStyle = FlatStyle.Flat;
            this.leftMotorSpeed_label.ForeColor = Color.White;
            this.leftMotorSpeed_label.Location = new Point(18, 120);
            this.leftMotorSpeed_label.Name = "leftMotorSpeed_label";
            this.leftMotorSpeed_label.Size = new Size(96, 13);
            this.leftMotorSpeed_label.TabIndex = 47;
            this.leftMotorSpeed_label.Text = "Left Motor Speed";
            this.leftMotorSpeed_comboBox.BackColor = Color.MidnightBlue;
            this.leftMotorSpeed_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.leftMotorSpeed_comboBox.FlatStyle = FlatStyle.Flat;
            this.leftMotorSpeed_comboBox.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.leftMotorSpeed_comboBox.ForeColor = Color.White;
            this.leftMotorSpeed_comboBox.FormattingEnabled = true;
            this.leftMotorSpeed_comboBox.Items.AddRange(new object[] { "10", "20", "30", "40", "50", "60", "70", "80", "90", "100" });
            this.leftMotorSpeed_comboBox.Location = new Point(199, 116);
            this.leftMotorSpeed_comboBox.Name = "leftMotorSpeed_comboBox";
            this.leftMotorSpeed_comboBox.Size = new Size(100, 23);
            this.leftMotorSpeed_comboBox.TabIndex = 46;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.bg;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.ClientSize = new Size(340, 320);
            base.ControlBox = false;
            base.Controls.Add(this.preferences_groupBox);
            this.Font = new Font("Segoe UI", 8.25f);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Vibration_XInput";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vibration";
            this.preferences_groupBox.ResumeLayout(false);
            this.preferences_groupBox.PerformLayout();
            base.ResumeLayout(false);
        }

        public string Data
        {
            get
            {
                // Stays empty unless the dialog was closed with Done.
                return this.data;
            }
        }

        private void shooting()
        {
            // Index 2 is 150 ms and index 9 is speed 100 for both motors.
            this.duration_comboBox.SelectedIndex = 2;
            this.leftMotorSpeed_comboBox.SelectedIndex = 9;
            this.rightMotorSpeed_comboBox.SelectedIndex = 9;
        }

        private void shooting_button_Click(object sender, EventArgs e)
        {
            this.shooting();
        }

        private void stop_button_Click(object sender, EventArgs e)
        {
            if (this.joystickDevice != null)
            {
                this.joystickDevice._selectedController.stopVibration();
            }
        }

        private void translateAll()
        {
            // Replaces the designer's English texts, so it must run after InitializeComponent.
            this.preferences_groupBox.Text = translations.getTextByIndex(81);
            this.shooting_button.Text = translations.getTextByIndex(82);
            this.driving_button.Text = translations.getTextByIndex(83);
            this.duration_label.Text = translations.getTextByIndex(84);
            this.leftMotorSpeed_label.Text = translations.getTextByIndex(20);
            this.rightMotorSpeed_label.Text = translations.getTextByIndex(22);
            this.try_button.Text = translations.getTextByIndex(88);
            this.stop_button.Text = translations.getTextByIndex(89);
            this.done_button.Text = translations.getTextByIndex(90);
        }

        private void try_button_Click(object sender, EventArgs e)
        {
            if (this.joystickDevice == null)
            {
                return;
            }
            // Turns the percentage text into a fraction, so "70" becomes 0.7; SelectedItem is set
            // because the constructor applies a preset.
            double leftSpeed = Convert.ToDouble(this.leftMotorSpeed_comboBox.SelectedItem.ToString()) / 100.0;
            double rightSpeed = Convert.ToDouble(this.rightMotorSpeed_comboBox.SelectedItem.ToString()) / 100.0;
            this.joystickDevice._selectedController.Vibrate(leftSpeed, rightSpeed, TimeSpan.FromMilliseconds(Convert.ToInt32(this.duration_comboBox.SelectedItem.ToString())));
        }
    }
}
