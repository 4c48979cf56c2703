// Stand-in for the third-party MessageBoxManager (on Windows it relabels the buttons of the next
// MessageBox through a window hook). This one works with Mono's MessageBox, which is a Form of its
// own: while registered, a timer looks for that form and relabels its buttons by their default
// captions (Mono leaves the OK button's DialogResult unset, so results cannot be used).
using System.Collections.Generic;

namespace System.Windows.Forms {
    public static class MessageBoxManager {
        public static string OK = "OK";
        public static string Yes = "Yes";
        public static string No = "No";

        private static Timer timer;

        /// <summary>
        /// The next message box shown gets the captions set above.
        /// </summary>
        public static void Register() {
            if (timer == null) {
                timer = new Timer();
                timer.Interval = 20;
                timer.Tick += (sender, e) => Relabel();
            }
            timer.Start();
        }

        /// <summary>
        /// Stops relabelling and puts the default captions back.
        /// </summary>
        public static void Unregister() {
            timer?.Stop();
            OK = "OK";
            Yes = "Yes";
            No = "No";
        }

        private static void Relabel() {
            foreach (Form form in Application.OpenForms) {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                Dictionary<string, string> captions = new Dictionary<string, string> {
                    { "OK", OK }, { "Yes", Yes }, { "No", No }
                };
                foreach (Control c in form.Controls) {
                    Button b = c as Button;
                    string caption;
                    if (b != null && captions.TryGetValue(b.Text, out caption))
                        b.Text = caption;
                }
                timer.Stop();
                return;
            }
        }
    }
}
