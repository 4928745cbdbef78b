/*
 * Shows a borderless, rounded dialog where the user picks a device kind and types a brand and a
 * model. Send trims both names and rejects an empty one with a message. Otherwise it passes the
 * table matching the chosen kind, along with the names, to Utils.addDevice, and thanks the user
 * when that call returns true. All texts come from translations by fixed index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelsaLin
{
	/// <summary>
	/// Borderless dialog (Help > Feedback) where the user reports a device that works with the
	/// emulator. Send stores the kind, brand and model through Utils.addDevice.
	/// </summary>
	public class Feedback : Form
	{
		/// <summary>
		/// One table per kind, in the order of the items of kind_comboBox.
		/// </summary>
		private static readonly string[] tables = new string[] { "wireless_gamepad", "wired_gamepad", "flight_joystick", "racing_wheel", "gamepad_with_holder" };

		private IContainer components = null;

		private GroupBox feedback_groupBox;

		public Label works_label;

		public Label verified_label;

		public ComboBox kind_comboBox;

		public Label brand_label;

		public TextBox brand_textBox;

		public Label model_label;

		public TextBox model_textBox;

		public Button send_button;

		public Button close_button;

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
			this.feedback_groupBox = new System.Windows.Forms.GroupBox();
			this.works_label = new System.Windows.Forms.Label();
			this.verified_label = new System.Windows.Forms.Label();
			this.kind_comboBox = new System.Windows.Forms.ComboBox();
			this.brand_label = new System.Windows.Forms.Label();
			this.brand_textBox = new System.Windows.Forms.TextBox();
			this.model_label = new System.Windows.Forms.Label();
			this.model_textBox = new System.Windows.Forms.TextBox();
			this.send_button = new System.Windows.Forms.Button();
			this.close_button = new System.Windows.Forms.Button();
			this.feedback_groupBox.SuspendLayout();
			base.SuspendLayout();
			this.feedback_groupBox.BackColor = System.Drawing.Color.Transparent;
			this.feedback_groupBox.Controls.Add(this.works_label);
			this.feedback_groupBox.Controls.Add(this.verified_label);
			this.feedback_groupBox.Controls.Add(this.kind_comboBox);
			this.feedback_groupBox.Controls.Add(this.brand_label);
			this.feedback_groupBox.Controls.Add(this.brand_textBox);
			this.feedback_groupBox.Controls.Add(this.model_label);
			this.feedback_groupBox.Controls.Add(this.model_textBox);
			this.feedback_groupBox.Controls.Add(this.send_button);
			this.feedback_groupBox.Controls.Add(this.close_button);
			this.feedback_groupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.feedback_groupBox.ForeColor = System.Drawing.Color.White;
			this.feedback_groupBox.Location = new System.Drawing.Point(12, 5);
			this.feedback_groupBox.Name = "feedback_groupBox";
			this.feedback_groupBox.Size = new System.Drawing.Size(316, 283);
			this.feedback_groupBox.TabIndex = 0;
			this.feedback_groupBox.TabStop = false;
			this.feedback_groupBox.Text = "Feedback";
			this.works_label.AutoSize = true;
			this.works_label.BackColor = System.Drawing.Color.Transparent;
			this.works_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.works_label.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.works_label.ForeColor = System.Drawing.Color.White;
			this.works_label.Location = new System.Drawing.Point(22, 26);
			this.works_label.Name = "works_label";
			this.works_label.TabIndex = 1;
			this.works_label.Text = "works good with my device:";
			this.verified_label.AutoSize = true;
			this.verified_label.BackColor = System.Drawing.Color.Transparent;
			this.verified_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.verified_label.Font = new System.Drawing.Font("Segoe UI", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.verified_label.ForeColor = System.Drawing.Color.White;
			this.verified_label.Location = new System.Drawing.Point(22, 72);
			this.verified_label.Name = "verified_label";
			this.verified_label.TabIndex = 2;
			this.verified_label.Text = "Verified: OK";
			this.kind_comboBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.kind_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.kind_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.kind_comboBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.kind_comboBox.ForeColor = System.Drawing.Color.White;
			this.kind_comboBox.FormattingEnabled = true;
			this.kind_comboBox.Location = new System.Drawing.Point(25, 90);
			this.kind_comboBox.Name = "kind_comboBox";
			this.kind_comboBox.Size = new System.Drawing.Size(267, 23);
			this.kind_comboBox.TabIndex = 3;
			this.brand_label.AutoSize = true;
			this.brand_label.BackColor = System.Drawing.Color.Transparent;
			this.brand_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.brand_label.ForeColor = System.Drawing.Color.White;
			this.brand_label.Location = new System.Drawing.Point(22, 137);
			this.brand_label.Name = "brand_label";
			this.brand_label.TabIndex = 4;
			this.brand_label.Text = "Brand Name:";
			this.brand_textBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.brand_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.brand_textBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.brand_textBox.ForeColor = System.Drawing.Color.White;
			this.brand_textBox.Location = new System.Drawing.Point(133, 133);
			this.brand_textBox.MaxLength = 255;
			this.brand_textBox.Name = "brand_textBox";
			this.brand_textBox.Size = new System.Drawing.Size(159, 23);
			this.brand_textBox.TabIndex = 5;
			this.model_label.AutoSize = true;
			this.model_label.BackColor = System.Drawing.Color.Transparent;
			this.model_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.model_label.ForeColor = System.Drawing.Color.White;
			this.model_label.Location = new System.Drawing.Point(22, 176);
			this.model_label.Name = "model_label";
			this.model_label.TabIndex = 6;
			this.model_label.Text = "Model:";
			this.model_textBox.BackColor = System.Drawing.Color.MidnightBlue;
			this.model_textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.model_textBox.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.model_textBox.ForeColor = System.Drawing.Color.White;
			this.model_textBox.Location = new System.Drawing.Point(133, 172);
			this.model_textBox.MaxLength = 255;
			this.model_textBox.Name = "model_textBox";
			this.model_textBox.Size = new System.Drawing.Size(159, 23);
			this.model_textBox.TabIndex = 7;
			this.send_button.BackColor = System.Drawing.Color.Transparent;
			this.send_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.send_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.send_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.send_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.send_button.ForeColor = System.Drawing.Color.White;
			this.send_button.Location = new System.Drawing.Point(25, 225);
			this.send_button.Name = "send_button";
			this.send_button.Size = new System.Drawing.Size(121, 38);
			this.send_button.TabIndex = 8;
			this.send_button.Text = "Send";
			this.send_button.UseVisualStyleBackColor = false;
			this.send_button.Click += new System.EventHandler(this.send_button_Click);
			this.close_button.BackColor = System.Drawing.Color.Transparent;
			this.close_button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.close_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.close_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
			this.close_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.close_button.ForeColor = System.Drawing.Color.White;
			this.close_button.Location = new System.Drawing.Point(171, 225);
			this.close_button.Name = "close_button";
			this.close_button.Size = new System.Drawing.Size(121, 38);
			this.close_button.TabIndex = 9;
			this.close_button.Text = "Close";
			this.close_button.UseVisualStyleBackColor = false;
			this.close_button.Click += new System.EventHandler(this.close_button_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.bg;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.CancelButton = this.close_button;
			base.ClientSize = new System.Drawing.Size(340, 300);
			base.ControlBox = false;
			base.Controls.Add(this.feedback_groupBox);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Feedback";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Feedback";
			this.feedback_groupBox.ResumeLayout(false);
			this.feedback_groupBox.PerformLayout();
			base.ResumeLayout(false);
		}

		public Feedback()
		{
			this.InitializeComponent();
			// Also fills the kind list, whose items are translated texts.
			this.translateAll();
			// Clips the form to a rounded rectangle the size of the window with 11-pixel corners;
			// the GDI region handle is deleted once the Region has been made from it.
			IntPtr hRgn = Utils.CreateRoundRectRgn(0, 0, base.Width, base.Height, 11, 11);
			this.Region = Region.FromHrgn(hRgn);
			Utils.DeleteObject(hRgn);
		}

		private void translateAll()
		{
			this.feedback_groupBox.Text = translations.getTextByIndex(104);
			this.works_label.Text = translations.getTextByIndex(91);
			this.verified_label.Text = translations.getTextByIndex(100);
			this.brand_label.Text = translations.getTextByIndex(96);
			this.model_label.Text = translations.getTextByIndex(97);
			this.send_button.Text = translations.getTextByIndex(98);
			this.close_button.Text = translations.getTextByIndex(105);
			// The items must stay in the order of tables.
			this.kind_comboBox.Items.AddRange(new object[] { translations.getTextByIndex(92), translations.getTextByIndex(93), translations.getTextByIndex(94), translations.getTextByIndex(95), translations.getTextByIndex(101) });
			// The first kind is selected up front, and a DropDownList cannot be cleared by typing,
			// so SelectedIndex stays within tables when Send indexes it.
			this.kind_comboBox.SelectedIndex = 0;
		}

		private void send_button_Click(object sender, EventArgs e)
		{
			// Blanks around the names are dropped, so a name of spaces only counts as empty.
			string brand = this.brand_textBox.Text.Trim();
			string model = this.model_textBox.Text.Trim();
			// Brand is checked before model, so when both are empty only the brand message
			// appears.
			if (brand.Length == 0)
			{
				MessageBox.Show(this, translations.getTextByIndex(102), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (model.Length == 0)
			{
				MessageBox.Show(this, translations.getTextByIndex(103), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// addDevice shows its own error box when the report could not be stored.
			if (Utils.addDevice(Feedback.tables[this.kind_comboBox.SelectedIndex], brand, model))
			{
				// A false result shows nothing here.
				MessageBox.Show(this, translations.getTextByIndex(99), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void close_button_Click(object sender, EventArgs e)
		{
			// Close is also the CancelButton, so Escape ends the dialog the same way.
			base.Close();
		}
	}
}
