using System;
using System.Configuration;
using System.IO;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    /// <summary>
    /// Shared helpers for region shaping, device matching, file names, XML text cleanup, error
    /// logging and device reporting.
    /// </summary>
    static class Utils
    {
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        public static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        /// <summary>
        /// Region.FromHrgn copies the region, so the one CreateRoundRectRgn made is freed with this.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns true when either side is empty, so a missing device or a missing saved entry
        /// counts as a match. Otherwise it is an exact, case-sensitive string comparison.
        /// </summary>
        public static bool compareDevices(string actualStr, string fromFileStr)
        {
            if (actualStr.Length == 0)
            {
                return true; // There is no device of that type
            }
            if (fromFileStr.Length == 0)
            {
                return true; // There is no object for this configuration
            }

            if (actualStr == fromFileStr)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars reports with '_'. The length
        /// stays the same, so "a:b" becomes "a_b".
        /// </summary>
        public static string fixFileName(string str)
        {
            string res = str; // Copy
            char[] invalids = Path.GetInvalidFileNameChars();
            foreach (char c in invalids)
            {
                res = res.Replace(c, '_');
            }
            return res;
        }

        /// <summary>
        /// Removes every character outside the listed XML ranges, leaving only the characters that
        /// are kept.
        /// </summary>
        public static string CleanInvalidXmlChars(string text)
        {
            // From xml spec valid chars: 
            // #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]     
            // any Unicode character, excluding the surrogate blocks, FFFE, and FFFF.
            // A string holds #x10000-#x10FFFF as a high and a low surrogate, so only a half
            // without its partner is removed.
            string re = @"[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD\uD800-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]";
            return Regex.Replace(text, re, "");
        }

        /// <summary>
        /// Appends to the log file and never truncates it. The folder under ApplicationData must
        /// already exist, and any write failure propagates to the caller.
        /// </summary>
        public static void error_log(Exception ex)
        {
            string pathApp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string pathFolder = pathApp + "\\MelraRen Emulator Standard Edition";
            string path = pathFolder + "\\error_log.txt";

            using (StreamWriter sw = File.AppendText(path))
            {
                sw.WriteLine("Error Time: " + DateTime.Now.ToString());
                sw.WriteLine("Message: " + ex.Message);
                sw.WriteLine("StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false and shows the error in a message box on any failure, including a rejected
        /// table name, so callers only need to check the result.
        /// </summary>
        public static bool addDevice(string table_name, string manufacturer, string model)
        {
            try
            {
                string MyConString = ConfigurationManager.ConnectionStrings["DeviceDatabase"].ConnectionString;

                // The table name cannot be passed as a parameter, so it is restricted to letters,
                // digits and underscore before it is spliced into the SQL. Null is treated as
                // empty, which fails the check.
                if (!Regex.IsMatch(table_name ?? "", @"^[A-Za-z0-9_]+$"))
                {
                    throw new ArgumentException("Invalid table name.");
                }

                string SQL = "INSERT INTO `" + table_name + "` (Manufacturer,Model) " +
                             "VALUES (@manufacturer,@model)";

                // Disposed of on the way out, whether the insert succeeds or throws.
                using (MySqlConnection connection = new MySqlConnection(MyConString))
                {
                    MySqlCommand command = new MySqlCommand(SQL, connection);
                    // Manufacturer and model go in as parameters, so their text never becomes
                    // part of the SQL string.
                    command.Parameters.AddWithValue("@manufacturer", manufacturer);
                    command.Parameters.AddWithValue("@model", model);

                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Gridlane Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
