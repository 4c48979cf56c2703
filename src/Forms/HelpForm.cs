/*
 * Shows a blank help window: the designer setup gives it a title, size and icon and creates a
 * directory searcher whose three timeouts are set to minus one second.
 */
using System;
using System.DirectoryServices;  
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MouseJ.Forms
{
    public class HelpForm : Form
    {
        private IContainer components;
        private DirectorySearcher directorySearcher1;

        public HelpForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HelpForm));
            this.directorySearcher1 = new DirectorySearcher();
            this.SuspendLayout();
            // 
            // directorySearcher1
            // 
            this.directorySearcher1.ClientTimeout = TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerPageTimeLimit = TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerTimeLimit = TimeSpan.Parse("-00:00:01");
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(708, 527);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "HelpForm";
            this.Text = "Help";
            this.ResumeLayout(false);
        }
    }
}
