using System;
using System.Reflection;
using System.Windows.Forms;

namespace MouseJ {
    static class Program {
        public const string Name = "MouseJ";

        public static Version GetVersion() {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Opens the main window, on the colony file given as the first argument if there is one.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Window window = new Window();
            if (args.Length > 0)
                window.Open(args[0]);
            Application.Run(window);
        }
    }

    public static class Updater {
        /// <summary>
        /// Where the version file of the newest release is served (setting VersionUrl).
        /// </summary>
        public static string VERSION_URL {
            get { return Properties.Settings.Default.VersionUrl; }
        }
    }
}
