using System;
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
			// Registers stubs/stubbrowser.exe as the browser for http, as the README's start command does.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(TestFolder.Stubs, "registry"));
			Environment.SetEnvironmentVariable("PATH", TestFolder.Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			LabelLinkClick.newBrowser = true;

			LabelLinkClick.LinkLabelClick(null, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(0, 1, "file:///etc/hosts")));
			LabelLinkClick.LinkLabelClick(null, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link(0, 1, "http://127.0.0.1:8000/news/1.html")));

			for (int i = 0; i < 50 && !File.Exists("browser.log"); i++) Thread.Sleep(100);
			Thread.Sleep(100);
			Assert.AreEqual("http://127.0.0.1:8000/news/1.html\n", File.ReadAllText("browser.log"));
		}
	}
}
