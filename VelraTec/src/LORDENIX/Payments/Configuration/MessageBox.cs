using System.Windows.Forms;

namespace LORDENIX.Payments.Configuration
{
    /* The settings library's message box: the plain one, one with the given buttons, and one that closes itself after the given time. */
    public static class MessageBox
    {
        public static DialogResult Show(string text)
        {
            return System.Windows.Forms.MessageBox.Show(text);
        }

        public static DialogResult Show(string text, MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show(text, string.Empty, buttons);
        }

        public static DialogResult Show(string text, MessageBoxButtons buttons, int closeAfterMilliseconds)
        {
            using (InfoForm box = new InfoForm(text, closeAfterMilliseconds))
            {
                return box.ShowDialog();
            }
        }
    }
}
