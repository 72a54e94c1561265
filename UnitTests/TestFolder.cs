using System.IO;
using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;

namespace UnitTests
{
	/// <summary>
	/// The Controller reads and writes Bookmarks.xml and Settings.xml in the current folder, so
	/// each test that makes one first enters a fresh folder here.
	/// </summary>
	public class TestFolder
	{
		public static string Stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../stubs"));
		public static string Feed = Path.Combine(Stubs, "feed.xml");

		public static void Enter(params Bookmark[] bookmarks_p)
		{
			string folder_l = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder_l);
			Directory.SetCurrentDirectory(folder_l);
			if (bookmarks_p.Length > 0)
			{
				Bookmarks bookmarks_l = new Bookmarks();
				bookmarks_l.Items = bookmarks_p;
				bookmarks_l.Save("Bookmarks.xml");
			}
		}
	}
}
