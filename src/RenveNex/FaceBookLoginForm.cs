using System;
using System.Net;
using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// The web sign-in window of the Facebook account. Only the logout at unlink is used: it
    /// requests the logout page, which ends the web session.
    /// </summary>
    public class FaceBookLoginForm : Form
    {
        private readonly string pageUrl;

        public FaceBookLoginForm(string url)
        {
            pageUrl = url;
            Text = Properties.Resources.ProductName;
            ShowInTaskbar = false;
        }

        public void processUnlink()
        {
            try
            {
                using (WebClient client = new WebClient())
                    client.DownloadString(pageUrl);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Facebook logout: " + ex.Message);
            }
        }
    }
}
