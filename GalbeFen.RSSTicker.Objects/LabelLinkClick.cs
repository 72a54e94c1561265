using System;                                
using System.Diagnostics;
using System.Windows.Forms;
using GalbeFen.Useful;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
    /// Summary description for LabelLinkClick.
    /// </summary>
    public class LabelLinkClick
    {
        /// <summary>
        /// Cached after the first lookup; an empty string triggers another registry read.
        /// </summary>
        private static string browserPath = null;
        /// <summary>
        /// Static and public, so it applies to every label's clicks; settings must copy NewBrowser
        /// into it.
        /// </summary>
        public static bool newBrowser = false;

        public static void LinkLabelClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only open web links taken from the feed
            Uri linkUri;
            // Rejects null, relative and non-http(s) links (for example file: or javascript:) so
            // only web pages are launched.
            if (!Uri.TryCreate(e.Link.LinkData as string, UriKind.Absolute, out linkUri) ||
                (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }

            if (newBrowser)
            {
                Process explorerProcess = new Process();

                if (browserPath == null || browserPath == string.Empty)
                {
                    browserPath = getDefaultBrowserPath();
                }

                // With no browser named in the registry the address goes to the shell, as below.
                if (browserPath == string.Empty)
                {
                    Process.Start(linkUri.AbsoluteUri);
                    return;
                }

                explorerProcess.StartInfo.FileName = browserPath;
                explorerProcess.StartInfo.Arguments = linkUri.AbsoluteUri;
                explorerProcess.Start();
            }
            else
            {
                // Opens the address through the shell association, which normally means the
                // default browser.
                Process.Start(linkUri.AbsoluteUri);
            }
        }

        private static string getDefaultBrowserPath()
        {
            string browserPath;
            Microsoft.Win32.RegistryKey browserKey;

            browserKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

            // With no key, or no value in it, there is no browser to name.
            if (browserKey == null)
            {
                return string.Empty;
            }
            // Example: "C:\Apps\b.exe" -1 "%1" becomes c:\apps\b.exe -1 %1 after quotes and case
            // are stripped.
            browserPath = Convert.ToString(browserKey.GetValue(null)).ToLower().Replace("\"", "");
            // Cuts off everything after the last ".exe", giving c:\apps\b.exe in the example; with
            // no ".exe" the command is kept whole.
            if (browserPath.LastIndexOf(".exe") >= 0)
            {
                browserPath = browserPath.Substring(0, browserPath.LastIndexOf(".exe") + 4);
            }

            if (browserKey != null)
            {
                browserKey.Close();
            }

            return browserPath;
        }
    }
}
