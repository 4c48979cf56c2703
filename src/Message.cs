using System;
using System.Windows.Forms;

namespace MouseJ
{
    /// <summary>
    /// Handles message boxes.
    /// </summary>
    public static class Message
    {
        /// <summary>
        /// Shows a "No mouse is selected" message box error.
        /// </summary>
        /// <param name="title">Dialog title</param>
        public static void ShowMouseSelectionError(String title)
        {
            // Stop icon with a single OK button; the caller has to check and return on its own,
            // since nothing is returned here.
            MessageBox.Show("Please select a mouse.", title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Shows a "No cage is selected" message box error.
        /// </summary>
        /// <param name="title">Dialog title</param>
        public static void ShowCageSelectionError(String title)
        {
            MessageBox.Show("Please select a cage.", title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Shows a "Not a valid number" message box error.
        /// </summary>
        /// <param name="title">Dialog title</param>
        public static void ShowNumberError(String title)
        {
            MessageBox.Show("Please enter a valid number.", title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Shows a "File is locked" message box error.
        /// </summary>
        /// <param name="fileName">Name of the locked file</param>
        /// <param name="userName">User name of locking person</param>
        public static void ShowSaveError(String fileName, String userName)
        {
            // The user name comes from the caller, so the text is only as accurate as the lock
            // information it was given.
            MessageBox.Show("Cannot overwrite the save data " + fileName + " because it is being used by " + userName + ".", 
                "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Creates a yes/no dialog asking to continue. USE THIS WRAPPER METHOD INSTEAD OF MessageBox.Show OR
        /// YOU WON'T HAVE Continue AS THE YES BUTTON TEXT!
        /// </summary>
        /// <param name="title">Dialog title</param>
        /// <returns>DialogResult</returns>
        public static DialogResult AskSave(String title)
        {
            // The Continue caption only applies while the manager is registered, so it is set and
            // registered right before the box is shown.
            MessageBoxManager.Yes = "Continue";
            MessageBoxManager.Register();
            DialogResult result = MessageBox.Show("You have unsaved changes. Do you want to continue?", title, MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question);
            // Unregister straight after, so that later message boxes get their default button
            // captions back.
            MessageBoxManager.Unregister();
            return result;
        }
    }
}
