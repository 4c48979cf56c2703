/*
 * Tells the user that opening a file needs a newer program version and offers to fetch the
 * installer. The constructor reads an online version document into the label text and into
 * downloadURL. The Update button then downloads that URL to a temporary file through a WebClient,
 * and the same button turns into Cancel while the download runs. Progress and completion arrive as
 * WebClient events, and on success the installer is started and the form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Xml;
using System.Diagnostics;
using System.Drawing;

namespace MouseJ.Forms
{
    public class DataVersionForm : Form
    {
        /// <summary>
        /// Filled from the "url" element of the version document; it stays null if that element is
        /// missing or reading failed.
        /// </summary>
        private string downloadURL;
        /// <summary>
        /// Temporary path of the downloaded installer, shared between the click handler that writes
        /// it and the completion handler that runs it.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Kept as a field so the Cancel branch can stop the same download that Update started.
        /// </summary>
        private WebClient client;

        private IContainer components;
        private Label label;
        private Button updateButton;
        private Button later;
        private ProgressBar progressBar;

        /// <summary>
        /// requiredVer is only used in the message text. If the version document cannot be read,
        /// the constructor returns early and the label keeps its designer text.
        /// </summary>
        public DataVersionForm(string requiredVer)
        {
            InitializeComponent();

            XmlTextReader reader = null;
            string onlineVersion = "";

            try
            {
                reader = new XmlTextReader(Updater.VERSION_URL);
                // With no resolver, the reader does not fetch external DTDs or entities named in
                // the document.
                reader.XmlResolver = null;
                reader.MoveToContent();
                string elementName = "";

                // The root element must be named Program.Name; otherwise nothing is read and
                // onlineVersion stays empty.
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == Program.Name))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Remembers the latest element so the next text node can be matched to
                            // it; for example, a version element holding 2.1 sets onlineVersion to
                            // "2.1".
                            elementName = reader.Name;
                        }
                        else
                        {
                            if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                            {
                                switch (elementName)
                                {
                                    case "version":
                                        onlineVersion = reader.Value;
                                        break;
                                    case "url":
                                        downloadURL = reader.Value;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            var currentVer = Program.GetVersion().ToString();
            
            label.Text = Program.Name + " " + requiredVer + " is required to open the file (Current: " + currentVer + "). " + Program.Name + " " +
                        onlineVersion + " is currently available.";
        }

        // "Later" button clicked
        private void later_Click(object sender, EventArgs e)
        {
            Close();
        }

        // "Update" button clicked
        private void download_Click(object sender, EventArgs e)
        {
            // The button text doubles as the download state: "Update" means idle and "Cancel"
            // means a download is running.
            if (updateButton.Text == "Update")
            {
                try
                {
                    client = new WebClient();

                    fileName = Path.Combine(Path.GetTempPath(), "MouseJ_setup.exe");
                    // Removes an installer left from an earlier run before the new one is written.
                    if (File.Exists(fileName)) File.Delete(fileName);

                    // Throws when downloadURL is null or malformed, which lands in the catch
                    // below.
                    Uri url = new Uri(downloadURL);

                    // Begin async download of file from url to fileName.
                    progressBar.Visible = true;
                    client.DownloadFileAsync(url, fileName);

                    // Add event handlers for when downloading progresses and completes.
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Client_DownloadProgressChanged);
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler(Client_DownloadFileCompleted);

                    updateButton.Text = "Cancel";
                }
                catch (Exception)
                {
                    MessageBox.Show("Errors occurred while downloading.");
                }

            }
            else if (updateButton.Text == "Cancel")
            {
                // Cancel download
                client.CancelAsync();
                // The completion handler sees Cancelled and returns, so nothing else on the form
                // is reset here.
                updateButton.Text = "Update";
            }
        }

        /// <summary>
        /// Runs when the download ends, whether it finished, failed or was cancelled.
        /// </summary>
        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // If the download was canceled, exit handler
            if (e.Cancelled)
                return;
            // A failed download leaves no whole installer to start.
            if (e.Error != null)
            {
                MessageBox.Show("Errors occurred while downloading.");
                updateButton.Text = "Update";
                return;
            }

            // Starts the downloaded installer, then closes this form.
            Process.Start(fileName);
            this.Close();
        }

        /// <summary>
        /// ProgressPercentage runs from 0 to 100, which matches the progress bar's default range.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Update progress
            progressBar.Value = e.ProgressPercentage;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataVersionForm));
            this.label = new Label();
            this.updateButton = new Button();
            this.later = new Button();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Font = new Font("Arial", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label.Location = new Point(31, 24);
            this.label.Margin = new Padding(4, 0, 4, 0);
            this.label.Name = "label";
            this.label.Size = new Size(320, 172);
            this.label.TabIndex = 0;
            this.label.Text = "label1";
            // 
            // updateButton
            // 
            this.updateButton.AutoSize = true;
            this.updateButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.updateButton.Location = new Point(92, 214);
            this.updateButton.Margin = new Padding(4, 3, 4, 3);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new Size(57, 25);
            this.updateButton.TabIndex = 1;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new EventHandler(this.download_Click);
            // 
            // later
            // 
            this.later.AutoSize = true;
            this.later.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.later.Location = new Point(220, 214);
            this.later.Margin = new Padding(4, 3, 4, 3);
            this.later.Name = "later";
            this.later.Size = new Size(57, 25);
            this.later.TabIndex = 2;
            this.later.Text = "Later";
            this.later.UseVisualStyleBackColor = true;
            this.later.Click += new EventHandler(this.later_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(34, 164);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(302, 23);
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible = false;
            // 
            // DataVersionForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(379, 269);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.later);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.label);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "DataVersionForm";
            this.Text = "Version Check";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
