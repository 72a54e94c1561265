using System;
using System.Diagnostics;
using System.IO;

namespace GalbeFen.Useful
{
	/// <summary>
	/// Logging instrument.
	/// </summary>
	public class Logger
	{
		#region CONSTRUCTOR

		#endregion

		#region FIELDS

		/// <summary>
		/// Logging output listener.
		/// </summary>
		static private TextWriterTraceListener traceListener_i;

		/// <summary>
		/// Log file.
		/// </summary>
		static private FileStream file_i;

		/// <summary>
		/// Logging to be on/off;
		/// </summary>
		static private bool isOn_i;

		#endregion

		#region INTERFACE

		/// <summary>
		/// Open a logger at the specified file.
		/// </summary>
		/// <param name="file_p">File path to log to.</param>
		static public void Open(string file_p, bool isOn_p)
		{
			// Create/open the log file
			try
			{
				// Creates file or opens existing one at the end.
				file_i = File.Open(file_p, FileMode.Append);
				// Create a new text writer using the output stream, and add it to the trace listeners
				traceListener_i = new TextWriterTraceListener(file_i);
				// Registers with the global Trace listeners, so any other Trace output in the
				// process also lands in this file.
				Trace.Listeners.Add(traceListener_i);
			}
			catch
			{
				throw new Exception("Error creating/accessing log file");
			}

			// Flushes after every write so entries reach the file even if the program ends without
			// Close.
			Trace.AutoFlush = true;

			Logger.isOn_i = isOn_p;
		}

		static public void Close()
		{
			// Requires a prior Open; otherwise the fields are null and Dispose throws.
			Trace.Listeners.Remove(traceListener_i);
			traceListener_i.Dispose();
			file_i.Close();
		}

		static public void Log(string message_p)
		{
			if (isOn_i == true)
			{
				Trace.WriteLine(DateTime.Now.ToString() + " [" + WhoCalledMe() + "] " + message_p);
			}
		}

		static public void SetLogOnOrOff(bool value_p)
		{
			isOn_i = value_p;
		}

		#endregion

		#region PRIVATE

		/// <summary>
		/// Frame 0 is this method and frame 1 is Log, so frame 2 is whoever called Log. Calling
		/// this from anywhere else, or inlining Log, shifts the index and names the wrong method.
		/// </summary>
		static private string WhoCalledMe()
		{
		    // get call stack
		    StackTrace stackTrace = new StackTrace();

		    // get calling method name
		    StackFrame frame = stackTrace.GetFrame(2);
		    System.Reflection.MethodBase methodInfo = frame.GetMethod ();
		    return methodInfo.ReflectedType + "." + methodInfo.Name;
		}

		#endregion
	}
}
