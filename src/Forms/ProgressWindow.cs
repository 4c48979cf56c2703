/*
 * A fixed-size dialog with a caption and a progress bar. The constructor builds the controls, sets
 * the caption and may start the worker; filling the bar is left to code that holds the public
 * fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Forms
{
    /// <summary>
    /// Shows the progress of a background worker; whoever owns the worker closes it.
    /// </summary>
    public class ProgressWindow : Form
    {
        public ProgressBar progressBar;
        public Label label;

        /// <param name="text">What is being done</param>
        /// <param name="worker">The worker whose progress is shown</param>
        /// <param name="startWorker">Whether this window starts the worker</param>
        public ProgressWindow(string text, BackgroundWorker worker, bool startWorker)
        {
            // This must run first, because label stays null until it is created here.
            InitializeComponent();
            label.Text = text;
            if (startWorker)
                worker.RunWorkerAsync();
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.label = new Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Location = new Point(12, 12);
            this.label.Name = "label";
            this.label.Size = new Size(300, 20);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(300, 23);
            // 
            // ProgressWindow
            // 
            this.ClientSize = new Size(324, 78);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }
    }
}
