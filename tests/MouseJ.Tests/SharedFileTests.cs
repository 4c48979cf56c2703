/*
 * Tests two windows contending for one colony file. Holder saves a colony under a different user
 * name and keeps the file open, so a second window opening it is asked to choose Read-Only, Notify
 * or Cancel. The dialog answers Yes, No and Cancel pick those three choices in that order. The
 * tests cover saving while read-only, Cancel keeping the previously open file, Notify turning
 * read-write once the holder closes, and the side file that names the user while a file is open
 * read-write. They also cover a file that needs a newer program, with the update downloaded from a
 * local server. Close closes the serializer's file before disposing the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MouseJ.Properties;
using MouseJ.Serializable;
using Xunit;

namespace MouseJ.Tests
{
    public class SharedFileTests
    {
        /// <summary>
        /// Another MouseJ of user alice that has saved a colony and holds its file.
        /// </summary>
        private static Window Holder(out string file)
        {
            file = TestUtil.TempFile(".xml");
            // The settings user name is changed only while the holder saves, so the file is
            // recorded as used by the other name, and is then set back for the windows the test
            // opens.
            string me = Settings.Default.UserName;
            Settings.Default.UserName = "alice";
            Window holder = new Window();
            holder.Data.AddProject(new Project("A"));
            holder.SaveAs(file);
            Settings.Default.UserName = me;
            return holder;
        }

        private static void Close(Window window)
        {
            window.Serializer.CloseCurrentFile();
            window.Dispose();
        }

        [Fact]
        public void AFileHeldByAnotherUserOpensReadOnlyAndCannotBeSavedOver()
        {
            string file;
            Window holder = Holder(out file);
            Window window = TestUtil.NewWindow();

            // Yes picks Read-Only: the title gains the marker and the colony still loads.
            TestUtil.Answer(() => window.Open(file), DialogResult.Yes);
            Assert.Contains("used by alice", TestUtil.Answered.Last());
            Assert.EndsWith("Read-Only|Notify|Cancel", TestUtil.Answered.Last());
            Assert.Equal(Path.GetFileNameWithoutExtension(file) + " (Read-Only) - MouseJ", window.Text);
            Assert.Equal("A", window.Data.projects.Single().id);

            // Exporting to Excel still works in read-only mode.
            string workbook = TestUtil.TempFile(".xlsx");
            window.Serializer.SaveAsExcel(window.Data, workbook);
            Assert.True(TestUtil.WaitFor(() => File.Exists(workbook) && !Application.OpenForms.OfType<Forms.ProgressWindow>().Any()));
            File.Delete(workbook);
            // Saving over the held file must return false and show an error, answered OK, and the
            // window stays read-only.
            TestUtil.Answer(() => Assert.False(window.SaveAs(file)), DialogResult.OK);
            Assert.StartsWith("Save Error: Cannot overwrite", TestUtil.Answered.Last());
            Assert.True(window.State.ReadOnly);

            string copy = TestUtil.TempFile(".xml");
            // Saving to a new path succeeds and clears read-only, so the title loses its marker.
            Assert.True(window.SaveAs(copy));
            Assert.False(window.State.ReadOnly);
            Assert.Equal(Path.GetFileNameWithoutExtension(copy) + " - MouseJ", window.Text);
            Close(window);
            Close(holder);
        }

        [Fact]
        public void CancelKeepsTheColonyAndTheFileThatWereOpen()
        {
            string file;
            Window holder = Holder(out file);
            Window window = TestUtil.NewWindow();
            string mine = TestUtil.TempFile(".xml");
            window.SaveAs(mine);
            Data data = window.Data;

            // Cancel must leave the same Data object, read-write mode and the stream on the
            // previously saved file.
            TestUtil.Answer(() => window.Open(file), DialogResult.Cancel);
            Assert.Same(data, window.Data);
            Assert.False(window.State.ReadOnly);
            Assert.Equal(mine, window.Serializer.FileStrm.Name);
            Assert.Equal(Path.GetFileNameWithoutExtension(mine) + " - MouseJ", window.Text);
            Close(window);
            Close(holder);
        }

        [Fact]
        public void NotifyOffersReadWriteOnceTheOtherUserLetsGo()
        {
            string file;
            Window holder = Holder(out file);
            Window window = TestUtil.NewWindow();

            // No picks Notify: the file first opens read-only, and after the holder closes, a
            // second prompt answered Yes switches the window to read-write on its own.
            TestUtil.Answer(() =>
            {
                window.Open(file);
                Assert.True(window.State.ReadOnly);
                Close(holder);
                Assert.True(TestUtil.WaitFor(() => !window.State.ReadOnly));
            }, DialogResult.No, DialogResult.Yes);
            Assert.StartsWith("File Available", TestUtil.Answered.Last());
            Assert.Equal(Path.GetFileNameWithoutExtension(file) + " - MouseJ", window.Text);
            // Once read-write, the user file names this user instead of the holder.
            Assert.Equal(Settings.Default.UserName, UserInfo.GetUserName(file));
            Close(window);
        }

        [Fact]
        public void TheUserFileNamesThisUserWhileTheFileIsOpenReadWrite()
        {
            Window window = TestUtil.NewWindow();
            // Precondition: the settings user name must equal the system user name for the
            // following checks.
            Assert.Equal(Environment.UserName, Settings.Default.UserName);
            string file = TestUtil.TempFile(".xml");
            window.SaveAs(file);
            window.SaveAs(file);
            Assert.Equal(Environment.UserName, UserInfo.GetUserName(file));

            // The New handler closes the open file, and with it the side file found at the
            // modified name; reopening creates it again and Close removes it.
            TestUtil.Call(window, "newMenuItem_Click", null, EventArgs.Empty);
            Assert.False(File.Exists(UserInfo.GetModifiedName(file)));
            window.Open(file);
            Assert.True(File.Exists(UserInfo.GetModifiedName(file)));
            Close(window);
            Assert.False(File.Exists(UserInfo.GetModifiedName(file)));
        }

        [Fact]
        public void AFileForANewerProgramShowsTheVersionsAndDownloadsTheUpdate()
        {
            string file = TestUtil.TempFile(".xml");
            Window saver = new Window();
            saver.SaveAs(file);
            Close(saver);
            // The saved version string is rewritten to a newer one, so opening the file must ask
            // for an update.
            File.WriteAllText(file, File.ReadAllText(file).Replace("1.0.6.6", "1.0.7.0"));

            // The update server runs from a script in the repository, found relative to the test's
            // working directory.
            string folder = Path.GetFullPath("../../../../../stubs/update-server");
            Process server = Process.Start(new ProcessStartInfo("bash", Path.Combine(folder, "serve.sh")) { UseShellExecute = false });
            // Polls the version URL until the server answers; a WebException means it is not up
            // yet.
            Assert.True(TestUtil.WaitFor(() => { try { new WebClient().DownloadString(Updater.VERSION_URL); return true; } catch (WebException) { return false; } }));
            string download = Path.Combine(Path.GetTempPath(), "MouseJ_setup.exe");
            // Any earlier download is deleted so the byte comparison checks the file fetched by
            // this run.
            File.Delete(download);
            string text = null;
            Window window = TestUtil.NewWindow();
            try
            {
                TestUtil.Answer(() => window.Open(file), (Func<Form, DialogResult>)(form =>
                {
                    // The version form has exactly one label, whose text is kept and checked after
                    // the server is stopped.
                    text = TestUtil.AllControls(form).OfType<Label>().Single().Text;
                    TestUtil.AllControls(form).OfType<Button>().Single(b => b.Text == "Update").PerformClick();
                    return DialogResult.None;
                }));
                // The downloaded installer must match the server's copy byte for byte.
                Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "MouseJ_setup.exe")), File.ReadAllBytes(download));
                // A download that fails, here as the server goes away, is said and starts nothing.
                Form versionForm = null;
                TestUtil.Answer(() => window.Open(file), (Func<Form, DialogResult>)(form =>
                {
                    versionForm = form;
                    // The server is killed before Update is clicked, so the download fails.
                    server.Kill();
                    server.WaitForExit();
                    TestUtil.AllControls(form).OfType<Button>().Single(b => b.Text == "Update").PerformClick();
                    return DialogResult.None;
                }), (Func<Form, DialogResult>)(box =>
                {
                    // The failure message box is answered OK, and this answer also cancels the
                    // version form so that Open returns.
                    versionForm.DialogResult = DialogResult.Cancel;
                    return DialogResult.OK;
                }));
                Assert.Contains("Errors occurred while downloading.", TestUtil.Answered.Last());
            }
            finally
            {
                // The server is killed here even if an assertion above fails, unless it has
                // already exited.
                if (!server.HasExited)
                    server.Kill();
            }
            Assert.Equal("MouseJ 1.0.7.0 is required to open the file (Current: 1.0.6.6). MouseJ 1.0.7.0 is currently available.", text);
            // Neither attempt loads the colony, so the window has no projects.
            Assert.Empty(window.Data.projects);
            Close(window);
        }
    }
}
