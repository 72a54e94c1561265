using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using GalbeFen.Useful;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// This class will be serialized/deserialized to access the application settings
	/// </summary>
    [XmlRoot("Settings")]
    public class Settings
	{
		// Data
		private int speed_i;
		private int updatePeriod_i;
        private bool newBrowser_i;

		/// <summary>
		/// DEFAULT CONSTRUCTOR
		/// </summary>
		public Settings()
		{
			// Defaults used when there is no file, and for elements missing from a loaded file.
			speed_i = 50;
			updatePeriod_i = 2;
            newBrowser_i = true;
        }

		/// <summary>
		/// SPEED
		/// </summary>
		[XmlElement("Speed")]
		public int Speed
		{
			get{return speed_i;}
			set{speed_i = value;}
		}

		/// <summary>
		/// UPDATE PERIOD
		/// </summary>
		[XmlElement("UpdatePeriod")]
		public int UpdatePeriod
		{
			get{return updatePeriod_i;}
			set{updatePeriod_i = value;}
		}

		/// <summary>
		/// NEW BROWSER
		/// </summary>
		[XmlElement("NewBrowser")]
		public bool NewBrowser
		{
			get{return newBrowser_i;}
			set{newBrowser_i = value;}
		}

		/// <summary>
		/// LOAD OBJECT FROM XML FILE
		/// </summary>
		/// <param name="filename_p"></param>
		/// <returns></returns>
		public static Settings Load(string filename_p)
		{
			Settings settings;
	
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Settings));
				using (TextReader reader = new StreamReader(filename_p))
				{
					settings = (Settings)serializer.Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				Logger.Log("Error loading settings file... " + e.Message);
				// Rethrows after logging, so callers decide whether to fall back to new
				// Settings().
				throw;
			}
		
			return settings;
		}

		/// <summary>
		/// SAVE OBJECT TO XML FILE
		/// </summary>
		/// <param name="filename_p"></param>
		/// <returns></returns>
		public bool Save(string filename_p)
		{
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Settings));
				using (TextWriter writer = new StreamWriter(filename_p))
				{
					serializer.Serialize(writer, this);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Settings: ");
			// NewBrowser is not included in this text.
			toBeReturned.Append(speed_i);
			toBeReturned.Append(", " + updatePeriod_i);
			return toBeReturned.ToString();
		}
	}
}
