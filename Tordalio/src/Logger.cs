/*
 * Routes trace messages from six named TraceSource channels into one shared log file per process
 * and day. Each Trace* method takes _traceLock, calls InitTraceObjects to open a new file when the
 * date has changed, assigns a message id if none was given, and writes through its channel. The
 * level setters and UpdateTraceLevel change only each source's switch level. SaveTraceSettings
 * persists the application settings under the same lock. All state is static and shared across
 * threads, and _traceLock serialises file rotation, id counting and writes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tordalio
{
	public class Logger
	{
	#region Private Fields

		/// <summary>
		/// Each source starts at Error level, so only Error and Critical events pass until
		/// UpdateTraceLevel or a setter changes it.
		/// </summary>
		private static TraceSource _traceUI = new TraceSource("UI", SourceLevels.Error);
		private static TraceSource _traceWeb = new TraceSource("Web", SourceLevels.Error);
		private static TraceSource _traceCalc = new TraceSource("Calc", SourceLevels.Error);
		private static TraceSource _traceSQL = new TraceSource("SQL", SourceLevels.Error);
		private static TraceSource _traceTordalio = new TraceSource("Tordalio", SourceLevels.Error);
		private static TraceSource _traceOther = new TraceSource("Other", SourceLevels.Error);
		/// <summary>
		/// Starts as the default DateTime, whose date differs from today's, so the first trace call
		/// opens a log file.
		/// </summary>
		private static DateTime _traceStart = new DateTime();
		/// <summary>
		/// One counter supplies automatic message ids for all six channels.
		/// </summary>
		private static int _traceCounter = 0;
		private static Object _traceLock = new Object();

	#endregion

	#region Private Properties

		/// <summary>
		/// Builds a name of the form TordalioSoftware_[pid]_yyyy-MM-dd.log in the configured log
		/// directory, creating the directory first. Because the process id is part of the name,
		/// processes running at the same time write separate files.
		/// </summary>
		private static String TraceFileName
		{
			get
			{
				string dirname = GlobalOptions.LogFileDirectory;
				Directory.CreateDirectory(dirname);		//// create folder if not yet there
				DateTime now = DateTime.Now;
				int myID = Process.GetCurrentProcess().Id;
				return Path.Combine(dirname, "TordalioSoftware_[" + myID + "]_" + now.Year.ToString("####") + "-" + now.Month.ToString("00") + "-" + now.Day.ToString("00") + ".log");
			}
		}

	#endregion

	#region Private Methods

		/// <summary>
		/// Matching ignores case, and unrecognised text falls back to Warning; a null setting
		/// throws at ToLower.
		/// </summary>
		private static SourceLevels GetSourceLevel(string setting)
		{
			switch (setting.ToLower())
			{
				case "off":
					return SourceLevels.Off;
				case "critical":
					return SourceLevels.Critical;
				case "error":
					return SourceLevels.Error;
				case "warning":
					return SourceLevels.Warning;
				case "information":
					return SourceLevels.Information;
				case "verbose":
					return SourceLevels.Verbose;
				default:
					return SourceLevels.Warning;
			}
		}

		/// <summary>
		/// _traceStart moves to now before the writer is created. If creating the file throws, the
		/// exception is swallowed, the old listeners stay attached and no new file is tried until
		/// the date changes again.
		/// </summary>
		private static void InitTraceObjects()
		{
			// This function is called with a lock.
			try
			{
				DateTime now = DateTime.Now;
				if (now.Day != _traceStart.Day || now.Month != _traceStart.Month || now.Year != _traceStart.Year)
				{
					_traceStart = now;

					TextWriterTraceListener myWriter = new TextWriterTraceListener(TraceFileName);
					myWriter.TraceOutputOptions = TraceOptions.ThreadId | TraceOptions.DateTime;

					// The previous file is closed through _traceOther's first listener, which
					// holds the writer every source shares. The nested lock on the same thread is
					// allowed by Monitor.
					CloseTraceFile();

					_traceUI.Listeners.Clear();
					_traceUI.Listeners.Add(myWriter);

					_traceWeb.Listeners.Clear();
					_traceWeb.Listeners.Add(myWriter);

					_traceCalc.Listeners.Clear();
					_traceCalc.Listeners.Add(myWriter);

					_traceSQL.Listeners.Clear();
					_traceSQL.Listeners.Add(myWriter);

					_traceTordalio.Listeners.Clear();
					_traceTordalio.Listeners.Add(myWriter);

					_traceOther.Listeners.Clear();
					_traceOther.Listeners.Add(myWriter);
				}
			}
			catch (Exception)
			{
				// Do nothing.
			}
		}
	#endregion

	#region Public Methods

		/// <summary>
		/// Reads level names from the application settings; the Set*TraceLevel methods change only
		/// the in-memory switches, so calling this restores the stored levels.
		/// </summary>
		public static void UpdateTraceLevel()
		{
			lock (_traceLock)
			{
				_traceUI.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceUI);
				_traceWeb.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceWeb);
				_traceCalc.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceCalc);
				_traceSQL.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceSQL);
				_traceTordalio.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceTordalio);
				_traceOther.Switch.Level = GetSourceLevel(Properties.Settings.Default.TraceOther);
			}
		}

		public static void SaveTraceSettings()
		{
			lock (_traceLock)
			{
				Properties.Settings.Default.Save();
			}
		}


		public static void SetUITraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceUI.Switch.Level = level;
			}
		}

		public static void SetWebTraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceWeb.Switch.Level = level;
			}
		}

		public static void SetCalcTraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceCalc.Switch.Level = level;
			}
		}

		public static void SetSQLTraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceSQL.Switch.Level = level;
			}
		}

		public static void SetTordalioTraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceTordalio.Switch.Level = level;
			}
		}

		public static void SetOtherTraceLevel(SourceLevels level)
		{
			lock (_traceLock)
			{
				_traceOther.Switch.Level = level;
			}
		}

		// Close the file.
		public static void CloseTraceFile()
		{
			// Because InitTraceObjects puts the same writer into every source, closing it here
			// closes the file for all six channels.
			lock (_traceLock)
			{
				_traceOther.Listeners[0].Close();
			}
		}

		// Trace message.
		public static int TraceUI(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				// A caller-supplied id is kept, so related messages can share one id. Otherwise
				// the counter is advanced, and the loop skips 0 if the counter wraps in the
				// default unchecked context, so the returned id is never 0. Example: counter 7 and
				// id 0 gives id 8.
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceUI.TraceEvent(type, id, msg);
				return id;
			}
		}

		public static int TraceWeb(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceWeb.TraceEvent(type, id, msg);
				return id;
			}
		}

		// Trace message.
		public static int TraceCalc(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceCalc.TraceEvent(type, id, msg);
				return id;
			}
		}

		// Trace message.
		public static int TraceSQL(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceSQL.TraceEvent(type, id, msg);
				return id;
			}
		}

		// Trace message.
		public static int TraceTordalio(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceTordalio.TraceEvent(type, id, msg);
				return id;
			}
		}
	
		// Trace message.
		public static int TraceOther(string msg, TraceEventType type = TraceEventType.Information, int id = 0)
		{
			lock (_traceLock)
			{
				InitTraceObjects();
				while (id == 0)
				{
					id = ++_traceCounter;
				}
				_traceOther.TraceEvent(type, id, msg);
				return id;
			}
		}
	#endregion
	}
}
