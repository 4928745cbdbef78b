/*
 * A borderless dialog where the user picks vibration duration, gain, magnitude and effect
 * coordinates for a joystick, either from the lists or from the Shooting and Driving presets. Each
 * list change sets the shared changed flag. Try rebuilds the test vibrator from the lists only
 * when that flag is set and then plays it, and Stop halts it. Done stops any test, stores the
 * chosen list indices in Data and closes.
 */
using Microsoft.DirectX.DirectInput;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelsaLin
{
	public class Vibration : Form
	{
		private IContainer components = null;

		public Button done_button;

		public ComboBox duration_comboBox;

		public Label duration_label;

		private GroupBox preferences_groupBox;

		public Label gain_label;

		public ComboBox gain_comboBox;

		public Label magnitude_label;

		public ComboBox magnitude_comboBox;

		public Label effect_label;

		public ComboBox effectFlags_comboBox;

		public Button shooting_button;

		public Button driving_button;

		public Button try_button;

		public Button stop_button;

		private string data = "";

		private Device joystickDevice;

		private DirectInputVibrator testVib;

		/// <summary>
		/// Set by every list's SelectedIndexChanged handler and cleared by recreateTestVib, so an
		/// unchanged setup is not rebuilt on each Try.
		/// </summary>
		private bool changed;

		/// <summary>
		/// Empty until Done is clicked; then it holds list indices, not values.
		/// </summary>
		public string Data
		{
			get
			{
				return this.data;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.done_button = new System.Windows.Forms.Button();
			this.duration_comboBox = new System.Windows.Forms.ComboBox();
			this.duration_label = new System.Windows.Forms.Label();
			this.preferences_groupBox = new System.Windows.Forms.GroupBox();
			this.stop_button = new System.Windows.Forms.Button();
			this.try_button = new System.Windows.Forms.Button();
			this.driving_button = new System.Windows.Forms.Button();
			this.shooting_button = new System.Windows.Forms.Button();
			this.effect_label = new System.Windows.Forms.Label();
			this.effectFlags_comboBox = new System.Windows.Forms.ComboBox();
			this.magnitude_label = new System.Windows.Forms.Label();
			this.magnitude_comboBox = new System.Windows.Forms.ComboBox();
			this.gain_label = new System.Windows.Forms.Label();
			this.gain_comboBox = new System.Windows.Forms.ComboBox();
			this.preferences_groupBox.SuspendLayout();
			base.SuspendLayout();
			this.done_button.BackColor = System.Drawing.Color.Transparent;
			this.done_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.done_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.done_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.done_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.done_button.ForeColor = System.Drawing.Color.White;
			this.done_button.Location = new System.Drawing.Point(171, 248);
			this.done_button.Name = "done_button";
			this.done_button.Size = new System.Drawing.Size(121, 38);
			this.done_button.TabIndex = 10;
			this.done_button.Text = "Done";
			this.done_button.UseVisualStyleBackColor = false;
			this.done_button.Click += new System.EventHandler(this.done_button_Click);
			this.duration_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.duration_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.duration_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.duration_comboBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.duration_comboBox.ForeColor = System.Drawing.Color.White;
			this.duration_comboBox.FormattingEnabled = true;
			this.duration_comboBox.Items.AddRange(new object[] { "50", "100", "150", "250", "500", "900", "2000", "5000", "10000", "100000", "1000000" });
			this.duration_comboBox.Location = new System.Drawing.Point(171, 77);
			this.duration_comboBox.Name = "duration_comboBox";
			this.duration_comboBox.Size = new System.Drawing.Size(121, 23);
			this.duration_comboBox.TabIndex = 44;
			this.duration_comboBox.SelectedIndexChanged += new System.EventHandler(this.duration_comboBox_SelectedIndexChanged);
			this.duration_label.AutoSize = true;
			this.duration_label.BackColor = System.Drawing.Color.Transparent;
			this.duration_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.duration_label.ForeColor = System.Drawing.Color.White;
			this.duration_label.Location = new System.Drawing.Point(22, 81);
			this.duration_label.Name = "duration_label";
			this.duration_label.Size = new System.Drawing.Size(76, 13);
			this.duration_label.TabIndex = 45;
			this.duration_label.Text = "Duration (ms)";
			this.preferences_groupBox.BackColor = System.Drawing.Color.Transparent;
			this.preferences_groupBox.Controls.Add(this.stop_button);
			this.preferences_groupBox.Controls.Add(this.try_button);
			this.preferences_groupBox.Controls.Add(this.driving_button);
			this.preferences_groupBox.Controls.Add(this.shooting_button);
			this.preferences_groupBox.Controls.Add(this.effect_label);
			this.preferences_groupBox.Controls.Add(this.effectFlags_comboBox);
			this.preferences_groupBox.Controls.Add(this.magnitude_label);
			this.preferences_groupBox.Controls.Add(this.magnitude_comboBox);
			this.preferences_groupBox.Controls.Add(this.gain_label);
			this.preferences_groupBox.Controls.Add(this.gain_comboBox);
			this.preferences_groupBox.Controls.Add(this.done_button);
			this.preferences_groupBox.Controls.Add(this.duration_label);
			this.preferences_groupBox.Controls.Add(this.duration_comboBox);
			this.preferences_groupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.preferences_groupBox.ForeColor = System.Drawing.Color.White;
			this.preferences_groupBox.Location = new System.Drawing.Point(12, 5);
			this.preferences_groupBox.Name = "preferences_groupBox";
			this.preferences_groupBox.Size = new System.Drawing.Size(316, 303);
			this.preferences_groupBox.TabIndex = 46;
			this.preferences_groupBox.TabStop = false;
			this.preferences_groupBox.Text = "Vibration Preferences";
			this.stop_button.BackColor = System.Drawing.Color.Transparent;
			this.stop_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stop_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.stop_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.stop_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.stop_button.ForeColor = System.Drawing.Color.White;
			this.stop_button.Location = new System.Drawing.Point(25, 263);
			this.stop_button.Name = "stop_button";
			this.stop_button.Size = new System.Drawing.Size(99, 23);
			this.stop_button.TabIndex = 55;
			this.stop_button.Text = "Stop";
			this.stop_button.UseVisualStyleBackColor = false;
			this.stop_button.Click += new System.EventHandler(this.stop_button_Click);
			this.try_button.BackColor = System.Drawing.Color.Transparent;
			this.try_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.try_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.try_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.try_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.try_button.ForeColor = System.Drawing.Color.White;
			this.try_button.Location = new System.Drawing.Point(25, 234);
			this.try_button.Name = "try_button";
			this.try_button.Size = new System.Drawing.Size(99, 23);
			this.try_button.TabIndex = 54;
			this.try_button.Text = "Try";
			this.try_button.UseVisualStyleBackColor = false;
			this.try_button.Click += new System.EventHandler(this.try_button_Click);
			this.driving_button.BackColor = System.Drawing.Color.Transparent;
			this.driving_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.driving_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.driving_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.driving_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.driving_button.ForeColor = System.Drawing.Color.White;
			this.driving_button.Location = new System.Drawing.Point(171, 34);
			this.driving_button.Name = "driving_button";
			this.driving_button.Size = new System.Drawing.Size(121, 23);
			this.driving_button.TabIndex = 53;
			this.driving_button.Text = "Driving";
			this.driving_button.UseVisualStyleBackColor = false;
			this.driving_button.Click += new System.EventHandler(this.driving_button_Click);
			this.shooting_button.BackColor = System.Drawing.Color.Transparent;
			this.shooting_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.shooting_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.shooting_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.shooting_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.shooting_button.ForeColor = System.Drawing.Color.White;
			this.shooting_button.Location = new System.Drawing.Point(25, 34);
			this.shooting_button.Name = "shooting_button";
			this.shooting_button.Size = new System.Drawing.Size(121, 23);
			this.shooting_button.TabIndex = 52;
			this.shooting_button.Text = "Shooting";
			this.shooting_button.UseVisualStyleBackColor = false;
			this.shooting_button.Click += new System.EventHandler(this.shooting_button_Click);
			this.effect_label.AutoSize = true;
			this.effect_label.BackColor = System.Drawing.Color.Transparent;
			this.effect_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.effect_label.ForeColor = System.Drawing.Color.White;
			this.effect_label.Location = new System.Drawing.Point(22, 198);
			this.effect_label.Name = "effect_label";
			this.effect_label.Size = new System.Drawing.Size(36, 13);
			this.effect_label.TabIndex = 51;
			this.effect_label.Text = "Effect";
			this.effectFlags_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.effectFlags_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.effectFlags_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.effectFlags_comboBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.effectFlags_comboBox.ForeColor = System.Drawing.Color.White;
			this.effectFlags_comboBox.FormattingEnabled = true;
			this.effectFlags_comboBox.Items.AddRange(new object[] { "Cartesian", "Spherical" });
			this.effectFlags_comboBox.Location = new System.Drawing.Point(171, 194);
			this.effectFlags_comboBox.Name = "effectFlags_comboBox";
			this.effectFlags_comboBox.Size = new System.Drawing.Size(121, 23);
			this.effectFlags_comboBox.TabIndex = 50;
			this.effectFlags_comboBox.SelectedIndexChanged += new System.EventHandler(this.effectFlags_comboBox_SelectedIndexChanged);
			this.magnitude_label.AutoSize = true;
			this.magnitude_label.BackColor = System.Drawing.Color.Transparent;
			this.magnitude_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.magnitude_label.ForeColor = System.Drawing.Color.White;
			this.magnitude_label.Location = new System.Drawing.Point(22, 159);
			this.magnitude_label.Name = "magnitude_label";
			this.magnitude_label.Size = new System.Drawing.Size(64, 13);
			this.magnitude_label.TabIndex = 49;
			this.magnitude_label.Text = "Magnitude";
			this.magnitude_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.magnitude_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.magnitude_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.magnitude_comboBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.magnitude_comboBox.ForeColor = System.Drawing.Color.White;
			this.magnitude_comboBox.FormattingEnabled = true;
			this.magnitude_comboBox.Items.AddRange(new object[] { "2000", "4000", "6000", "8000", "10000" });
			this.magnitude_comboBox.Location = new System.Drawing.Point(171, 155);
			this.magnitude_comboBox.Name = "magnitude_comboBox";
			this.magnitude_comboBox.Size = new System.Drawing.Size(121, 23);
			this.magnitude_comboBox.TabIndex = 48;
			this.magnitude_comboBox.SelectedIndexChanged += new System.EventHandler(this.magnitude_comboBox_SelectedIndexChanged);
			this.gain_label.AutoSize = true;
			this.gain_label.BackColor = System.Drawing.Color.Transparent;
			this.gain_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gain_label.ForeColor = System.Drawing.Color.White;
			this.gain_label.Location = new System.Drawing.Point(22, 120);
			this.gain_label.Name = "gain_label";
			this.gain_label.Size = new System.Drawing.Size(31, 13);
			this.gain_label.TabIndex = 47;
			this.gain_label.Text = "Gain";
			this.gain_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.gain_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.gain_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gain_comboBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.gain_comboBox.ForeColor = System.Drawing.Color.White;
			this.gain_comboBox.FormattingEnabled = true;
			this.gain_comboBox.Items.AddRange(new object[] { "2000", "4000", "6000", "8000", "10000" });
			this.gain_comboBox.Location = new System.Drawing.Point(171, 116);
			this.gain_comboBox.Name = "gain_comboBox";
			this.gain_comboBox.Size = new System.Drawing.Size(121, 23);
			this.gain_comboBox.TabIndex = 46;
			this.gain_comboBox.SelectedIndexChanged += new System.EventHandler(this.gain_comboBox_SelectedIndexChanged);
		
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.bg;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.ClientSize = new System.Drawing.Size(340, 320);
			base.ControlBox = false;
			base.Controls.Add(this.preferences_groupBox);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Vibration";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vibration";
			this.preferences_groupBox.ResumeLayout(false);
			this.preferences_groupBox.PerformLayout();
			base.ResumeLayout(false);
		}

		public Vibration(Device dev)
		{
			this.InitializeComponent();
			this.translateAll();
			this.joystickDevice = dev;
			// Clips the form to a rounded rectangle of its own size with 11-pixel corner curves.
			IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, base.Width, base.Height, 11, 11);
			this.Region = Region.FromHrgn(hRgn);
			Utils.DeleteObject(hRgn);
			// Picking the preset raises SelectedIndexChanged, so changed starts true and the first
			// Try builds a vibrator.
			this.shooting();
		}

		private void translateAll()
		{
			this.preferences_groupBox.Text = translations.getTextByIndex(81);
			this.shooting_button.Text = translations.getTextByIndex(82);
			this.driving_button.Text = translations.getTextByIndex(83);
			this.duration_label.Text = translations.getTextByIndex(84);
			this.gain_label.Text = translations.getTextByIndex(85);
			this.magnitude_label.Text = translations.getTextByIndex(86);
			this.effect_label.Text = translations.getTextByIndex(87);
			this.try_button.Text = translations.getTextByIndex(88);
			this.stop_button.Text = translations.getTextByIndex(89);
			this.done_button.Text = translations.getTextByIndex(90);
		}

		private void done_button_Click(object sender, EventArgs e)
		{
			if (this.testVib != null)
			{
				this.testVib.stopForce(0);
			}
			// With the Shooting preset this gives "Vib_1_4_4_0".
			this.data = "Vib_" + this.duration_comboBox.SelectedIndex + "_" + this.gain_comboBox.SelectedIndex + "_" + this.magnitude_comboBox.SelectedIndex + "_" + this.effectFlags_comboBox.SelectedIndex;
			base.Close();
		}

		private void duration_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.changed = true;
		}

		private void driving_button_Click(object sender, EventArgs e)
		{
			// Index 9 is 100000 ms, index 3 of gain is 8000, index 4 of magnitude is 10000, and
			// index 1 is Spherical.
			this.duration_comboBox.SelectedIndex = 9;
			this.gain_comboBox.SelectedIndex = 3;
			this.magnitude_comboBox.SelectedIndex = 4;
			this.effectFlags_comboBox.SelectedIndex = 1;
		}

		private void effectFlags_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.changed = true;
		}

		private void gain_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.changed = true;
		}

		private void magnitude_comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.changed = true;
		}

		private void recreateTestVib()
		{
			if (!this.changed)
			{
				return;
			}
			this.changed = false;
			// The flag is already cleared here, so if any list has no selection the previous
			// vibrator is kept until another change.
			if (this.duration_comboBox.SelectedItem == null || this.gain_comboBox.SelectedItem == null || this.magnitude_comboBox.SelectedItem == null || this.effectFlags_comboBox.SelectedItem == null)
			{
				return;
			}
			// Index 0 is Cartesian; any other index is Spherical.
			EffectFlags effectFlag = (this.effectFlags_comboBox.SelectedIndex == 0 ? EffectFlags.Cartesian : EffectFlags.Spherical);
			if (this.testVib != null)
			{
				// Clears the old vibrator's forces before it is replaced.
				this.testVib.clearForces();
			}
			this.testVib = new DirectInputVibrator(this.joystickDevice);
			// The duration in ms is multiplied by 1000, so "100" is passed as 100000.
			this.testVib.addForce(this.joystickDevice, EffectType.ConstantForce, Convert.ToInt32(this.magnitude_comboBox.SelectedItem.ToString()), EffectFlags.ObjectOffsets | effectFlag, Convert.ToInt32(this.duration_comboBox.SelectedItem.ToString()) * 1000, Convert.ToInt32(this.gain_comboBox.SelectedItem.ToString()));
		}

		private void shooting()
		{
			this.duration_comboBox.SelectedIndex = 1;
			this.gain_comboBox.SelectedIndex = 4;
			this.magnitude_comboBox.SelectedIndex = 4;
			this.effectFlags_comboBox.SelectedIndex = 0;
		}

		private void shooting_button_Click(object sender, EventArgs e)
		{
			this.shooting();
		}

		private void stop_button_Click(object sender, EventArgs e)
		{
			if (this.testVib != null)
			{
				this.testVib.stopForce(0);
			}
		}

		private void try_button_Click(object sender, EventArgs e)
		{
			this.recreateTestVib();
			if (this.testVib != null)
			{
				// Plays force 0, the single force added in recreateTestVib, which Stop and Done
				// also stop.
				this.testVib.sendForce(0);
			}
		}
	}
}
