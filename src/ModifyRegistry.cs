using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VelsaLin
{
    /// <summary>
    /// A C# Class which provides capabilities to read/write/delete value(s) & key(s) from Registry.
    /// </summary>

    public class ModifyRegistry
    {

        /// <summary>
        /// Property to show or hide error messages (default = false)
        /// </summary>
        private bool showError = false;
        /// <summary>
        /// Only controls the message box. Failures are logged whether or not this is set.
        /// </summary>
        public bool ShowError
        {
            get { return showError; }
            set { showError = value; }
        }

        /// <summary>
        /// Property to set a Sub Key (default = "SOFTWARE\" + Application.ProductName.ToUpper())
        /// </summary>
        private string subKey = "SOFTWARE\\" + Application.ProductName.ToUpper();
        /// <summary>
        /// Path relative to BaseRegistryKey, e.g. "SOFTWARE\\" plus the upper-cased product name.
        /// </summary>
        public string SubKey
        {
            get { return subKey; }
            set { subKey = value; }
        }

        /// <summary>
        /// Provides the base registry key (default = HKEY_CURRENT_USER). 
        /// Set value from Microsoft.Win32.Registry.<keyname> / RegistryKey
        /// </summary>
        private RegistryKey baseRegistryKey = Registry.CurrentUser;
        public RegistryKey BaseRegistryKey
        {
            get { return baseRegistryKey; }
            set { baseRegistryKey = value; }
        }

        /// <summary>
        /// A property to read the value of a key from registry
        /// </summary>
        public string Read(string KeyName)
        {

            // Opening the registry key
            RegistryKey rk = baseRegistryKey;
            // Open a subKey as read-only
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            // A missing subkey returns null without logging, the same result as a missing value.
            if (sk1 == null)
            {
                return null;
            }
            else
            {
                // A non-string value, such as a DWORD, makes the cast throw. That is logged, and
                // null is returned.
                try
                {
                    // If the RegistrySubKey doesn't exist -> (null)
                    // If the RegistryKey exists I will get its value -> (value)
                    return (string)sk1.GetValue(KeyName.ToUpper());
                }
                catch (Exception e)
                {
                    Utils.error_log(e);

                    ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                    return null;
                }
                finally
                {
                    sk1.Close();
                }
            }
        }

        /// <summary>
        /// A simple fn to write into the Registry (will create the relevant SubKey if it does'nt exist)
        /// </summary>
        public bool Write(string KeyName,object Value)
        {

            // CreateSubKey creates the subkey path when it is missing. SetValue picks the registry
            // type from the runtime type of Value: int becomes DWORD, string becomes String.
            try
            {
                // Opening the registry key
                RegistryKey rk = baseRegistryKey;
                // Create or open the subKey for writing
                using (RegistryKey sk1 = rk.CreateSubKey(subKey))
                {
                    // Save the value
                    sk1.SetValue(KeyName.ToUpper(), Value);
                }

                return true;
            }
            catch (Exception e)
            {
                Utils.error_log(e);

                ShowErrorMessage(e, "Writing registry " + KeyName.ToUpper());
                return false;
            }

        }

        /// <summary>
        /// Delete a value of the SubKey
        /// </summary>
        public bool DeleteKey(string KeyName)
        {
            // Unlike Read, this creates the subkey if it is absent. A missing value makes
            // DeleteValue throw, so the result is false. The name is not upper-cased, but registry
            // value names are case-insensitive.
            try
            {
                // Opening the registry key
                RegistryKey rk = baseRegistryKey;
                // Create or open the subKey for writing
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (true)
                if (sk1 == null)
                    return true;
                else
                    using (sk1)
                        sk1.DeleteValue(KeyName);
                return true;
            }
            catch (Exception e)
            {
                Utils.error_log(e);

                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        /// <summary>
        /// Delete a SubKey and any child
        /// </summary>
        public bool DeleteSubKeyTree()
        {
            try
            {
                // Opening the registry key
                RegistryKey rk = baseRegistryKey;
                // Opened only to test existence, so a missing subkey counts as success instead of
                // throwing.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistryKey exists, I delete it
                if (sk1 != null)
                    rk.DeleteSubKeyTree(subKey);
                return true;
            }
            catch (Exception e)
            {
                Utils.error_log(e);

                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        /// <summary>
        /// Retrive the count of subkeys at the current key
        /// </summary>
        public int SubKeyCount()
        {
            // Returns 0 both when the subkey is missing and when reading fails.
            try
            {
                // Opening the registry key
                RegistryKey rk = baseRegistryKey;
                // Open a subKey as read-only
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (0)
                if (sk1 != null)
                    return sk1.SubKeyCount;
                else
                    return 0;
            }
            catch (Exception e)
            {
                Utils.error_log(e);

                ShowErrorMessage(e, "Retriving subkeys of " + subKey);
                return 0;
            }
        }

        /// <summary>
        /// Retrive the count of values in the key
        /// </summary>
        public int ValueCount()
        {
            // Returns 0 both when the subkey is missing and when reading fails.
            try
            {
                // Opening the registry key
                RegistryKey rk = baseRegistryKey;
                // Open a subKey as read-only
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                // If the RegistrySubKey doesn't exists -> (0)
                if (sk1 != null)
                    return sk1.ValueCount;
                else
                    return 0;
            }
            catch (Exception e)
            {
                Utils.error_log(e);

                ShowErrorMessage(e, "Retriving keys of " + subKey);
                return 0;
            }
        }
    
        /// <summary>
        /// Registra el programa para que se ejecute al iniciar Windows
        /// </summary>
        /// <param name="isChecked">
        /// Indica si la aplicación se registra o se quita del inicio
        /// </param>
        public void registerInStartup(bool isChecked) {
            // The path to the key where Windows looks for startup applications
            RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            // Add the value in the registry so that the application runs at startup
            if (isChecked)
                rkApp.SetValue("MelraRen Standard",
                    Application.ExecutablePath);
            // Remove the value from the registry so that the application doesn't start
            else {
                // DeleteValue throws for an absent name, so the value is checked first.
                if (rkApp.GetValue("MelraRen Standard") != null)
                    rkApp.DeleteValue("MelraRen Standard");
            }
            rkApp.Close();
        }

        /// <summary>
        /// Always uses the current user's Run key, ignoring BaseRegistryKey and SubKey. Any "MelraRen
        /// Standard" value counts, whatever path it holds.
        /// </summary>
        public bool isRegisteredInStartup() {
            using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", false))
            {
                if (rkApp.GetValue("MelraRen Standard") != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// ShowErrorMessage, if showError=true
        /// </summary>
        private void ShowErrorMessage(Exception e, string Title)
        {
            // Callers log before this, so errors are recorded even when no box is shown.
            if (showError == true)
                MessageBox.Show(e.Message,
                    Title
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
        }

    }
}
