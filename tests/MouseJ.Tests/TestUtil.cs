using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MouseJ;
using MouseJ.Serializable;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MouseJ.Tests
{
    /// <summary>
    /// Helpers shared by the tests: a shown main window, answers to modal boxes, and calls to the
    /// private handlers the window's controls are wired to.
    /// </summary>
    public static class TestUtil
    {
        /// <summary>
        /// The captions and texts of the modal boxes answered so far.
        /// </summary>
        public static List<string> Answered = new List<string>();

        public static Window NewWindow()
        {
            Window window = new Window();
            window.Show();
            Application.DoEvents();
            return window;
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "mousej-" + Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Answers each modal box or dialog that opens while action runs, in turn: the button whose
        /// DialogResult is given, after prepare (if any) has filled the dialog. Each answered box is
        /// logged in Answered as its text followed by its button captions.
        /// </summary>
        public static void Answer(Action action, params object[] answers)
        {
            Queue<object> queue = new Queue<object>(answers);
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 50 };
            Form seen = null;
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !known.Contains(f));
                // A box is answered on the tick after it is first seen, once it is laid out.
                if (modal == null || modal != seen || queue.Count == 0)
                {
                    seen = modal;
                    return;
                }
                known.Add(modal);
                object answer = queue.Dequeue();
                Answered.Add(modal.Text + ": " + MessageText(modal) + string.Join("|", AllControls(modal).Where(c => c is Label || c is Button || c is TextBoxBase).Select(c => c.Text)));
                if (answer is Func<Form, DialogResult> prepare)
                    answer = prepare(modal);
                modal.DialogResult = (DialogResult)answer;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            Assert.Empty(queue);
        }

        /// <summary>
        /// The message of a Mono message box, which draws it rather than holding it in a label.
        /// </summary>
        private static string MessageText(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? "" : text.GetValue(box) + " ";
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in AllControls(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Calls a non-public method of an object, as its event wiring would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(mi => mi.Name == method && mi.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        public static void Click(Control control, MouseButtons button = MouseButtons.Left)
        {
            Call(control, "OnMouseDown", control, new MouseEventArgs(button, 1, 5, 5, 0));
        }

        /// <summary>
        /// Pumps messages until the condition holds or the time runs out.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
