/*
 * Drives networked devices from the desktop tool: SOAP clients over HTTP for configuration,
 * status, player control and diagnostics, and FTP for listing, uploading, deleting and creating
 * folders. All state is static, so every instance shares the ports, credentials, status bar and
 * the most recently created client. Most SOAP operations follow one path: build an endpoint from
 * the address and a service port, probe it synchronously with TestRPClient or TestPCClient so a
 * login rejection can prompt for new credentials, then create a fresh client, attach the caller's
 * completion handler and start the asynchronous call. Progress and errors go to the shared
 * StatusBar, which the StatusBar constructor must have supplied first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows;
using System.Xml;
using M4ConfigNamespace.PlayerConfigurationReference;
using System.IO;
using System.Net;
using System.Xml.Schema;
using System.ComponentModel;
using M4ConfigNamespace.PlayerControlReference;
using Microsoft.ServiceModel.Samples;


namespace M4ConfigNamespace
{
    class CommunicationsMgr
    {
        #region VARIABLES
        /// <summary>
        /// Service ports used to build endpoint and FTP URIs. They are read each time an address is
        /// built, so a Set...Port call affects only requests built afterwards.
        /// </summary>
        static private int defaultConfigPort = 4500;
        static private int defaultStatusPort = 4501;
        static private int defaultPlayerPort = 4502;
        static private int defaultSecurityPort = 4503;
        static private int defaultFtpPort = 4504;
        static private int defaultDiagServicePort = 4506;
        /// <summary>
        /// Seeds userPass only when the StatusBar constructor runs; changing it later leaves the
        /// current login alone until another instance is built that way.
        /// </summary>
        static private string defaultPass = "";
        static private string defaultUser = "root";
        /// <summary>
        /// The client of the latest request. Each operation overwrites it, so it does not stay tied
        /// to any one call once another begins.
        /// </summary>
        static private ResourcePropertiesClient rpClient = null;
        static private PlayerControlSoapClient pcsClient = null;
        /// <summary>
        /// Shared by every instance and assigned only by the StatusBar constructor, so objects made
        /// with the parameterless constructor rely on an earlier one having run.
        /// </summary>
        static private StatusBar statusBar;
        /// <summary>
        /// Cleared by ValidationCallback during SetConfig's validation and set back to true just
        /// before it.
        /// </summary>
        static private bool validatedSuccessfully = true;
        /// <summary>
        /// Holds the status endpoint from the last GetStatusFile or SetTimeDate call.
        /// </summary>
        static private System.ServiceModel.EndpointAddress statusEPAddress = null;
        /// <summary>
        /// Used only as a factory for the TimeOfDay element in SetTimeDate.
        /// </summary>
        static private XmlDocument statusDoc = null;
        /// <summary>
        /// Credentials copied into every SOAP client and FTP request when it is created. The
        /// password dialog replaces this after a login rejection, so later requests carry the new
        /// login.
        /// </summary>
        public static UserPass userPass;
        #endregion

        #region Constructor
        /// <summary>
        /// Each call resets the shared credentials to the defaults, discarding any login entered
        /// through the password dialog, and replaces the shared status bar.
        /// </summary>
        public CommunicationsMgr(StatusBar refBar)
        {
            statusDoc = new XmlDocument();
            statusBar = refBar;
            userPass.username = defaultUser;
            userPass.password = defaultPass;
        }
        /// <summary>
        /// Leaves every static field as it is, so it is only usable after the other constructor has
        /// set the status bar.
        /// </summary>
        public CommunicationsMgr()
        {
        }
        #endregion

        #region Port Routines
        /// <summary>
        /// The port setters change the value used from the next endpoint or FTP URI onwards;
        /// requests already started keep the port they were built with.
        /// </summary>
        public static void SetDefaultConfigPort(int port)
        {
            defaultConfigPort = port;
        }
        public static void SetDefaultStatusPort(int port)
        {
            defaultStatusPort = port;
        }
        public static void SetDefaultPlayerPort(int port)
        {
            defaultPlayerPort = port;
        }
        public static void SetDefaultSecurityPort(int port)
        {
            defaultSecurityPort = port;
        }
        public static void SetDefaultFtpPort(int port)
        {
            defaultFtpPort = port;
        }

        /// <summary>
        /// Affects userPass only when the StatusBar constructor next runs; the login currently in
        /// use is untouched.
        /// </summary>
        public static void SetDefaultUser(string username)
        {
            defaultUser = username;
        }
        public static void SetDefaultPass(string password)
        {
            defaultPass = password;
        }

        /// <summary>
        /// Builds a new UserPass from the current fields, so a later replacement of userPass by the
        /// password dialog does not change the returned value.
        /// </summary>
        public UserPass CloneUserPass()
        {
            UserPass retVal = new UserPass();
            retVal.username = userPass.username;
            retVal.password = userPass.password;
            return retVal;
        }

        #endregion

        #region Diagnostic Service

        /// <summary>
        /// Lets only the first FTP failure of an upload reach the status bar: SendFile clears it,
        /// and the catch blocks in SendFile and IsFileInDirectory set it after reporting.
        /// </summary>
        static private bool exceptionThrown = false;

        /// <summary>
        /// Sends an expression query to the diagnostics port; the answer arrives only through
        /// evHandler, and no progress bar is set up here.
        /// </summary>
        public void QueryResourceProperties(string address, string expression, EventHandler<QueryResourcePropertiesCompletedEventArgs> evHandler)
        {
            EndpointAddress diagAddress = CreateDiagnosticsEndpoint(address);
            // True means the service rejected the login and the user cancelled the password
            // dialog; any other probe outcome lets the query proceed.
            if (TestRPClient(diagAddress))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return;
            }
            rpClient = CreateRPClient(diagAddress);
            rpClient.QueryResourcePropertiesCompleted += evHandler;
            rpClient.QueryResourcePropertiesAsync(expression);
            rpClient.Close();
        }
        #endregion

        #region Configuration Receive
        /// <summary>
        /// Sets a four-step progress bar and starts the asynchronous download of the configuration
        /// document; GetConfigElement advances it by one step once the request is sent.
        /// </summary>
        public void GetConfigurationDocument(string address, EventHandler<GetResourcePropertyDocumentCompletedEventArgs> configEvHandler)
        {
            statusBar.SetProgressBarMax(4);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Getting Configuration", StatusType.Normal);
            // Null means the address did not parse into a URI, for example one containing a space.
            EndpointAddress epAddr = CreateConfigEndpoint(address);
            if (epAddr != null)
            {
                GetConfigElement(epAddr, configEvHandler);
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create endpoint");
            }
        }
        /// <summary>
        /// The endpoint built here only screens the address; GetSchemaSettings receives the raw
        /// address and builds its own config-port endpoint.
        /// </summary>
        public void GetConfigurationSchema(string address, EventHandler<GetResourcePropertySchemaCompletedEventArgs> schemaEvHandler)
        {
            statusBar.SetLabel("Getting Schema", StatusType.Normal);
            EndpointAddress epAddr = CreateConfigEndpoint(address);
            if (epAddr != null)
            {
                GetSchemaSettings(address, RPNames.Config, schemaEvHandler);
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }
        }

        /// <summary>
        /// Returns true once the status download has been requested, and false when the address is
        /// invalid, the login prompt was cancelled, or starting the call threw. The document itself
        /// reaches statusEventHandler.
        /// </summary>
        public bool GetStatusFile(string address, EventHandler<GetResourcePropertyDocumentCompletedEventArgs> statusEventHandler)
        {
            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Downloading Status", StatusType.Normal);
            statusEPAddress = CreateStatusEndpoint(address);
            if (statusEPAddress == null)
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
                return false;
            }

            if (GetStatusElement(statusEPAddress, statusEventHandler) == false)
            {
                return false;
            }
            // One of the bar's two steps marks the request as sent.
            statusBar.IncrementProgressBar();
            return true;
        }
        #endregion

        #region Configuration Send
        /// <summary>
        /// Validates the document against its schemas before sending. Returns false only when the
        /// login prompt is cancelled or the address is invalid; a validation failure still returns
        /// true after reporting through evHandler.
        /// </summary>
        public bool SetConfig(string address, XmlDocument newConfigDoc, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            bool retVal = true;

            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Sending Configuration...", StatusType.Normal);
            using (MemoryStream data = new MemoryStream())
            {
                // Validate Document first
                newConfigDoc.Save(data);
                data.Position = 0;
                // Must be reset before Validate because the flag is static, and a failed earlier
                // send would otherwise block this one.
                validatedSuccessfully = true;

                // Validate the configuration document - let's not bother sending it if it isn't formed correctly
                newConfigDoc.Validate(new ValidationEventHandler(this.ValidationCallback), newConfigDoc.DocumentElement);
                if (validatedSuccessfully == true)
                {
                    EndpointAddress epAddr = CreateConfigEndpoint(address);
                    if (epAddr != null)
                    {
                        if (TestRPClient(epAddr))
                        {
                            statusBar.SetLabel("Cancelled", StatusType.Normal);
                            return false;
                        }
                        rpClient = CreateRPClient(epAddr);
                        rpClient.PutResourcePropertyDocumentCompleted += evHandler;
                        // Sends the root element as the replacement document; the server's reply
                        // or fault reaches evHandler.
                        rpClient.PutResourcePropertyDocumentAsync(newConfigDoc.DocumentElement);
                        rpClient.Close();
                        statusBar.IncrementProgressBar();
                    }
                    else
                    {
                        statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
                        return false;
                    }
                }
                else
                {
                    // Not sent: the completion handler ends the send and shows why.
                    evHandler(this, new AsyncCompletedEventArgs(new XmlSchemaValidationException("Couldn't Validate the configuration against the schema"), false, null));
                }
            }
            return retVal;
        }
        #endregion

        #region FTP Operations

        private Uri GetFtpBaseUri(string address)
        {
            return new Uri("ftp://" + address + ":" + defaultFtpPort);
        }
        /// <summary>
        /// Lists the given directory and returns only file names, in the order the server sent
        /// them. Any failure shows a message box and returns null, so callers must check for null
        /// rather than expect an empty array.
        /// </summary>
        public string[] GetFTPFiles(string address, string directory)
        {
            string[] ar;
            try
            {
                // Probes a fixed path first, so a "Not logged in" reply can prompt for credentials
                // before the listing request copies userPass.
                TestFtpConnection(address, "//usr");

                // Get the object
                //
                Uri serverUri = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + directory);
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(serverUri.OriginalString);
                // With KeepAlive off the control connection closes after each request, so every
                // FTP call here logs in afresh with the current userPass.
                reqFTP.KeepAlive = false;
                reqFTP.Credentials = new NetworkCredential(userPass.username, userPass.password);
                // The detailed listing is requested because the first character of each line tells
                // directories from files.
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

                // Get the result data
                //
                string ftpDirString = "";
                using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        ftpDirString = reader.ReadToEnd();
                        reader.Close();
                    }
                    response.Close();
                }

                FileStruct[] fiAr = GetFileStructArrayFromListDetails(ftpDirString);
                ar = SelectFilesOrFoldersFromList(fiAr, FileType.FILE);
            }
            catch (Exception e)
            {
                // Errors go to a dialog here rather than to the status bar.
                MessageBox.Show(e.Message);
                ar = null;
            }
            return ar;
        }
        /// <summary>
        /// Same request as GetFTPFiles but keeps only entries whose line begins with 'd' or 'D';
        /// returns null on any failure.
        /// </summary>
        public string[] GetFTPDirectories(string address, string directory)
        {
            string[] ar;
            try
            {
                TestFtpConnection(address, "//usr");

                // Get the object
                //
                Uri serverUri = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + directory);
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(serverUri.OriginalString);
                reqFTP.KeepAlive = false;
                reqFTP.Credentials = new NetworkCredential(userPass.username, userPass.password);
                reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

                // Get the result data
                //
                string ftpDirString = "";
                using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        ftpDirString = reader.ReadToEnd();
                        reader.Close();
                    }
                    response.Close();
                }

                FileStruct[] fiAr = GetFileStructArrayFromListDetails(ftpDirString);
                ar = SelectFilesOrFoldersFromList(fiAr, FileType.DIRECTORY);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                ar = null;
            }
            return ar;
        }

        /// <summary>
        /// Keeps the order of fiAr; an empty array in gives an empty array out.
        /// </summary>
        private string[] SelectFilesOrFoldersFromList(FileStruct[] fiAr, FileType fiType)
        {
            List<string> retVal = new List<string>();
            foreach (FileStruct item in fiAr)
            {
                if (item.filetype == fiType)
                {
                    retVal.Add(item.filename);
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Splits a ListDirectoryDetails reply on CRLF into FileStruct entries, one per line. Text
        /// after the last CRLF is dropped, and an empty reply yields an empty array.
        /// </summary>
        private FileStruct[] GetFileStructArrayFromListDetails(string listDetails)
        {
            string tempListDetails = listDetails;

            //construct the file structure list
            List<FileStruct> fileList = new List<FileStruct>();

            while (tempListDetails.Length > 0)
            {
                //get the position of the last carriage return
                int fPos = tempListDetails.IndexOf("\r\n");
                if (fPos == -1)
                {
                    tempListDetails = "";
                }
                else
                {
                    FileStruct fs = new FileStruct();

                    // extract the filename from the message
                    //
                    string strLine = tempListDetails.Substring(0, fPos);

                    // check to see if the first character is a 'd' or an 'f'
                    if (char.ToLower(strLine[0]) == 'd')
                    {
                        // Any first character other than 'd' or 'D' counts as a file, so every
                        // non-directory entry is listed with the files.
                        fs.filetype = FileType.DIRECTORY;
                    }
                    else
                    {
                        fs.filetype = FileType.FILE;
                    }

                    // The name is what follows the last '/' on the line; without one, what follows
                    // the last space in the first 56 characters. For "-rw 1 root 42 pic.bmp" (21
                    // characters) there is no '/', the last space comes before "pic.bmp", so that
                    // is the name, and the type is FILE because the line starts with '-'.
                    int nFsPos = strLine.LastIndexOf('/');
                    if (nFsPos == -1)
                        nFsPos = strLine.Substring(0, Math.Min(56, strLine.Length)).LastIndexOf(' ');
                    // If there is no space either, nFsPos is -1 and the whole line becomes the
                    // name.
                    strLine = strLine.Substring(nFsPos + 1);
                    fs.filename = strLine;

                    // add the file structure to the FileStruct list
                    fileList.Add(fs);

                    //trim the next filename off of the string
                    if (tempListDetails.Length > fPos + 1)
                        tempListDetails = tempListDetails.Substring(fPos + 2);
                    else
                        tempListDetails = "";
                }
            }
            return fileList.ToArray();
        }
        public bool FileExistsOnController(string address, string filePath, bool updateStatusLabel)
        {
            try
            {
                string filename = filePath;
                string pathToFile = "";
                int lastSlash = filePath.LastIndexOf("/");
                if (lastSlash != -1)
                {
                    filename = filePath.Substring(lastSlash + 1);//takes out the "/" so it doesn't try to open an empty file
                    pathToFile = filePath.Substring(0, lastSlash);
                }
                Uri folder = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + pathToFile);
                return IsFileInDirectory(filename, folder.OriginalString, false, updateStatusLabel);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes synchronously; the response is only opened and disposed, so a failing delete
        /// surfaces as the WebException from GetResponse, which SendFile's catch reports.
        /// </summary>
        private void RemoveFTPFile(string address, string filePath)
        {
            Uri newAddress = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + filePath);
            FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(newAddress);
            ftpReq.KeepAlive = false;
            ftpReq.Credentials = new NetworkCredential(userPass.username, userPass.password);
            ftpReq.Method = WebRequestMethods.Ftp.DeleteFile;
            using (FtpWebResponse ftpDelResponse = (FtpWebResponse)ftpReq.GetResponse())
            {
            }
        }
        /// <summary>
        /// Starts an FTP upload of data to filePath and returns true once it has started; the
        /// outcome reaches handler. With firmwareUpload set, this method and its existence check
        /// stay off the status bar. Returns false when deleting the old file, creating folders or
        /// starting the upload throws.
        /// </summary>
        public bool SendFile(byte[] data, string address, string filePath, bool autoCreateSubfolder, UploadDataCompletedEventHandler handler, bool firmwareUpload)
        {
            // Runs outside the try: it handles its own URI, FTP and security errors, so a target
            // that does not exist yet does not stop the send, while any other exception type
            // escapes SendFile.
            TestFtpConnection(address, filePath);

            // For "a/b/c.bmp" this is "c.bmp"; with no slash LastIndexOf gives -1 and the whole
            // path is used.
            string filename = filePath.Substring(filePath.LastIndexOf("/") + 1);
            if (firmwareUpload == false)
            {
                statusBar.SetLabel("Uploading " + filename + "...", StatusType.Normal);
                statusBar.SetProgressBarMax(2);
                statusBar.SetProgressBarValue(1);
            }
            // Cleared per upload so the first failure of this send is reported even if an earlier
            // send already reported one.
            exceptionThrown = false;

            try
            {
                //need to delete the file if it exists
                if (FileExistsOnController(address, filePath, !firmwareUpload))
                {
                    RemoveFTPFile(address, filePath);
                }

                //upload the graphic file to the controller
                Uri uploadUri = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + filePath);

                // Create directories in path if necessary.
                int lastPos = filePath.LastIndexOf('/');
                // A lastPos above zero skips paths with no folder and those whose only slash is
                // the first character. For "a/b/c.bmp", lastPos is 3 and "a/b" is created level by
                // level under the FTP root.
                if (lastPos > 0)
                {
                    // Don't recursively create directories if we're just loading firmware.
                    if (autoCreateSubfolder == true)
                    {
                        RecursiveCreateDirectory(GetFtpBaseUri(address).OriginalString + "/", filePath.Substring(0, lastPos), true, !firmwareUpload);
                    }
                }

                using (WebClient wc = new WebClient())
                {
                    wc.UploadDataCompleted += new UploadDataCompletedEventHandler(handler);
                    wc.Credentials = new NetworkCredential(userPass.username, userPass.password);
                    // UploadDataAsync returns at once; handler is the only place the upload's
                    // success or error shows up.
                    wc.UploadDataAsync(uploadUri, data);
                }
                return true;
            }
            catch (Exception e)
            {
                if (exceptionThrown == false)
                {
                    if (firmwareUpload == false)
                    {
#region LOCALIZE - translated string
                        statusBar.SetLabel("Couldn't Transfer " + filename, StatusType.Error, e.Message);
#endregion //LOCALIZE - translated string
                    }
                    exceptionThrown = true;
                }
                return false;
            }
        }
        /// <summary>
        /// Asks the device to install a file already uploaded to signPath, passing along the CRC-32
        /// of the local copy at hostPath, and waits for the call to return. True means the Install
        /// call returned without an exception.
        /// </summary>
        public bool InstallFile(string hostPath, string signPath, string signAddress, ushort deviceAddress, bool deleteFile, InstallType installType)
        {
            EndpointAddress epAddr = CreateConfigEndpoint(signAddress);
            if (epAddr == null)
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
                return false;
            }
            Crc32 crcSummer = new Crc32();
            // FileMode.Open throws if hostPath does not exist; this happens before any network
            // call and is not caught here.
            using (FileStream fs = new FileStream(hostPath, FileMode.Open))
            {
                crcSummer.ComputeHash(fs);
            }
            // Probes through the player-control client; true means the user cancelled the login
            // prompt.
            if (TestPCClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return false;
            }
            rpClient = CreateRPClient(epAddr);
            try
            {
                rpClient.Install(installType, signPath, crcSummer.Value, deviceAddress, deleteFile);
            }
            catch (Exception e)
            {
                statusBar.SetLabel("Failed to initiate install", StatusType.Error, e.Message);
                return false;
            }
            finally
            {
                rpClient.Close();
            }
            return true;
        }
        /// <summary>
        /// Asynchronous form of InstallFile: here the probe runs before the checksum, and true only
        /// means the request was issued, with evHandler receiving the result.
        /// </summary>
        public bool InstallFileAsync(string hostPath, string signPath, string signAddress, ushort deviceAddress, bool deleteFile, InstallType installType, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            EndpointAddress epAddr = CreateConfigEndpoint(signAddress);
            if (epAddr == null)
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
                return false;
            }
            if (TestPCClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return false;
            }
            Crc32 crcSummer = new Crc32();
            using (FileStream fs = new FileStream(hostPath, FileMode.Open))
            {
                crcSummer.ComputeHash(fs);
            }
            rpClient = CreateRPClient(epAddr);
            rpClient.InstallCompleted += evHandler;
            rpClient.InstallAsync(installType, signPath, crcSummer.Value, deviceAddress, deleteFile);
            rpClient.Close();
            return true;
        }
        /// <summary>
        /// Creates the worker and attaches the caller's handlers before any check, so
        /// bootloadWorker is always assigned but starts only when the method returns true. A false
        /// return, for an invalid address or a cancelled login, leaves the worker unstarted, so no
        /// completion event will come.
        /// </summary>
        public bool VerifyBootloader(string address, out BackgroundWorker bootloadWorker, ProgressChangedEventHandler verifyBootloadWorker_ProgressChanged, RunWorkerCompletedEventHandler verifyBootloadWorker_RunWorkerCompleted)
        {
            bootloadWorker = new BackgroundWorker();
            bootloadWorker.DoWork += new DoWorkEventHandler(bootloadWorker_DoWork);
            bootloadWorker.ProgressChanged += new ProgressChangedEventHandler(verifyBootloadWorker_ProgressChanged);
            bootloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(verifyBootloadWorker_RunWorkerCompleted);
            bootloadWorker.WorkerReportsProgress = true;
            bootloadWorker.WorkerSupportsCancellation = true;
            EndpointAddress epAddr = CreateStatusEndpoint(address);
            if (epAddr == null)
            {
                return false;
            }
            if (TestRPClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return false;
            }
            // The worker gets its own client through args rather than the shared rpClient field,
            // which other calls overwrite.
            VerifyBootloaderArgs args = new VerifyBootloaderArgs()
            {
                address = address,
                rpClient = CreateRPClient(epAddr),
                bootloadWorker = bootloadWorker
            };
            bootloadWorker.RunWorkerAsync(args);
            return true;
        }
        /// <summary>
        /// Carries everything DoWork needs, since it runs on a worker thread and receives only
        /// e.Argument.
        /// </summary>
        private class VerifyBootloaderArgs
        {
            public string address;
            public ResourcePropertiesClient rpClient;
            public BackgroundWorker bootloadWorker;
        }
        /// <summary>
        /// Polls the status document every two seconds until InstallState reads 100 or -1, or
        /// cancellation is requested. e.Result is true on completion and false when cancelled; on
        /// -1 the method returns early and leaves e.Result unset. Values are reported as received,
        /// -1 included.
        /// </summary>
        private void bootloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool bootloadComplete = false;
            int timeoutRetry = 4;
            VerifyBootloaderArgs args = e.Argument as VerifyBootloaderArgs;
            while ((bootloadComplete == false) && (args.bootloadWorker.CancellationPending == false))
            {
                try
                {
                    
                    XmlElement elem = args.rpClient.GetResourcePropertyDocument();

                       
                    // Convert.ToInt32 turns a null state, as from a missing element, into 0,
                    // reported as 0% in progress; non-numeric text throws FormatException, which
                    // is not caught and ends the worker with an error.
                    int progress = Convert.ToInt32(GetInstallState(elem));
                    if (progress == -1)
                    {
#region LOCALIZE - translated string
                        args.bootloadWorker.ReportProgress(progress, "Device bootload failed while installing!");
                        args.rpClient.Close();
                        return;
#endregion //LOCALIZE - translated string
                    }
                    // Upon completion, we will get a value of 100.
                    else if (progress == 100)
                    {
#region LOCALIZE - translated string
                        args.bootloadWorker.ReportProgress(progress, "Device bootload complete!");
#endregion //LOCALIZE - translated string

                        bootloadComplete = true;
                    }
                    else
                    {
#region LOCALIZE - translated string
                        args.bootloadWorker.ReportProgress(progress, "Bootload in progress (" + progress + "%)...");
#endregion //LOCALIZE - translated string
                    }
                }
                catch (TimeoutException tex)
                {
                    // The counter is never reset, so the fourth timeout over the whole run, not
                    // the fourth in a row, aborts the client and rethrows; the exception reaches
                    // RunWorkerCompleted as its Error.
                    timeoutRetry--;
                    if (timeoutRetry == 0)
                    {
                        args.rpClient.Abort();
                        throw tex;
                    }
                }
                // No wait after completion, so the loop ends at once.
                if (bootloadComplete == false)
                {
                    Thread.Sleep(2000);
                }
            }
            args.rpClient.Close();
            e.Result = bootloadComplete;
        }
        /// <summary>
        /// Finds the first InstallState element anywhere in x's document, in x's own namespace. A
        /// missing element makes InnerText throw, which is caught and turned into null, as is any
        /// other failure.
        /// </summary>
        private string GetInstallState(XmlElement x)
        {
            string retVal = null;

            // Give the XmlNamespaceManager the appropriate namespace.
            try
            {
                XmlNamespaceManager root = new XmlNamespaceManager(x.OwnerDocument.NameTable);
                // The prefix is arbitrary; mapping it to x.NamespaceURI lets the XPath match an
                // InstallState element that carries that namespace.
                root.AddNamespace("status", x.NamespaceURI);
                retVal = x.SelectSingleNode("//status:InstallState", root).InnerText;
            } catch(Exception)
            {
                retVal = null;
            }
            return retVal;
        }
        /// <summary>
        /// Walks createDirectory one level at a time, checking each level with a short listing and
        /// sending MakeDirectory only where it is missing. For "a/b" it handles "a" under rootPath,
        /// then recurses with rootPath extended by "/a" and the remainder "b", stopping once no '/'
        /// follows the current level.
        /// </summary>
        private void RecursiveCreateDirectory(string rootPath, string createDirectory, bool root, bool updateStatusLabel)
        {
            string firstDir = createDirectory;
            // The search starts at index 1 so a leading '/' stays part of the first level instead
            // of ending it; "/a/b" gives firstDir "/a".
            int slashIndex = createDirectory.IndexOf('/', 1);
            if (slashIndex != -1)
            {
                firstDir = createDirectory.Substring(0, slashIndex);
            }
            // Create directory if necessary
            if (IsFileInDirectory(firstDir, rootPath, root, updateStatusLabel) == false)
            {
                // The slash is dropped for the request URI, which already puts "/" between
                // rootPath and the name.
                if (firstDir[0] == '/')
                {
                    firstDir = firstDir.Substring(1);
                }
                // Create directory
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(rootPath + "/" + firstDir + '/');
                req.KeepAlive = false;
                req.Credentials = new NetworkCredential(userPass.username, userPass.password);
                req.Method = WebRequestMethods.Ftp.MakeDirectory;

                // Getting the response sends MakeDirectory; a failure throws WebException up to
                // SendFile's catch.
                using (FtpWebResponse response = (FtpWebResponse)req.GetResponse())
                {
                    // Handle first directory only
                    if (firstDir[0] != '/')
                    {
                        // The slash is put back because rootPath is extended by firstDir before
                        // recursing and needs the separator.
                        firstDir = '/' + firstDir;
                    }
                }
            }
            else
            {
                // Handle first directory only
                if (firstDir[0] != '/')
                {
                    firstDir = '/' + firstDir;
                }
            }
            // Check if we're done.
            if ((slashIndex != -1) && (createDirectory.Length > slashIndex + 1))
            {
                rootPath += firstDir;
                createDirectory = createDirectory.Substring(slashIndex + 1);
                RecursiveCreateDirectory(rootPath, createDirectory, false, updateStatusLabel);
            }
        }
        /// <summary>
        /// Lists address with a short listing and reports whether fileName is in it. Any failure, a
        /// missing directory included, returns false, so callers treat an unreachable folder as
        /// lacking the name; only the first failure per upload is shown on the status bar.
        /// </summary>
        private bool IsFileInDirectory(string fileName, string address, bool root, bool updateStatusLabel)
        {
            // The trailing slash makes the request list the folder rather than treat its last
            // segment as a file.
            address += "/";
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(address);
            try
            {
                request.KeepAlive = false;
                request.Credentials = new NetworkCredential(userPass.username, userPass.password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                string response = "";
                using (WebResponse webResponse = request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                    {
                        response = sr.ReadToEnd();
                    }
                    return IsFileInList(response, fileName);
                }
            }
            catch (Exception e)
            {
                if (exceptionThrown == false)
                {
                    if (updateStatusLabel == true)
                    {
#region LOCALIZE - translated string
                        statusBar.SetLabel("Couldn't Transfer " + fileName, StatusType.Error, e.Message);
#endregion //LOCALIZE - translated string
                    }
                    exceptionThrown = true;
                }
            }
            return false;
        }
        /// <summary>
        /// Compares exactly and case-sensitively against each listed entry after removing one
        /// leading '/' from name, so "/usr" matches an entry "usr".
        /// </summary>
        private bool IsFileInList(string list, string name)
        {
            string[] fileArray = GetStringArrayFromListString(list);
            string tmpName = name;
            if (name[0] == '/')
            {
                tmpName = tmpName.Substring(1);
            }
            foreach (string file in fileArray)
            {
                if (file == tmpName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Splits a ListDirectory reply on CRLF and keeps the part of each line after its last '/',
        /// so entries sent as full paths become bare names. Text after the final CRLF is ignored.
        /// </summary>
        private string[] GetStringArrayFromListString(string list)
        {
            string tempList = list;

            //construct the file structure list
            List<string> stringList = new List<string>();

            while (tempList.Length > 0)
            {
                //get the position of the last carriage return
                int fPos = tempList.IndexOf("\r\n");
                if (fPos == -1)
                {
                    tempList = "";
                }
                else
                {
                    // extract the filename from the message
                    //
                    string strLine = tempList.Substring(0, fPos);
                    int lastSlashPos = strLine.LastIndexOf('/');
                    strLine = strLine.Substring(lastSlashPos + 1);

                    // add the file structure to the FileStruct list
                    stringList.Add(strLine);

                    //trim the next filename off of the string
                    if (tempList.Length > fPos + 1)
                        tempList = tempList.Substring(fPos + 2);
                    else
                        tempList = "";
                }
            }
            return stringList.ToArray();
        }
        #endregion

        #region Misc Private Methods
        /// <summary>
        /// Any validation event, warning or error alike, marks the document invalid because
        /// args.Severity is not checked.
        /// </summary>
        private void ValidationCallback(object sender, ValidationEventArgs args)
        {
            validatedSuccessfully = false;
#region LOCALIZE - translated string
            statusBar.SetLabel("Couldn't Validate Configuration", StatusType.Error, "Couldn't Validate the configuration against the schema");
#endregion //LOCALIZE - translated string
        }

        private System.Uri CreateFTPUri(string address, string filePath)
        {
            try
            {
                return new Uri("ftp://" + address + ":" + defaultFtpPort.ToString() + filePath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Starts the named test pattern through the player-control service on the player port; the
        /// bar reaches one of two steps once the request is sent, and evHandler gets the reply.
        /// </summary>
        public void StartTestPattern(string address, string patternName, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Starting Test Pattern", StatusType.Normal);
            EndpointAddress epAddr = CreatePlayerEndpoint(address);
            if (epAddr != null)
            {
                if (TestPCClient(epAddr))
                {
                    statusBar.SetLabel("Cancelled", StatusType.Normal);
                    return;
                }
                pcsClient = CreatePCClient(epAddr);
                pcsClient.StartTestModeCompleted += evHandler;
                pcsClient.StartTestModeAsync(null, patternName);
                pcsClient.Close();
                statusBar.IncrementProgressBar();
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }
        }
        /// <summary>
        /// Counterpart of StartTestPattern, on the same port and with the same progress handling.
        /// </summary>
        public void StopTestPattern(string address, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Stopping Test Pattern", StatusType.Normal);
            EndpointAddress epAddr = CreatePlayerEndpoint(address);
            if (epAddr != null)
            {
                if (TestPCClient(epAddr))
                {
                    statusBar.SetLabel("Cancelled", StatusType.Normal);
                    return;
                }
                pcsClient = CreatePCClient(epAddr);
                pcsClient.StopTestModeCompleted += evHandler;
                pcsClient.StopTestModeAsync(null);
                pcsClient.Close();
                statusBar.IncrementProgressBar();
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }

        }
        /// <summary>
        /// Starts the asynchronous document download; if starting it throws, the bar goes back to
        /// zero and the message is shown. Nothing is returned, so the caller learns of success only
        /// through evHandler.
        /// </summary>
        private void GetConfigElement(EndpointAddress epAddr, EventHandler<GetResourcePropertyDocumentCompletedEventArgs> evHandler)
        {
            if (TestRPClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return;
            }
            try
            {
                rpClient = CreateRPClient(epAddr);
                rpClient.GetResourcePropertyDocumentCompleted += evHandler;
                rpClient.GetResourcePropertyDocumentAsync();
                statusBar.IncrementProgressBar();
            }
            catch (Exception x)
            {
                statusBar.SetProgressBarValue(0);
                statusBar.SetLabel("Couldn't Download Configuration", StatusType.Error, x.Message);
            }
            finally
            {
                if (rpClient != null)
                {
                    rpClient.Close();
                }
            }
            return;
        }
        /// <summary>
        /// Like GetConfigElement, but it reports whether the request started as a bool and leaves
        /// the progress bar to its caller.
        /// </summary>
        private bool GetStatusElement(EndpointAddress epAddr, EventHandler<GetResourcePropertyDocumentCompletedEventArgs> evHandler)
        {
            if (TestRPClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return false;
            }
            bool retVal = false;
            try
            {
                rpClient = CreateRPClient(epAddr);
                rpClient.GetResourcePropertyDocumentCompleted += evHandler;
                rpClient.GetResourcePropertyDocumentAsync();
                retVal = true;
            }
            catch (Exception x)
            {
                statusBar.SetLabel("Couldn't download Status", StatusType.Error, x.Message);
            }
            finally
            {
                if (rpClient != null)
                {
                    rpClient.Close();
                }
            }
            return retVal;
        }

        private EndpointAddress CreateStatusEndpoint(string address)
        {
            try
            {
                return new EndpointAddress(new Uri("http://" + address + ":" + defaultStatusPort), new AddressHeader[] { });
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the diagnostics port, which no setter changes.
        /// </summary>
        private EndpointAddress CreateDiagnosticsEndpoint(string address)
        {
            try
            {
                return new EndpointAddress(new Uri("http://" + address + ":" + defaultDiagServicePort), new AddressHeader[] { });
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// The config port also serves install, reset and configuration sends.
        /// </summary>
        private EndpointAddress CreateConfigEndpoint(string address)
        {
            try
            {
                return new EndpointAddress(new Uri("http://" + address + ":" + defaultConfigPort), new AddressHeader[] { });
            }
            catch (UriFormatException)
            {
                return null;
            }
        }
        /// <summary>
        /// The player port serves test patterns and Player schemas.
        /// </summary>
        private EndpointAddress CreatePlayerEndpoint(string address)
        {
            try
            {
                return new EndpointAddress(new Uri("http://" + address + ":" + defaultPlayerPort), new AddressHeader[] { });
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        // Abstract this problem since actually anything can access the RP Document...
        public void GetSchemaSettings(string address, RPNames rpName, EventHandler<GetResourcePropertySchemaCompletedEventArgs> evHandler)
        {
            // Status and Player schemas come from their own ports; every other RPNames value is
            // fetched from the config port.
            EndpointAddress epAddr;
            switch (rpName)
            {
                case RPNames.Status:
                    epAddr = CreateStatusEndpoint(address);
                    break;
                case RPNames.Player:
                    epAddr = CreatePlayerEndpoint(address);
                    break;
                default: // Config and Security are both on the config port.
                    epAddr = CreateConfigEndpoint(address);
                    break;
            }
            if (TestRPClient(epAddr))
            {
                statusBar.SetLabel("Cancelled", StatusType.Normal);
                return;
            }

            try
            {
                rpClient = CreateRPClient(epAddr);
                rpClient.GetResourcePropertySchemaCompleted += evHandler;
                rpClient.GetResourcePropertySchemaAsync();
                // GetConfigurationSchema sets no maximum itself, so this step adds to whatever the
                // bar already shows.
                statusBar.IncrementProgressBar();
            }
            catch (Exception x)
            {
                // Player schema failures are labelled "Configuration" as well, since only Status
                // has its own label.
                string rpString = "Configuration";
                switch (rpName)
                {
                    case RPNames.Status:
                        rpString = "Status";
                        break;
                }
                statusBar.SetLabel("Couldn't download " + rpString + " schema", StatusType.Error, x.Message);
            }
            finally
            {
                if (rpClient != null)
                {
                    rpClient.Close();
                }
            }
        }

        /// <summary>
        /// Sends a player reset through the config port; the reply reaches evHandler.
        /// </summary>
        public void ResetController(string address, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Sending Reset...", StatusType.Normal);


            EndpointAddress epAddr = CreateConfigEndpoint(address);
            if (epAddr != null)
            {
                if (TestRPClient(epAddr))
                {
                    statusBar.SetLabel("Cancelled", StatusType.Normal);
                    return;
                }
                rpClient = CreateRPClient(epAddr);
                rpClient.ResetPlayerCompleted += evHandler;
                rpClient.ResetPlayerAsync();
                rpClient.Close();
                statusBar.IncrementProgressBar();
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }
        }

        /// <summary>
        /// Unlike ResetController, this request goes to the status port.
        /// </summary>
        public void ResetClearMemory(string address, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Sending Reset Memory...", StatusType.Normal);

            EndpointAddress epAddr = CreateStatusEndpoint(address);
            if (epAddr != null)
            {
                if (TestRPClient(epAddr))
                {
                    statusBar.SetLabel("Cancelled", StatusType.Normal);
                    return;
                }
                rpClient = CreateRPClient(epAddr);
                rpClient.ResetMemoryCompleted += evHandler;
                rpClient.ResetMemoryAsync();
                rpClient.Close();
                statusBar.IncrementProgressBar();
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }
        }

        /// <summary>
        /// Sends the PC clock, converted to UTC, as a single TimeOfDay update to the status
        /// service.
        /// </summary>
        public void SetTimeDate(string address, EventHandler<AsyncCompletedEventArgs> evHandler)
        {
            statusEPAddress = CreateStatusEndpoint(address);

            statusBar.SetProgressBarMax(2);
            statusBar.SetProgressBarValue(0);
            statusBar.SetLabel("Setting Time/Date", StatusType.Normal);

            // Created in no namespace, with statusDoc as its owner.
            XmlElement timeElem = statusDoc.CreateElement("TimeOfDay");
            // The "o" format gives ISO 8601 round-trip text with seven fractional digits and a
            // trailing Z, because the value is UTC.
            timeElem.InnerText = DateTime.Now.ToUniversalTime().ToString("o");

            List<Update> updates = new List<Update>();
            Update upd = new Update();
            upd.Any = timeElem;
            updates.Add(upd);

            if (statusEPAddress != null)
            {
                if (TestRPClient(statusEPAddress))
                {
                    statusBar.SetLabel("Cancelled", StatusType.Normal);
                    return;
                }
                rpClient = CreateRPClient(statusEPAddress);
                rpClient.SetResourcePropertiesCompleted += evHandler;
                rpClient.SetResourcePropertiesAsync(updates.ToArray());
                rpClient.Close();
                statusBar.IncrementProgressBar();
            }
            else
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, "Couldn't Create Endpoint");
            }
        }
        #endregion

        // Shouldn't need the status bar saying there's a connection error since many of these
        // events might be called more than once, causing a lot of connection errors to report
        // causaly.
        //
        // Note that even though userPass is static it appears we need a login per service
        // anyway.
        //
        private bool TestRPClient(EndpointAddress epAddress)
        {
            // Makes one synchronous GetResourcePropertyDocument call as a login probe. Returns
            // true only when the reply is an HTTP authorization rejection and the user then
            // cancels the password dialog; timeouts, unreachable hosts and other faults return
            // false so the real request goes ahead. The dialog result replaces userPass even when
            // cancelled, and the probe is not repeated with the new login.
            ResourcePropertiesClient rpClient = new ResourcePropertiesClient(new BasicHttpBinding("PlayerControlSoap"), epAddress);

            // We need the client to timeout so we don't get bad connection issues. The only way they will
            // be able to query the status of the application is through the status bar.
            rpClient.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromSeconds(3);
            
            rpClient.ClientCredentials.UserName.UserName = userPass.username;
            rpClient.ClientCredentials.UserName.Password = userPass.password;
            try
            {
                rpClient.GetResourcePropertyDocument();
            }
            catch (Exception e)
            {
                // Matches on the exception message text, so the check depends on that wording from
                // the platform.
                if (e.Message.Contains("The HTTP request is unauthorized with client authentication scheme"))
                {
                    PasswordDlg pd = new PasswordDlg(userPass.username);
                    userPass = pd.ShowDialogWithResult();
                    return pd.Cancelled;
                }
            }
            finally
            {
                // Abort rather than Close tears the probe channel down without waiting, even after
                // a fault.
                rpClient.Abort();
            }
            return false;
        }
        private bool TestPCClient(EndpointAddress epAddress)
        {
            // Same probe through the player-control service, using GetCurrentFrame with a null
            // argument.
            PlayerControlSoapClient pcClient = new PlayerControlSoapClient(new BasicHttpBinding("PlayerControlSoap"), epAddress);
            
            // We need the client to timeout so we don't get bad connection issues. The only way they will
            // be able to query the status of the application is through the status bar.
            pcClient.Endpoint.Binding.ReceiveTimeout = TimeSpan.FromSeconds(3);
            
            pcClient.ClientCredentials.UserName.UserName = userPass.username;
            pcClient.ClientCredentials.UserName.Password = userPass.password;
            try
            {
                pcClient.GetCurrentFrame(null);                
            }
            catch (Exception e)
            {
                if (e.Message.Contains("The HTTP request is unauthorized with client authentication scheme"))
                {
                    PasswordDlg pd = new PasswordDlg(userPass.username);
                    userPass = pd.ShowDialogWithResult();
                    return pd.Cancelled;
                }
            }
            finally
            {
                pcClient.Abort();
            }

            return false;
        }

        private ResourcePropertiesClient CreateRPClient(EndpointAddress epAddress)
        {
            // Builds a client from the "PlayerControlSoap" binding configuration in the
            // application's config file with the current userPass; unlike the probes, the receive
            // timeout is left as configured.
            ResourcePropertiesClient rpClient = new ResourcePropertiesClient(new BasicHttpBinding("PlayerControlSoap"), epAddress);
            rpClient.ClientCredentials.UserName.UserName = userPass.username;
            rpClient.ClientCredentials.UserName.Password = userPass.password;
            return rpClient;
        }

        private PlayerControlSoapClient CreatePCClient(EndpointAddress epAddress)
        {
            // Player-control counterpart of CreateRPClient, with the same binding name and
            // credentials.
            PlayerControlSoapClient pcClient = new PlayerControlSoapClient(new BasicHttpBinding("PlayerControlSoap"), epAddress);
            pcClient.ClientCredentials.UserName.UserName = userPass.username;
            pcClient.ClientCredentials.UserName.Password = userPass.password;
            return pcClient;
        }

        /// <summary>
        /// Checks FTP reachability with a GetDateTimestamp request on filePath. Address,
        /// unsupported-request and security errors go to the status bar; a WebException matters
        /// only when its message contains "Not logged in", which opens the password dialog and
        /// replaces userPass. Nothing is returned, so callers carry on either way.
        /// </summary>
        private void TestFtpConnection(string address, string filePath)
        {
            try
            {
                Uri testUri = new Uri("ftp://" + address + ":" + defaultFtpPort + "/" + filePath);
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(testUri);
                req.KeepAlive = false;
                req.Credentials = new NetworkCredential(userPass.username, userPass.password);
                req.Method = WebRequestMethods.Ftp.GetDateTimestamp;//this gets the date and time of the last modified file; a small request for detecting the connection
                // The response and stream are only opened and disposed; getting the response is
                // what sends the request.
                using (WebResponse webResponse = req.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                    {
                    }
                }
            }
            catch (UriFormatException ex)
            {
                statusBar.SetLabel("Invalid Address", StatusType.Error, ex.Message);
            }
            catch (NotSupportedException ex)
            {
                statusBar.SetLabel("FTP Request Is Not Supported", StatusType.Error, ex.Message);
            }
            catch (WebException ex)
            {
                if (ex.Message.Contains("Not logged in") == true)
                {
                    //Bring up password dialog
                    PasswordDlg pd = new PasswordDlg(userPass.username);
                    userPass = pd.ShowDialogWithResult();
                }
            }
            catch (System.Security.SecurityException ex)
            {
                statusBar.SetLabel("Security Error", StatusType.Error, ex.Message);
            }
        }
    }
}
