namespace arcfiler_extension {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Associations with arcfiler in HKEY_CLASSES_ROOT: the extension key names the ProgId
    /// "arcfiler" + extension, whose default value is the type name, whose DefaultIcon is the icon
    /// in the resource folder beside the programs, and whose shell\open\command starts arcfiler.exe
    /// from the same folder on "%1".
    /// </summary>
    public static class Module1 {
        // The one TAR checkbox covers these.
        private static readonly string[] strTarExts = { ".tar", ".tgz", ".gz", ".bz2" };

        [STAThread]
        static void Main() {
            Application.Run(new Form_Main());
        }

        private static string ProgId(string strExt) {
            return "arcfiler" + strExt;
        }

        /// <summary>
        /// Whether the extension is associated with arcfiler now.
        /// </summary>
        public static bool Is_Related(string strExt) {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(strExt)) {
                return key != null && ProgId(strExt).Equals(key.GetValue(""));
            }
        }

        public static void Relate(string strExt, string strTypeName, string strIconFileName) {
            string strDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ProgId(strExt))) {
                key.SetValue("", strTypeName);
                using (RegistryKey iconKey = key.CreateSubKey("DefaultIcon")) {
                    iconKey.SetValue("", Path.Combine(Path.Combine(strDirectory, "resource"), strIconFileName));
                }
                using (RegistryKey commandKey = key.CreateSubKey(@"shell\open\command")) {
                    commandKey.SetValue("", "\"" + Path.Combine(strDirectory, "arcfiler.exe") + "\" \"%1\"");
                }
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(strExt)) {
                key.SetValue("", ProgId(strExt));
            }
        }

        /// <summary>
        /// Removes the association where it is arcfiler's; an extension key left empty goes too.
        /// </summary>
        public static void Unrelate(string strExt) {
            if (!Is_Related(strExt)) {
                return;
            }
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(strExt, true)) {
                key.DeleteValue("", false);
                if (key.ValueCount == 0 && key.SubKeyCount == 0) {
                    Registry.ClassesRoot.DeleteSubKey(strExt, false);
                }
            }
            Registry.ClassesRoot.DeleteSubKeyTree(ProgId(strExt), false);
        }

        public static void Relate_Tar() {
            foreach (string strExt in strTarExts) {
                Relate(strExt, "TAR書庫", "Ext_Tar.ico");
            }
        }

        public static void Unrelate_Tar() {
            foreach (string strExt in strTarExts) {
                Unrelate(strExt);
            }
        }
    }
}
