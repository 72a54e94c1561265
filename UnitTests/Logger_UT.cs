/*
 * Checks that Logger writes messages while on, prefixed with the calling method's full name in
 * brackets, and drops them after SetLogOnOrOff(false).
 */
using System.IO;
using NUnit.Framework;

using GalbeFen.Useful;

namespace UnitTests
{
	[TestFixture]
	public class Logger_UT
	{
		[Test]
		public void LogTest() {
			TestFolder.Enter();
			Logger.Open("log.txt", true);
			Logger.Log("while on");
			Logger.SetLogOnOrOff(false);
			Logger.Log("while off");
			Logger.Close();

			string log_l = File.ReadAllText("log.txt");
			StringAssert.Contains("[UnitTests.Logger_UT.LogTest] while on", log_l);
			StringAssert.DoesNotContain("while off", log_l);
		}
	}
}
