/*
 * Opens the feedback dialog and counts rows in the database named by the DeviceDatabase connection
 * string. The first test checks that a sent device lands in the table for its kind. The second
 * checks that an entry with no brand, or with a blank model, is refused.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MySql.Data.MySqlClient;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// Help > Feedback against the MariaDB that .ci/run starts with src/devices.sql.
    /// </summary>
    public class FeedbackTests
    {
        /// <summary>
        /// Counts stored rows for one model in the given table, opening a new connection for each
        /// call.
        /// </summary>
        private static int rows(string table, string model)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["DeviceDatabase"].ConnectionString)) {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SELECT COUNT(*) FROM `" + table + "` WHERE Model = @model", connection);
                command.Parameters.AddWithValue("@model", model);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void sendStoresTheDeviceInTheTableOfItsKind()
        {
            Harness.reset("", "");
            // A new GUID in the model keeps the count independent of rows left by earlier runs, so
            // exactly one row is expected.
            string model = "T150 " + Guid.NewGuid().ToString("N");
            MainForm form = Harness.open();
            List<string> texts = null;
            Harness.whileOpen<Feedback>(dialog => {
                // Kind index 3 is stored in racing_wheel, as the count below checks. The dialog is
                // filled and sent from inside whileOpen because it opens while the menu handler
                // runs.
                dialog.kind_comboBox.SelectedIndex = 3;
                dialog.brand_textBox.Text = "Thrustmaster";
                dialog.model_textBox.Text = model;
                texts = Harness.answering(() => dialog.send_button.PerformClick());
                dialog.close_button.PerformClick();
            }, () => Harness.call(form, "feedback_ToolStripMenuItem_Click", null, EventArgs.Empty));
            Assert.Equal(new[] { "Thank you!" }, texts);
            Assert.Equal(1, rows("racing_wheel", model));
            Harness.close(form);
        }

        [Fact]
        public void emptyBrandOrModelIsRefusedAndNothingIsStored()
        {
            Harness.reset("", "");
            string model = "F310 " + Guid.NewGuid().ToString("N");
            Feedback dialog = new Feedback();
            dialog.Show();
            dialog.model_textBox.Text = model;
            // Brand is checked before model, and a model of one space counts as missing, so
            // neither send reaches the database.
            Assert.Equal(new[] { "Manufacturer is not defined!" }, Harness.answering(() => dialog.send_button.PerformClick()));
            dialog.brand_textBox.Text = "Logitech";
            dialog.model_textBox.Text = " ";
            Assert.Equal(new[] { "Model is not defined!" }, Harness.answering(() => dialog.send_button.PerformClick()));
            Assert.Equal(0, rows("wireless_gamepad", model));
            dialog.Dispose();
        }
    }
}
