/*
 * Shows a message box owned by a 1×1 form that is made topmost, so the dialog opens above other
 * windows. The form is placed manually, shown, focused and brought to front before TopMost is set.
 * It is disposed after the box closes. If any step throws, the box is shown again with the same
 * form as owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TimerService
{
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string message, string title,MessageBoxButtons buttons)
        {

            DialogResult result = System.Windows.Forms.DialogResult.None;
            
            Form topmostForm = new Form();
            try
            {
                topmostForm.Size = new System.Drawing.Size(1, 1);
                topmostForm.StartPosition = FormStartPosition.Manual;
                System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;
                topmostForm.Location = new Point(rect.Bottom + 10, rect.Right + 10);
                topmostForm.Show();
                topmostForm.Focus();
                topmostForm.BringToFront();
                topmostForm.TopMost = true;
                result=System.Windows.Forms.MessageBox.Show(topmostForm, message, title,buttons,MessageBoxIcon.Asterisk);
                topmostForm.Dispose(); //clean up resource
                return result;
            }
            catch(Exception)
            {
                result = System.Windows.Forms.MessageBox.Show(topmostForm, message, title, buttons, MessageBoxIcon.Asterisk);
                return result; 
            }
        }
    }
}
