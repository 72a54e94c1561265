using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using GalbeFen.Useful;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// This class simply serves to contain a list of URLS
	/// </summary>
	public class Feeds
	{
		private Bookmarks bookmarks_i;
		private ArrayList feeds_i;

		/// <summary>
		/// CONSTRUCTOR
		/// </summary>
		/// <param name="bookmarks_p"></param>
		public Feeds(Bookmarks bookmarks_p)
		{
			bookmarks_i = bookmarks_p;
			feeds_i = new ArrayList();
		}

		/// <summary>
		/// FEED LIST
		/// </summary>
		public ArrayList FeedList
		{
			get{return feeds_i;}
			set{feeds_i = value;}
		}

		/// <summary>
		/// Update all feeds based on bookmarks
		/// </summary>
		public void UpdateFeeds()
		{	// Go through each bookmark
			// Items is a copy, so bookmarks changed during the loop are not seen.
			foreach (Bookmark bookmark_l in bookmarks_i.Items)
			{
				if (bookmark_l.Display == true)
				{	// Create a feed
					Feed newFeed = new Feed(bookmark_l);
					// Update the feed (Callthe UpdateFeed method
					bool feedUpdated = newFeed.UpdateFeed();
					// If the feed is updated add it to feed arraylist
					if (feedUpdated == true)
					{
						// Appends without clearing, so calling UpdateFeeds twice on one object
						// duplicates feeds; failed feeds are left out entirely.
						feeds_i.Add(newFeed);
					}
				}
			}
		}

		/// <summary>
		/// This method simply compares all the old feeds and all the new feeds for
		/// each bookmark and marks only the headlines which are new
		/// </summary>
		/// <param name="oldFeeds_p"></param>
		public void Compare(Feeds oldFeeds_p)
		{	// Go through each feed obtained from the new updateFeed
			foreach (Feed feed_l in feeds_i)
			{	// Go through each headline
				foreach (Headline newHeadline_l in feed_l.Headlines)
				{	// Get a newHeadline and check whether it is new or not
					bool isOld = false;
					foreach (Feed feed_k in oldFeeds_p.feeds_i)
					{
						foreach (Headline oldHeadline_k in feed_k.Headlines)
						{
							// Matches on title and description across all old feeds, not only the
							// feed with the same bookmark, and ignores the link.
							if (newHeadline_l.Title == oldHeadline_k.Title &&
								newHeadline_l.Description  == oldHeadline_k.Description)
							{	// This is not a new headline
								isOld = true;
								break;
							}
						}
						if (isOld) break;
					}
					if (isOld)	newHeadline_l.IsNew = false;
					else newHeadline_l.IsNew = true;
				}
			}
		}

		/// <summary>
		/// DISPLAY
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Feeds: ");
			foreach (Feed feed_l in feeds_i)
			{
				toBeReturned.Append("\n" + feed_l.ToString());
			}
			return toBeReturned.ToString();
		}

		/// <summary>
		/// This method provides an arraylist of labels to display directly into the form.
		/// New headlines are shown in a different colour
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLabels()
		{
			ArrayList labels = new ArrayList();
			foreach (Feed feed_l in feeds_i)
			{	// First the name of the feed
				LinkLabel feedName = new LinkLabel();
				// Feed name labels get no link data, so clicking one passes a null link to the
				// handler, which then returns without opening anything.
				feedName.Text = " --- " + feed_l.Name + " --- ";
				feedName.LinkColor = Color.White;
				feedName.ActiveLinkColor = Color.White;
				feedName.Size = new Size(50, 19);
				feedName.Font = new Font("Verdana", 9, FontStyle.Bold);
				feedName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
				feedName.AutoSize = true;
				// Makes the whole heading text a link so it shows in the link colour; it carries
				// no target.
				feedName.LinkArea = new LinkArea(0, feedName.Text.Length); 
				labels.Add(feedName);
				// Now the headlines
				foreach (Headline headline_k in feed_l.Headlines)
				{
					LinkLabel label = new LinkLabel();
					label.Text = headline_k.Title;
					if (headline_k.IsNew) label.LinkColor = Color.PaleGoldenrod;
					else label.LinkColor = Color.White;
					label.ActiveLinkColor = Color.Wheat;
					// The headline's link travels as LinkData and is checked again in
					// LabelLinkClick before it is opened.
					label.Links.Add(0, label.Text.Length, headline_k.Link);
					// The handler is static, so no reference to this Feeds object is kept by the
					// labels.
					label.LinkClicked += new LinkLabelLinkClickedEventHandler(LabelLinkClick.LinkLabelClick);
					label.Size = new Size(50, 19);
					label.Font = new Font("Verdana", 9, FontStyle.Bold);
					label.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
					label.AutoSize = true;
					labels.Add(label);
				}
			}
			return labels;
		}
	}
}
