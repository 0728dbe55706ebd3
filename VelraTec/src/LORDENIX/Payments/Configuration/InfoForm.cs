using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORDENIX.Payments.Configuration
{
    /* A small window that shows a notice and closes itself after a while,
       so that a run with nobody at the screen goes on. */
    public class InfoForm : Form
    {
        private readonly Timer closeTimer = new Timer();

        /// <summary>
        /// Closes by itself after five seconds.
        /// </summary>
        public InfoForm(string text) : this(text, 5000) { }

        internal InfoForm(string text, int closeAfterMilliseconds)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(360, 100);
            this.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });

            closeTimer.Interval = closeAfterMilliseconds;
            // The timer is stopped before closing so the tick fires only once.
            closeTimer.Tick += (sender, e) => { closeTimer.Stop(); this.Close(); };
            // The countdown starts when the form is shown, not when it is built, so time before
            // ShowDialog does not count.
            this.Shown += (sender, e) => closeTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is not in a components container, so it has to be disposed here.
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
