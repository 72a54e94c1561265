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

			// These settings are only saved and never reloaded, so nothing here reads back Speed
			// or UpdatePeriod.
			settings_i.Speed = 50;
			settings_i.UpdatePeriod = 2;

			settings_i.Save("Settings.xml");
		}
	}
}
