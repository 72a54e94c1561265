using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// This class defines a bookmark, its url name and its number of headlines
	/// </summary>
	public class Bookmark
	{
		/// <summary>
		/// Used by the parameterless and the name/url constructors; 10 headlines per feed unless
		/// the bookmark says otherwise.
		/// </summary>
		private static int CONST_DEFAULT_NO_OF_HEADLINES = 10;

		private string url_i;			// url for the RSS feed
		private int noOfHeadlines_i;	// number of headlines to be displayed for this bookmark/feed
		private string name_i;			// Name of the Bookmark/feed
		private bool display_i;			// Whether or not this feed should be displayed

		/// <summary>
		/// DEFAULT CONSTRUCTOR
		/// </summary>
		public Bookmark()
		{
			// XmlSerializer calls this constructor and then overwrites these values with whatever
			// elements the file holds, so a missing element keeps these defaults.
			url_i = "Empty";
			name_i = "Empty";
			noOfHeadlines_i = CONST_DEFAULT_NO_OF_HEADLINES;
			Display = true;
		}

		/// <summary>
		/// CONSTRUCTOR for given user data
		/// </summary>
		/// <param name="name_p"></param>
		/// <param name="url_p"></param>
		/// <param name="noOfHeadlines_p"></param>
		public Bookmark(string name_p, string url_p, int noOfHeadlines_p)
		{
			url_i = url_p;
			name_i = name_p;
			noOfHeadlines_i = noOfHeadlines_p;
			Display = true;
		}

		/// <summary>
		/// CONSTRUCTOR - using default no of headlines
		/// </summary>
		/// <param name="name_p"></param>
		/// <param name="url_p"></param>
		public Bookmark(string name_p, string url_p)
		{
			url_i = url_p;
			name_i = name_p;
			noOfHeadlines_i = CONST_DEFAULT_NO_OF_HEADLINES;
			Display = true;
		}

		/// <summary>
		/// NAME
		/// </summary>
		[XmlElement("Name")]
		public string Name
		{
			get{return name_i;}
			set{name_i = value;}
		}

		/// <summary>
		/// URL
		/// </summary>
		[XmlElement("Url")]
		public string Url
		{
			get{return url_i;}
			set{url_i = value;}
		}

		/// <summary>
		/// NO OF HEADLINES
		/// </summary>
		[XmlElement("NoOfHeadlines")]
		public int NoOfHeadlines
		{
			get{return noOfHeadlines_i;}
			set{noOfHeadlines_i = value;}
		}

		/// <summary>
		/// DISPLAY
		/// </summary>
		[XmlElement("Display")]
		public bool Display
		{
			get{return display_i;}
			set{display_i = value;}
		}

		/// <summary>
		/// DUPLICATE object
		/// </summary>
		/// <returns></returns>
		public Bookmark Duplicate()
		{
			// Goes through the default constructor first, so every field is copied explicitly
			// afterwards; a new field must be added here too or it keeps its default.
			Bookmark newBookmark = new Bookmark();

			newBookmark.display_i = this.display_i;
			newBookmark.name_i = this.name_i;
			newBookmark.NoOfHeadlines = this.noOfHeadlines_i;
			newBookmark.Url = this.url_i;

			return newBookmark;
		}

		/// <summary>
		/// DISPLAY
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Bookmark: ");
			toBeReturned.Append(name_i);
			toBeReturned.Append(", " + url_i);
			toBeReturned.Append(", " + noOfHeadlines_i);
			return toBeReturned.ToString();
		}
	}
}
