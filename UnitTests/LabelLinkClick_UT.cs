using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;

namespace UnitTests
{
	[TestFixture]
	public class LabelLinkClick_UT
	{
		[Test]
		public void LinkLabelClickTest() {
			TestFolder.Enter();
			// A registry that names no browser for http hands the address to the shell, which
			// Debian's Mono can't hand on to a browser.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.GetFullPath("registry"));
			Environment.SetEnvironmentVariable("PATH", TestFolder.Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			LabelLinkClick.newBrowser = true;
			Assert.Throws<Win32Exception>(() => LabelLinkClick.LinkLabelClick(null, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(0, 1, "http://127.0.0.1:8000/news/1.html"))));

			// Registers stubs/stubbrowser.exe as the browser for http, as the README's start command does.
			string command_l = "ClassesRoot/http/shell/open/command/values.xml";
			Directory.CreateDirectory(Path.GetDirectoryName("registry/" + command_l));
			File.Copy(Path.Combine(TestFolder.Stubs, "registry/" + command_l), "registry/" + command_l);
			LabelLinkClick.LinkLabelClick(null, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(0, 1, "file:///etc/hosts")));
			LabelLinkClick.LinkLabelClick(null, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(0, 1, "http://127.0.0.1:8000/news/1.html")));

			for (int i = 0; i < 50 && !File.Exists("browser.log"); i++) Thread.Sleep(100);
			Thread.Sleep(100);
			Assert.AreEqual("http://127.0.0.1:8000/news/1.html\n", File.ReadAllText("browser.log"));
		}
	}
}
