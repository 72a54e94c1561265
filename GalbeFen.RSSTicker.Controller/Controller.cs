using System;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using GalbeFen.RSSTicker.Objects;

namespace GalbeFen.RSSTicker.Controller
{
	/// <summary>
	/// Owns the feed refresh timer and hands out scrolling headline labels one at a time.
	/// </summary>
	public class Controller
	{
		#region instance variables

		private System.Timers.Timer			feedsTimer_i;
		private Bookmarks					bookmarks_i;
		private Settings					settings_i;
		private Panel						panelToUpdate_i;
		private ArrayList					displayedLabels_i;
		private int							currentLabelPos_i;
		private ArrayList					currentSetOfLabels_i;
		private Feeds						nextFeeds_i;
		private int							currentScrollSpeed_i;
		// held while the feeds are compared, swapped and cleared, or read into labels
		private object						feedsLock_i = new object();
		
		//registered to be called when bookmarks are updated and feed ticker 
		//need starting again
		private RestartTickThreadDelegate	restartTickThreadDelegate_i;
		
		#endregion instance variables

		#region constructors

		public Controller(Panel panelToUpdate_p, RestartTickThreadDelegate restartTickThreadDelegate_p )
		{
			displayedLabels_i					= new ArrayList();
			panelToUpdate_i						= panelToUpdate_p;
			currentLabelPos_i					= 0;
			restartTickThreadDelegate_i			= restartTickThreadDelegate_p;
			
			//get the bookmarks - what links/feeds to show
			bookmarks_i							= LoadBookmarks();

			//get the settings - how it will look/work
			settings_i							= LoadSettings();
			currentScrollSpeed_i				= GetScrollSpeedFromSetting(settings_i.Speed);
			
			//fetch all the feeds
			nextFeeds_i = new Feeds(bookmarks_i);
			nextFeeds_i.UpdateFeeds();
			
			//get the set of labels to display
			currentSetOfLabels_i				= GetNewSetOfLabels();
			
			//start the timer that updates the feeds
			feedsTimer_i						= new System.Timers.Timer();
			// UpdatePeriod is in seconds and Interval is in milliseconds, so a period of 60 gives
			// 60000.
			feedsTimer_i.Interval				= settings_i.UpdatePeriod * 1000;
			feedsTimer_i.Start();
			// The handler is attached after Start, so an elapse that fires before this line is not
			// handled.
			feedsTimer_i.Elapsed				+= new System.Timers.ElapsedEventHandler(feedsTimer_Elapsed);
		}
		#endregion constructors
		
		#region properties

		public int CurrentScrollSpeed
		{
			get { return currentScrollSpeed_i; }
			set { currentScrollSpeed_i = value;}
		}

		public Settings Settings
		{
			get { return settings_i; }
		}

		public Bookmarks Bookmarks
		{
			get { return bookmarks_i; }
			set { bookmarks_i = value;}
		}
		#endregion properties

		#region public methods
		
		/// <summary>
		/// Loads the bookmarks from the file. If the file is not there, create it and save it;
		/// a file that is there but can't be read is left as it is
		/// </summary>
		public Bookmarks LoadBookmarks()
		{
			try
			{
				return Bookmarks.Load("Bookmarks.xml");
			}
			catch
			{
				Bookmarks bookmarks = new Bookmarks();
				if (!File.Exists("Bookmarks.xml")) bookmarks.Save("Bookmarks.xml");
				return bookmarks;
			}
			
		}

		/// <summary>
		/// Loads the bookmarks from the file. If the file is not there, create it and save it;
		/// a file that is there but can't be read is left as it is
		/// </summary>
		public Bookmarks LoadBookmarkIni()
		{
			try
			{
				return Bookmarks.Load("Bookmarkini.xml");
			}
			catch
			{
				Bookmarks bookmarks = new Bookmarks();
				if (!File.Exists("Bookmarkini.xml")) bookmarks.Save("Bookmarkini.xml");
				return bookmarks;
			}
			
		}

		/// <summary>
		/// Loads the settings from file. If there is no file, save the default settings; a file
		/// that is there but can't be read is left as it is
		/// </summary>
		public Settings LoadSettings()
		{
			try
			{
				return Settings.Load("Settings.xml");
			}
			catch
			{
				Settings settings = new Settings();
				if (!File.Exists("Settings.xml")) settings.Save("Settings.xml");
				return settings;
			}
		}

		/// <summary>
		/// Create a set of labels, positioned directly after each so that we can scroll
		/// them like a conveyor belt
		/// </summary>
		public ArrayList GetNewSetOfLabels()
		{
			ArrayList setOfLabels;
			lock (feedsLock_i)
			{
				setOfLabels = nextFeeds_i.GetLabels();
			}
			
			foreach( LinkLabel ll in setOfLabels )
			{
				// Every label starts just past the panel's right edge at the same point, and each
				// one is then scrolled in on its own turn.
				ll.Location = new Point( panelToUpdate_i.Width, 1 );
				
				//has al the labels use the same region as the panel to display in
				//so that they are not dispalayed outside of it
				ll.Region = panelToUpdate_i.Region;
			}

			return setOfLabels;
		}

		/// <summary>
		/// Returns the LinkLabel to put on the tick
		/// </summary>
		public LinkLabel GetNextLabel()
		{
			// Assumes the current set is non-empty and the position is in range.
			return (LinkLabel) currentSetOfLabels_i[currentLabelPos_i];
		}

		/// <summary>
		/// moved along to the next headline. Recreates the list if needed
		/// </summary>
		public void MoveToNextHeadlinePosition()
		{
			// Reaching the last index wraps to 0 and fetches fresh labels from the latest feeds;
			// so does an empty set, whose Count - 1 is -1.
			if(currentLabelPos_i >= currentSetOfLabels_i.Count - 1)
			{
				currentLabelPos_i = 0;
				currentSetOfLabels_i = GetNewSetOfLabels();
			}
			else
			{
				currentLabelPos_i++;
			}
		}

		/// <summary>
		/// This will inverse the sliders setting. 
		/// If slider setting is 0, inteval will be 100+15
		/// If slider setting is 100, inteval will be 0+15
		/// </summary>
		public int GetScrollSpeedFromSetting(int scrollSpeedSetting_p)
		{
			// Inverts the 0-100 slider so a higher setting gives a smaller value: setting 0 gives
			// 115, setting 100 gives 15, setting 40 gives 75. The result never drops below 15 for
			// settings up to 100.
			return 100 - scrollSpeedSetting_p + 15;
		}

		public void UpdateFeedsTimer()
		{
			feedsTimer_i.Stop();
			feedsTimer_i.Interval = settings_i.UpdatePeriod * 1000;
			feedsTimer_i.Start();
		}

		public void ForceFeedsUpdate()
		{
			Feeds feeds = new Feeds(bookmarks_i);
			feeds.UpdateFeeds();
			// Compare runs against the previous feeds before they are cleared, so the old list
			// must still be intact at this point.
			lock (feedsLock_i)
			{
				feeds.Compare(nextFeeds_i);
			
				nextFeeds_i.FeedList.Clear();
				nextFeeds_i = feeds;
			}
			
			//means we cleared the ticker and it needs to be restarted
			if(currentSetOfLabels_i.Count == 0)
			{
				currentSetOfLabels_i = GetNewSetOfLabels();
				restartTickThreadDelegate_i.Invoke();
			}
		}

		#endregion public methods

		#region called by delegates

		public void feedsTimer_Elapsed(Object source, ElapsedEventArgs args)
		{
			// This runs on a timer thread, not the UI thread, and only swaps the feeds, under the
			// lock that the labels are built under. The labels are rebuilt later, when the headline
			// position wraps.
			Feeds newFeeds = new Feeds(bookmarks_i);
			newFeeds.UpdateFeeds();
			lock (feedsLock_i)
			{
				newFeeds.Compare(nextFeeds_i);
			
				nextFeeds_i.FeedList.Clear();
				nextFeeds_i = newFeeds;
			}
		}

		#endregion called by delegates
	}
	
	public delegate void RestartTickThreadDelegate();

}
