using System;
using System.Text;
using System.Xml;
using System.Collections;
using GalbeFen.Useful;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// This class just acts as a data container
	/// </summary>
	public class Feed
	{
		private string url_i;		// This is the url of the data source
		private int noOfHeadlines_i; // The no of headlines to search from the data source (This is assigned by the bookmark.noOfHeadlines)
		private string name_i;		// This is the name of the feed
		private ArrayList headlines_i;	// This stores all the feed items which will be displayed on-screen  

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		/// <param name="bookmark_p"></param>
		public Feed(Bookmark bookmark_p)
		{
			url_i = bookmark_p.Url;
			noOfHeadlines_i = bookmark_p.NoOfHeadlines;
			name_i = bookmark_p.Name;
			headlines_i = new ArrayList();
		}

		/// <summary>
		/// NAME
		/// </summary>
		public string Name
		{get{return name_i;}}

		/// <summary>
		/// URL
		/// </summary>
		public string Url
		{get{return url_i;}}

		/// <summary>
		/// NO OF HEADLINES
		/// </summary>
		public int NoOfHeadlines
		{get{return noOfHeadlines_i;}}

		/// <summary>
		/// HEADLINES
		/// </summary>
		public ArrayList Headlines
		{get{return headlines_i;}}

		/// <summary>
		/// Updates the feed
		/// </summary>
		/// <returns></returns>
		public bool UpdateFeed()
		{	// Assume that everything will go fine
			// Returns false on any failure, but headlines already added before the error stay in
			// the list.
			bool updated = true;

			// Clear previous items
			headlines_i.Clear();

			try
			{	// This object should provide us data from the URL
				XmlDocument xmldoc;
				XmlElement xmlelement;
				XmlNodeList xmlnodelist;

				// Create the object to be parsed
				xmldoc = new XmlDocument();
				// Load it with the URL, without processing any DTD
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// Feeds commonly declare a DTD; ignoring it lets them load instead of throwing,
				// and no external DTD is fetched.
				readerSettings.DtdProcessing = DtdProcessing.Ignore;
				// url_i may be a web address or a local path; XmlReader.Create resolves both.
				using (XmlReader reader = XmlReader.Create(url_i, readerSettings))
				{
					xmldoc.Load(reader);
				}
				// Get the parent element
				xmlelement = xmldoc.DocumentElement;
				// Get the list of items
				xmlnodelist = xmlelement.GetElementsByTagName("item");

				// Parse the items
				// We do this for the noOfHeadlines requirement
				for (int i = 0; ((i < xmlnodelist.Count) && (i < noOfHeadlines_i));i++)
				{	// Get one item at a time (Each item is a website feed)
					XmlNode xmlnode = xmlnodelist[i];
					// The elements we want to extract
					string title = string.Empty;
					string link = string.Empty;
					string description = string.Empty;
					string pubDate = string.Empty;

					// Run down the list of child items and get the info we want
					foreach (XmlNode node in xmlnode.ChildNodes)
					{
						// Names compare case-sensitively and without namespace prefixes; a missing
						// child leaves that field as an empty string.
						switch (node.Name)
						{
							case "title":
							{	// This is hat we're really looking for
								title = node.InnerText;
								break;
							}
							case "link":
							{	// Useful info
								link = node.InnerText;
								break;
							}
							case "description":
							{	// This can we bit ugly - more HTML
								description = node.InnerText;
								break;
							}
							case "pubDate":
							{	// This is unusual, but you never know
								pubDate = node.InnerText;
								break;
							}
							default:
							{	// Nada
								break;
							}
						}
					}
					// Add it to the list of retrieved headlines
					Headline newHeadline = new Headline(title, link, description, pubDate);
					headlines_i.Add(newHeadline);
				}	
			}
			catch 
			{	// Some error has occured
				updated = false;
			}
			return updated;
		}

		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Feed: ");
			toBeReturned.Append(name_i);
			toBeReturned.Append(", " + url_i);
			toBeReturned.Append(", " + noOfHeadlines_i);
			foreach (Headline headline_l in headlines_i)
			{
				toBeReturned.Append("\n" + headline_l.ToString());
			}
			return toBeReturned.ToString();
		}
	}
}
