using System;
using System.Text;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// The actual interesting RSS feed items
	/// </summary>
	public class Headline
	{
		private string title_i;			// Title of the feed item
		private string link_i;			// Web url for the item
		private string description_i;	// Description
		private string pubDate_i;		// Date	
		private bool isNew_i;			// Flag to indicate whether the item is old (indicated by)
										// color code or new, by mediator

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		/// <param name="title_p"></param>
		/// <param name="link_p"></param>
		/// <param name="description_p"></param>
		/// <param name="pubDate_p"></param>
		public Headline(string title_p, string link_p, string description_p, string pubDate_p)
		{
			title_i = title_p;
			link_i = link_p;
			description_i = description_p;
			pubDate_i = pubDate_p;
			// Starts as not new; only Feeds.Compare sets it.
			isNew_i = false;
		}

		/// <summary>
		/// TITLE
		/// </summary>
		public string Title
		{get{return title_i;}}
	
		/// <summary>
		/// LINK
		/// </summary>
		public string Link
		{get{return link_i;}}
	
		/// <summary>
		/// DESCRIPTION
		/// </summary>
		public string Description
		{get{return description_i;}}

		/// <summary>
		/// PUB DATE
		/// </summary>
		public string PubDate
		{get{return pubDate_i;}}

		/// <summary>
		/// IS NEW
		/// </summary>
		public bool IsNew
		{get{return isNew_i;}set{isNew_i = value;}}

		/// <summary>
		/// Compre this headline to another headline
		/// </summary>
		/// <param name="otherHeadline_p"></param>
		/// <returns></returns>
		public bool Compare(Headline otherHeadline_p)
		{
			// Equality here is by link only, whereas Feeds.Compare matches on title and
			// description instead.
			if (this.link_i == otherHeadline_p.Link)
			{
				return true;
			}
			return false;
		}		

		/// <summary>
		/// DISPLAY
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Headline: ");
			toBeReturned.Append(title_i);
			toBeReturned.Append(", " + link_i);
			toBeReturned.Append(", " + description_i);
			toBeReturned.Append(", " + pubDate_i);
			toBeReturned.Append(", " + Convert.ToString(isNew_i));
			return toBeReturned.ToString();
		}
	}
}
