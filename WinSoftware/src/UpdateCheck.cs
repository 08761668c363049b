/*
 * Runs a product update check on a background thread and, when asked, downloads the announced
 * setup program on a second thread. StartUpdateCheck launches CheckForUpdates, which builds a
 * query describing the product, the user and the OS, Base64-encodes it and sends it as a GET
 * request. ReadResponse then parses the reply's bracketed sections into fields, and
 * UpdateCheckComplete is raised. The public getters read those fields under a shared mutex.
 * DownloadUpdate should follow a result that names a source URL; it streams that URL into a temp
 * file while raising DownloadUpdateSize, and sets DownloadComplete when it ends, whether it
 * succeeded or failed.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace WinSoftware
{
    public class UpdateCheck
    {
        const string UpdateURL = "https://update.vendor.example/websoftware/updatecheck.ashx";

        /// <summary>
        /// Taken by every locking getter and by the start and cancel methods, so a caller sees
        /// whole values from the field set the background thread fills.
        /// </summary>
        Mutex     sync = new Mutex();
        /// <summary>
        /// Holds the STATUS value from the reply; "FAIL" is also written locally when the request
        /// throws, and an empty string means no result yet.
        /// </summary>
        string    status = "";
        string    versionText = "";
        /// <summary>
        /// Four numeric parts of the announced version; ReadResponse zeroes them before parsing, so
        /// missing parts read as 0.
        /// </summary>
        int[]     version = new int[4];
        string    sourceURL = "";
        string    whatsNew = "";
        DateTime  intoTime = new DateTime();
        string    infoText = "";
        /// <summary>
        /// Kept in a field only so CancelUpdateCheck can abort it from another thread; cleared when
        /// the check finishes.
        /// </summary>
        HttpWebRequest request;
        Thread updateCheckThread;
        Thread updateThread;
        HttpWebRequest setupRequest;
        string setupFile = "";
        /// <summary>
        /// Running count of bytes received so far, read by DownloadUpdateSize handlers through
        /// DownloadSize.
        /// </summary>
        int downloadSize;

        public string Status
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return status;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// The comparison ignores case, so "update", "Update" and "UPDATE" all count.
        /// </summary>
        public bool UpdateAvailable
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return status.ToUpper() == "UPDATE";
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public bool UpdateFailed
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return status.ToUpper() == "FAIL";
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public bool UpToDate
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return status.ToUpper() == "OK";
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public string VersionText
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return versionText;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Returns the field's array instance itself, which the next ReadResponse overwrites in
        /// place rather than replacing.
        /// </summary>
        public int[] Version
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return version;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public string SourceURL
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return sourceURL;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public string WhatsNew
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return whatsNew;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public DateTime IntoTime
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return intoTime;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        public string InfoText
        {
            get
            {
                try
                {
                    sync.WaitOne();
                    return infoText;
                }
                finally
                {
                    sync.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Raised on the worker thread with null event args; a Windows Forms handler must marshal
        /// to the UI thread before touching controls.
        /// </summary>
        public event EventHandler UpdateCheckComplete;

        // fires when the number of bytes of the download setup changes
        public event EventHandler DownloadUpdateSize;

        /// <summary>
        /// Starts a check only when none is running; CheckForUpdates clears updateCheckThread when
        /// it ends, so a later call can start another check.
        /// </summary>
        public void StartUpdateCheck()
        {
            sync.WaitOne();
            try
            {
                if (updateCheckThread == null)
                {
                    updateCheckThread = new Thread(CheckForUpdates);
                    updateCheckThread.Start();
                }
            }
            catch (Exception ex)
            {
            }
            sync.ReleaseMutex();
        }

        /// <summary>
        /// Aborting the request makes GetResponse throw in the worker, which then records "FAIL"
        /// and still raises UpdateCheckComplete.
        /// </summary>
        public void CancelUpdateCheck()
        {
            sync.WaitOne();
            try
            {
                if (request != null)
                {
                    request.Abort();
                }

                if (updateCheckThread != null)
                {
                    // Waits up to one second for the worker before forcing it down.
                    if (!updateCheckThread.Join(1000))
                    {
                        // if the thread does not exit after a little while, then we just kill it off.
                        updateCheckThread.Abort();
                        updateCheckThread = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            sync.ReleaseMutex();
        }

        /// <summary>
        /// Body of the update-check thread: it builds the query, sends the request and parses the
        /// reply, and any exception along the way leaves status as "FAIL".
        /// </summary>
        private void CheckForUpdates()
        {
            status = "";
            try
            {
                String queryStr = "prod=winsw";
                // The null-conditional operator makes a missing project version send an empty
                // "ver=" value instead of throwing.
                queryStr += "&ver=" + Tordalio.GlobalOptions.ProjectVersion?.ToString();
                queryStr += "&key=" + Program.MyUser.UserID.ToString();
                queryStr += "&cntr=" + Program.MyUser.Options.CountryCode.ToString();
                queryStr += "&lang=" + Program.MyUser.Options.Lang.ToString();
                queryStr += "&unit=" + Program.MyUser.Options.UnitSystem.ToString();
                String majorVerStr = System.Environment.OSVersion.Version.Major.ToString();
                String minorVerStr = System.Environment.OSVersion.Version.Minor.ToString();
                String buildVerStr = System.Environment.OSVersion.Version.Build.ToString();
                String revisionVerStr = System.Environment.OSVersion.Version.Revision.ToString();
                
                string majorMajorVer = "?";
                string majorMinorVer = "?";
                string majorBuildVer = "?";
                string releaseId = "0";
                
                // Registry values are preferred for the OS version; a missing key or a read error
                // leaves the "?" placeholders, which select the fallback below.
                try
                {
                    using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false))
                    {
                        if (key != null)
                        {
                            object val;
                            
                            val = key.GetValue("CurrentMajorVersionNumber");
                            majorMajorVer = val != null ? val.ToString() : "?";
                            
                            val = key.GetValue("CurrentMinorVersionNumber");
                            majorMinorVer = val != null ? val.ToString() : "?";
                            
                            val = key.GetValue("CurrentBuildNumber");
                            majorBuildVer = val != null ? val.ToString() : "?";
                            
                            val = key.GetValue("ReleaseId");
                            releaseId = val != null ? val.ToString() : "0";
                            
                            key.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                
                // Both major and minor must come from the registry. For example, major 10, minor
                // 0, build "1234" and no ReleaseId give "10.0.1234.0", while a missing build gives
                // "10.0.?.0".
                if (majorMajorVer != "?" && majorMinorVer != "?")
                {
                    queryStr += "&osver=" + majorMajorVer + "." + majorMinorVer + "." + majorBuildVer + "." + releaseId;
                }
                else
                {
                    // Fallback uses Environment.OSVersion with all four of its numeric parts.
                    queryStr += "&osver=" + majorVerStr + "." + minorVerStr + "." + buildVerStr + "." + revisionVerStr;
                }
                
                queryStr += "&osbit=" + (System.Environment.Is64BitOperatingSystem ? "64" : "32");
                queryStr += "&oscult=" + System.Threading.Thread.CurrentThread.CurrentCulture.ToString();
                
                // The whole query, keys included, is sent as one Base64 string after "?", not as
                // separate URL parameters.
                queryStr = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(queryStr));

                request = (HttpWebRequest)WebRequest.Create(UpdateURL+"?"+queryStr);
                WebResponse response = request.GetResponse();

                // Only a request that produced a response is parsed; otherwise status stays empty
                // and the complete event still fires.
                if (request.HaveResponse)
                {
                    ReadResponse(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {
                status = "FAIL";
            }

            // Raised after both success and failure, so handlers must test UpToDate,
            // UpdateAvailable or UpdateFailed to learn the outcome.
            if (UpdateCheckComplete != null)
            {
                UpdateCheckComplete(this, null);
            }

            // Clearing updateCheckThread here is what lets StartUpdateCheck run another check
            // later.
            request = null;
            updateCheckThread = null;
        }

        /// <summary>
        /// Parser states: Start looks for a section header, the named states consume that section's
        /// lines, and Unknown skips an unrecognised section until a closing tag.
        /// </summary>
        enum ReadState
        {
            Start,
            UpdateCheck,
            WhatsNew,
            Info,
            Unknown,
        };

        /// <summary>
        /// Resets the result fields, then reads the stream line by line through a small state
        /// machine. It returns true only when a SOURCE line was given and STATUS equals "UPDATE" in
        /// any case; the result fields are written without taking the mutex.
        /// </summary>
        public bool ReadResponse(System.IO.Stream response)
        {
            bool run = false;
            status = "";
            sourceURL = "";
            whatsNew = "";
            intoTime = new DateTime();
            infoText = "";
            for (int i = 0; i < version.Length; i++)
            {
                version[i] = 0;
            }

            StreamReader reader = new StreamReader(response, Encoding.UTF8);
            ReadState state = ReadState.Start;
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                string tline = line.Trim();

                switch (state)
                {
                    case ReadState.Start:
                        if (tline == "[UPDATECHECK]")
                        {
                            state = ReadState.UpdateCheck;
                        }
                        else if (tline == "[WHATSNEW]")
                        {
                            state = ReadState.WhatsNew;
                        }
                        else if (tline == "[INFO]")
                        {
                            state = ReadState. Info;
                        }
                        else if (tline.StartsWith("[INFO "))
                        {
                            // Splitting on '[', ' ' and '-' turns a header such as "[INFO y-m-d]"
                            // into four tokens, "INFO", year, month and day; the date is set only
                            // when all three parse, and the Info section is entered either way.
                            string[] v = tline.Split("[ -]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            int year, month, day;
                            if (v.Length == 4 && int.TryParse(v[1], out year) && int.TryParse(v[2], out month) && int.TryParse(v[3], out day))
                            {
                                intoTime = new DateTime(year, month, day);
                            }
                            state = ReadState.Info;
                        }
                        else if (tline.StartsWith("[") && !tline.StartsWith("[/"))
                        {
                            state = ReadState.Unknown;
                        }
                        break;
                        
                    case ReadState.UpdateCheck:
                        // A bracketed line is handed to the Start logic, so a following section
                        // header switches state directly without a closing tag.
                        if (tline.StartsWith("["))
                        {
                            goto case ReadState.Start;
                        }
                        else if (tline.StartsWith("STATUS="))
                        {
                            // Seven characters is the length of "STATUS=", so everything after the
                            // equals sign is kept.
                            status = tline.Substring(7);
                        }
                        else if (tline.StartsWith("VERSION="))
                        {
                            versionText = tline.Substring(8);
                            // Only the first four dot-separated parts are used; a part that fails
                            // to parse leaves its slot at 0, so "3.1" gives {3, 1, 0, 0}.
                            string[] tok = versionText.Split(".".ToCharArray());
                            if (tok.Length > 0)
                            {
                                int.TryParse(tok[0], out version[0]);
                            }
                            if (tok.Length > 1)
                            {
                                int.TryParse(tok[1], out version[1]);
                            }
                            if (tok.Length > 2)
                            {
                                int.TryParse(tok[2], out version[2]);
                            }
                            if (tok.Length > 3)
                            {
                                int.TryParse(tok[3], out version[3]);
                            }
                        }
                        else if (tline.StartsWith("SOURCE="))
                        {
                            // Seven characters is the length of "SOURCE=", as with STATUS above.
                            sourceURL = tline.Substring(7);
                        }
                        break;

                    case ReadState.WhatsNew:
                        if (tline == "[/WHATSNEW]")
                        {
                            state = ReadState.Start;
                        }
                        else
                        {
                            // Lines are appended untrimmed and with no separator, so the text of
                            // separate lines runs together.
                            whatsNew += line;
                        }
                        break;

                    case ReadState.Info:
                        if (tline == "[/INFO]")
                        {
                            state = ReadState.Start;
                        }
                        else
                        {
                            infoText += line;
                        }
                        break;

                    case ReadState.Unknown:
                        // Any closing tag ends an unknown section, whatever name it carries.
                        if (tline.StartsWith("[/"))
                        {
                            state = ReadState.Start;
                        }
                        break;
                }
            }

            if (sourceURL != "" && UpdateAvailable)
            {
                run = true;
            }

            return run;
        }

        public int DownloadSize
        {
            get { return downloadSize; }
        }

        public bool DownloadComplete
        {
            get; set;
        }

        public string SetupFile
        {
            get { return setupFile; }
        }

        /// <summary>
        /// Resets DownloadComplete before starting, so a caller polling it sees false until this
        /// download's thread finishes.
        /// </summary>
        public void DownloadUpdate()
        {
            DownloadComplete = false;
            updateThread = new Thread(DownloadUpdateThread);
            updateThread.Start();
        }

        /// <summary>
        /// Aborts the request and the thread, then clears the setup path; this expects a download
        /// to have been started, since the fields are used without null checks.
        /// </summary>
        public void CancelUpdate()
        {
            setupRequest.Abort();
            updateThread.Abort();
            setupFile = "";
            setupRequest = null;
            updateThread = null;
        }

        /// <summary>
        /// Waits up to two seconds for the download thread and forces it down if it is still
        /// running.
        /// </summary>
        public void WaitComplete()
        {
            if (!updateThread.Join(2000))
            {
                // if the thread does not exit after a little while, then we just kill it off.
                updateThread.Abort();
            }
        }

        /// <summary>
        /// Body of the download thread: it records the application folder, then streams SourceURL
        /// into a temp executable. On any failure it deletes the partial file and clears setupFile,
        /// so an empty SetupFile after DownloadComplete means the download did not succeed.
        /// </summary>
        private void DownloadUpdateThread()
        {
            try
            {
                setupFile = "";
                downloadSize = 0;

                // Writes the directory of the running assembly into a text file in the temp folder
                // before the download starts.
                using (FileStream fs = File.Create(Path.GetTempPath()+"TordalioSetupInfo.txt"))
                {
                    StreamWriter sw = new StreamWriter((Stream)fs);

                    String path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    sw.Write(path);
                    sw.Flush();
                    fs.Close();
                }
                
                // Uses the locking SourceURL getter, so the URL comes from the most recent
                // ReadResponse.
                setupRequest = (HttpWebRequest)WebRequest.Create(SourceURL);
                WebResponse response = setupRequest.GetResponse();

                setupFile = Path.GetTempPath()+"TordalioSetup.exe";

                using (FileStream fs = File.Create(setupFile))
                {
                    byte[] buffer = new byte[65536];
                    Stream stream = response.GetResponseStream();

                    // Read from response and write to file
                    while (true)
                    {
                        // Reads in chunks of up to 64 KB; a return of 0 marks the end of the
                        // stream.
                        int len = stream.Read(buffer, 0, buffer.Length);
                        if (len == 0)
                            break;

                        // The count and the event are updated before the chunk is written, so a
                        // handler can see a size slightly ahead of the file on disk.
                        downloadSize += (int)len;

                        if (DownloadUpdateSize != null)
                        {
                            DownloadUpdateSize(this, null);
                        }

                        fs.Write(buffer, 0, len);
                    }
                
                    fs.Close();
                }

            }
            catch (Exception ex)
            {
                // Cleanup errors are swallowed so that setupFile is still cleared and
                // DownloadComplete still set.
                try
                {
                    if (File.Exists(setupFile))
                    {
                        File.Delete(setupFile);
                    }
                }
                catch { }
                setupFile = "";
            }

            // Set on both the success and the failure path; SetupFile tells the two apart.
            DownloadComplete = true;
        }
    }
}
