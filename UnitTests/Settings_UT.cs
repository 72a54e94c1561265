/*
 * Saves settings to an XML file, loads them into a new instance, and checks that speed, update
 * period and the browser flag all survive the round trip.
 */
using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;
using GalbeFen.Useful;

namespace UnitTests
{
	[TestFixture]
	public class Settings_UT
	{
		Settings settings_i;

		public Settings_UT()
		{
		}

		[SetUp]
		public void Setup() {
			GalbeFen.Useful.Logger.Open("log.txt", true);
		}

		[TearDown]
		public void Teardown() {
			GalbeFen.Useful.Logger.Close();
		}

		[Test]
		public void SerializationTest() {
			settings_i = new Settings();

			settings_i.Speed = 80;
			settings_i.UpdatePeriod = 30;
			settings_i.NewBrowser = false;

			// Save reports success as a boolean, so a failed write fails the test here rather than
			// at load.
			Assert.IsTrue(settings_i.Save("Settings.xml"));
			settings_i = Settings.Load("Settings.xml");
			Assert.AreEqual(80, settings_i.Speed);
			Assert.AreEqual(30, settings_i.UpdatePeriod);
			Assert.IsFalse(settings_i.NewBrowser);
		}
	}
}
