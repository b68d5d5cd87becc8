using System;
using System.IO;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CommsLibrary;

namespace DraveLia
{
    /// <summary>
    /// Provides a simple dialog pop-up used to send or receive a file to or from another device
    /// that has an FTP server.
    /// </summary>
    public class FtpForm : Form
    {
        /// <summary>
        /// Describes whether the file will be received or sent.
        /// </summary>
        public enum Direction
        {
            /// <summary>
            /// Download the file from the remote device.
            /// </summary>
            Download,
            /// <summary>
            /// Upload the file to the remote device.
            /// </summary>
            Upload
        }

        /// <summary>
        /// Use FTP or HTTP communications.
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// Communicate using FTP.
            /// </summary>
            FTP,
            /// <summary>
            /// Communicate using HTTP.
            /// </summary>
            HTTP,
            Passive = FTP, Mode_PASV = FTP
        }

        /// <summary>
        /// Whether FTP or HTTP will be used for the file transfer.
        /// </summary>
        public Mode mode;
        /// <summary>
        /// Whether the selected file is to be downloaded from the remote device or to be uploaded to it instead.
        /// </summary>
        public Direction direction;
        /// <summary>
        /// Set this if the communications are unreliable and it is desired to retry automatically without
        /// having to prompt the user to do so.
        /// </summary>
        public bool retry;
        /// <summary>
        /// The number of retries to be made.
        /// </summary>
        public int retries;
        /// <summary>
        /// Whether the progress dialog should be shown or hidden. Default is to hide it and only show it if
        /// the transfer has not completed within five seconds.
        /// </summary>
        public bool hide=true;
        /// <summary>
        /// A more descriptive error message that can be displayed.
        /// </summary>
        public string progressDescription=string.Empty;
        /// <summary>
        /// Whether passive FTP (enhanced passive is not supported) is to be used (true) or
        /// active FTP (false).
        /// </summary>
        public bool usePassive=true;

        /// <summary>
        /// The username to login in the remote FTP server.
        /// </summary>
        public string userName
        {
            set { _userName=value; }
        }

        /// <summary>
        /// The password to login in the remote FTP server.
        /// </summary>
        public string password
        {
            set { _password=value; }
        }

        /// <summary>
        /// The server name.
        /// </summary>
        public string server="";
        /// <summary>
        /// The username to login in the remote FTP server.
        /// </summary>
        private string _userName="";
        /// <summary>
        /// The password to login in the remote FTP server.
        /// </summary>
        private string _password="";

        /// <summary>
        /// The filename on the remote server. This is separated from the folder name in 
        /// order to facilitate relative folders. A relative folder would be a folder name
        /// on the server that is relative to the local folder.
        /// </summary>
        public string serverFilename="";
        /// <summary>
        /// Read its documentation for the <see cref="serverFilename"/>.
        /// </summary>
        public string serverFolder="";
        /// <summary>
        /// Read its documentation for the <see cref="serverFilename"/>.
        /// </summary>
        public string localFolder="";
        /// <summary>
        /// Filename on this device. If this is empty then it defaults to the same
        /// filename as the one on the server.
        /// </summary>
        public string localFilename="";
        /// <summary>
        /// Result of the overall operation.
        /// </summary>
        private DialogResult result=DialogResult.Abort;
        /// <summary>
        /// Identifies that the local dialog has been cancelled.
        /// </summary>
        private bool cancelled=false;
        /// <summary>
        /// Whether no file transfer is in progress.
        /// </summary>
        private bool done=true;
        /// <summary>
        /// Number of bytes being transferred.
        /// </summary>
        private int contentLength=0;
        /// <summary>
        /// Transferred bytes.
        /// </summary>
        private int byteCount=0;
        /// <summary>
        /// Time of start of transfer.
        /// </summary>
        private DateTime start;
        /// <summary>
        /// The bind IP endpoint.
        /// </summary>
        private IPEndPoint ipe=null;

        /// <summary>
        /// Required by the designer.
        /// </summary>
        private System.ComponentModel.IContainer components=null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Initializes a new instance of the form.
        /// </summary>
        /// <param name="font">The font.</param>
        public FtpForm(Font font)
        {
            // A null font keeps the form's default font.
            if (font != null)
            {
                Font=font;
            }
            InitializeComponent();
        }

        /// <summary>
        /// Cancels the running thread.
        /// </summary>
        private void Cancel()
        {
            if (!IsDisposed)
            {
                // Invoke is synchronous, so the worker thread waits here until the UI thread has
                // run the call.
                if (InvokeRequired)
                { // Running on a thread outside the scope of the control.
                    Cancel0 c=new Cancel0(Cancel);
                    Invoke(c);
                    return;
                }
                // When no transfer is running, the dialog is closed. While one is running, only a
                // flag is set and the worker loop stops at its next 1024-byte block.
                if (done)
                {
                    Close();
                    return;
                }
                cancelled=true;
            }
        }

        /// <summary>
        /// Hides this dialog box.
        /// </summary>
        private void HideMe()
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                { // Running on a thread outside the scope of the control.
                    HideMe0 h=new HideMe0(HideMe);
                    Invoke(h);
                    return;
                }
                Hide();
            }
        }

        /// <summary>
        /// Shows this dialog box.
        /// </summary>
        private new void Show()
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                { // Running on a thread outside the scope of the control.
                    Show0 h=new Show0(Show);
                    Invoke(h);
                    return;
                }
                base.Show();
            }
        }

        /// <summary>
        /// Initializes the UI.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FtpForm_Shown(object sender,EventArgs e)
        {
            switch (direction)
            {
                case Direction.Download:
                    label2.Text=CommsStrings.FtpDownload;
                    break;
                default:
                    label2.Text=CommsStrings.FtpUpload;
                    // Only uploads change the title; downloads keep the designer title.
                    Text=CommsStrings.FtpConnecting;
                    break;
            }
            // The direction prefix set above is followed by the server file name.
            label2.Text+=serverFilename;
            label3.Text="";
            label4.Text="";
            label5.Text="";
            progressBar1.Value=0;
        }

        /// <summary>
        /// Updates the status of the transfer.
        /// </summary>
        private void UpdateStatus()
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                { // Running on a thread outside the scope of the control.
                    UpdateStatus0 c0=new UpdateStatus0(UpdateStatus);
                    Invoke(c0);
                    return;
                }
                // contentLength/bytesPerSecond estimates the total duration, and the elapsed time
                // is subtracted from it. For example, 2,000,000 of 10,000,000 bytes in 4 s gives
                // 500,000 B/s, a total of 20 s, and 16 s left.
                TimeSpan time=DateTime.Now-start;

                double bytesPerSecond=byteCount/time.TotalSeconds;
                // This is where a dialog hidden by ShowDialog becomes visible, once five seconds
                // have passed.
                if (time.TotalSeconds>=5 && Opacity==0)
                {
                    Opacity=1;
                }
                if (contentLength!=0)
                {
                    // Maximum is read only while the bar is still at 0. ShowDialog resets the bar
                    // on every retry, so each attempt picks up its own size.
                    if (progressBar1.Value==0)
                    {
                        progressBar1.Maximum=contentLength;
                    }
                    progressBar1.Value=byteCount;
                    double secondsLeft=(contentLength/bytesPerSecond)-time.TotalSeconds;
                    double hours=secondsLeft/3600;
                    double minutes=(secondsLeft-(Math.Floor(hours)*3600))/60;
                    double seconds=(secondsLeft-(Math.Floor(hours)*3600)-(Math.Floor(minutes)*60));
                    string timeLeft="";
                    if (hours>1)
                    {
                        timeLeft+=((int)(hours+1)).ToString()+CommsStrings.HoursLeft;
                    }
                    else if (minutes>1)
                    {
                        timeLeft+=((int)(minutes+1)).ToString()+CommsStrings.MinutesLeft;
                    }
                    else
                    {
                        timeLeft+=((int)seconds).ToString()+CommsStrings.SecondsLeft;
                    }
                    label3.Text=timeLeft;
                }
                double kiloBytes=bytesPerSecond/1024;
                if (direction==Direction.Download)
                {
                    label4.Text=CommsStrings.Downloading;
                    label5.Text=CommsStrings.Received;
                }
                else
                {
                    label4.Text=CommsStrings.Uploading;
                    label5.Text=CommsStrings.Sent;
                }
                // Above 1024 KB/s the rate is shown in MB/s. For example, 1,572,864 B/s is 1536
                // KB/s, shown as 1.5 MB/s.
                if (kiloBytes>1024)
                {
                    label4.Text+=CommsStrings.FtpTransferRate+(kiloBytes/1024).ToString("0.#")+CommsStrings.FtpMBperSecond;
                }
                else
                {
                    label4.Text+=CommsStrings.FtpTransferRate+kiloBytes.ToString("0.#")+CommsStrings.FtpKBperSecond;
                }
                // Above 1024 KB the amount transferred is shown in MB.
                double downloadedKB=byteCount/1024.0;
                if (downloadedKB>1024)
                {
                    label5.Text+=(downloadedKB/1024).ToString("0.#")+CommsStrings.MB+CommsStrings.of;
                }
                else
                {
                    label5.Text+=downloadedKB.ToString("0.#")+CommsStrings.KB+CommsStrings.of;
                }
                // The total size uses the same KB/MB switch as the amount transferred.
                double totalKB=contentLength/1024.0;
                if (totalKB>1024)
                {
                    label5.Text+=(totalKB/1024).ToString("0.#")+CommsStrings.MB;
                }
                else
                {
                    label5.Text+=totalKB.ToString("0.#")+CommsStrings.KB;
                }
            }
        }

        /// <summary>
        /// Shows the dialog and transfers the file. 
        /// </summary>
        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// Shows the dialog and transfers the file. 
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // Each pass repeats the whole transfer. It stops on success, when retry is false, or
            // when the user chooses Cancel in the prompt.
            do
            {
                // The labels and the bar are reset before each attempt, so a retry starts from a
                // clean display.
                label2.Text=CommsStrings.FtpCommunicating+serverFilename;
                label3.Text="";
                label4.Text="";
                label5.Text="";
                progressBar1.Value=0;

                // The worker starts before the modal loop. It ends the dialog itself by calling
                // Cancel once it has finished, so that call is what makes base.ShowDialog return.
                // The window is made first: a transfer that ends before it exists would otherwise close
                // (dispose) a form that ShowDialog has yet to show.
                if (!IsHandleCreated) CreateHandle();
                Thread thread=new Thread(thread_DoWork);
                done=false;
                cancelled=false;
                thread.Name="FTPForm.thread_DoWork";
                thread.Start();
                if (hide)
                {
                    // A hidden dialog stays invisible until UpdateStatus sees five seconds have
                    // passed, so short transfers never flash a window.
                    Opacity=0;
                }
                base.ShowDialog(owner);
                // The prompt appears only when automatic retry is on and the last attempt did not
                // succeed.
                if (retry && result!=DialogResult.OK)
                {
                    if (MessageBox.Show(owner,CommsStrings.FtpCommunicate,DraveLiaStrings.Error,MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.Cancel)
                    {
                        // Choosing Cancel clears retry, which ends the loop and returns the failed
                        // result.
                        retry=false;
                    }
                }
            } while (retry && result!=DialogResult.OK);
            return result;
        }

        /// <summary>
        /// Retrieves the path to the server file named in the form.
        /// </summary>
        /// <returns>The path to the server file.</returns>
        private string GetServerFolder()
        {
            // The folder and file name are joined into one server URI. The folder may be relative,
            // as described for serverFilename.
            return GetServerPath(serverFolder,serverFilename);
        }

        /// <summary>
        /// Builds the path on the server to a file in a folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="file">The file.</param>
        /// <returns>The full path on the server.</returns>
        private string GetServerPath(string folder,string file)
        {
            string uriString=CommsStrings.HTTPPrefix;
            if (mode==Mode.FTP)
            {
                uriString=CommsStrings.FtpPrefix;
            }
            uriString+=server+CommsStrings.FtpSlash;
            // An empty folder leaves out the folder part. The result is prefix + server +
            // separator + folder + separator + file.
            if (folder!="")
            {
                uriString+=folder+CommsStrings.FtpSlash;
            }
            // An empty file name leaves the path ending in the separator. ListFiles and
            // DeleteEmptyFolder use this to address the folder itself.
            uriString+=file;
            return uriString;
        }

        /// <summary>
        /// Thread procedure that does the copying so that the user can cancel copying.
        /// </summary>
        private void thread_DoWork()
        {
            // Runs on the worker thread. The result of the transfer is read from the result field,
            // not from a return value.
            if (direction==Direction.Download)
            {
                DownloadFile();
            }
            else
            {
                UploadFile();
            }
        }

        /// <summary>
        /// Lists the files in the named folder/directory in order to test connectivity to the server.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="files">Where the list of file names will be stored.</param>
        /// <returns>Whether listing the files succeeded.</returns>
        public bool ListFiles(string folder,ref string[] files)
        {
            bool result=false;
            try
            {
                FtpWebRequest ftpReq=(FtpWebRequest)WebRequest.Create(GetServerPath(folder,""));
                ftpReq.Method=CommsStrings.FtpListFilesMethod;
                ftpReq.Credentials=new NetworkCredential(_userName,_password);
                // A 10-second timeout keeps a connectivity test from blocking for long.
                ftpReq.Timeout=10000;
                InitFtpWebRequest(ftpReq.ServicePoint);
                FtpWebResponse response=(FtpWebResponse)ftpReq.GetResponse();
                Stream responseStream=response.GetResponseStream();
                StreamReader reader=new StreamReader(responseStream);
                string data=reader.ReadToEnd();
                reader.Close();
                response.Close();
                result=true;
                // files is assigned only on success. On failure the caller's array is left as it
                // was and false is returned. RemoveEmptyEntries makes an empty folder give a
                // zero-length array.
                files=data.Split(new string[] { CommsStrings.FtpReceivedStringSeparator },StringSplitOptions.RemoveEmptyEntries);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Deletes all the files in the folder and any sub-folders as well as the folder but only if the 
        /// contents can be completely removed.
        /// </summary>
        /// <param name="folder">The folder whose contents and itself are to be deleted.</param>
        /// <returns>Whether the contents were deleted or not.</returns>
        public bool DeleteFolder(string folder)
        {
            bool result=false;
            // Up to three passes are made, with a 5-second pause after each failed pass. Success
            // is judged only by a fresh listing that returns no entries. Cleanup calls are not
            // checked individually.
            for (int retryCount=0;retryCount<3 && !result;retryCount++)
            {
                string[] files=null;
                if (ListFiles(folder,ref files))
                {
                    foreach (string file in files)
                    {
                        // An entry that cannot be deleted as a file is treated as a sub-folder. It
                        // is emptied recursively, then removed.
                        if (DeleteFile(folder,file)==DialogResult.Abort)
                        {
                            DeleteFolder(folder+CommsStrings.FtpSlash+file);
                            DeleteEmptyFolder(folder+CommsStrings.FtpSlash+file);
                        }
                    }
                }
                result=ListFiles(folder,ref files) && files.Length==0;
                if (!result)
                {
                    Thread.Sleep(5000);
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the currently selected file from the server.
        /// </summary>
        /// <returns>Whether the delete succeeded or not.</returns>
        public DialogResult DeleteFile()
        {
            // The file named by serverFolder and serverFilename is the one deleted.
            return DeleteFile(serverFolder,serverFilename);
        }

        /// <summary>
        /// Deletes the named file from the server. This will be done by logging on to the server
        /// via FTP and deleting the file. The deletion will not occur if HTTP is being used rather
        /// than FTP. Deletion is not supported in that case.
        /// </summary>
        /// <param name="folder">The folder containing the file to be deleted.</param>
        /// <param name="file">The file to be deleted.</param>
        /// <returns>Whether the delete succeeded or not.</returns>
        public DialogResult DeleteFile(string folder,string file)
        {
            for (;;)
            {
                bool fail=false;
                try
                {
                    switch (mode)
                    {
                        case Mode.FTP:
                            FtpWebRequest ftpRequest=(FtpWebRequest)WebRequest.Create(GetServerPath(folder,file));
                            ftpRequest.Credentials=new NetworkCredential(_userName,_password);
                            ftpRequest.Method=CommsStrings.FtpDeleteMethod;
                            // The delete allows up to 100 seconds for a reply.
                            ftpRequest.Timeout=100000;
                            ftpRequest.KeepAlive=false;

                            InitFtpWebRequest(ftpRequest.ServicePoint);
                            FtpWebResponse itemResponse=(FtpWebResponse)ftpRequest.GetResponse();
                            // A status text of four characters or fewer has no message after the
                            // code, and is counted as a failure.
                            if (itemResponse.StatusDescription.Length<=4)
                            {
                                fail=true;
                            }
                            itemResponse.Close();
                            break;
                    }
                }
                catch (Exception)
                {
                    fail=true;
                }

                // Cancellation takes precedence over success. The outcome is also stored in the
                // shared result field.
                if (cancelled)
                {
                    result=DialogResult.Cancel;
                    break;
                }
                if (!fail)
                {
                    result=DialogResult.OK;
                    break;
                }
                result=DialogResult.Abort;
                break;
            }
            return result;
        }

        /// <summary>
        /// Deletes an empty server folder.
        /// This will be done by logging on to the server via FTP and deleting the folder. The deletion
        /// will not occur if HTTP is being used rather than FTP. Deletion is not supported
        /// in that case.
        /// </summary>
        /// <param name="folder">The folder to be deleted.</param>
        /// <returns>Whether the delete succeeded or not.</returns>
        public DialogResult DeleteEmptyFolder(string folder)
        {
            for (;;)
            {
                bool fail=false;
                try
                {
                    switch (mode)
                    {
                        case Mode.FTP:
                            FtpWebRequest ftpRequest=(FtpWebRequest)WebRequest.Create(GetServerPath(folder,""));
                            ftpRequest.Credentials=new NetworkCredential(_userName,_password);
                            ftpRequest.Method=CommsStrings.FtpRemoveDirectoryMethod;
                            ftpRequest.Timeout=100000;
                            // No persistent connection is kept after the folder is removed.
                            ftpRequest.KeepAlive=false;

                            // On the RNDIS device this binds the connection to the USB adapter's
                            // address.
                            InitFtpWebRequest(ftpRequest.ServicePoint);
                            FtpWebResponse itemResponse=(FtpWebResponse)ftpRequest.GetResponse();
                            if (itemResponse.StatusDescription.Length<=4)
                            {
                                fail=true;
                            }
                            itemResponse.Close();
                            break;
                    }
                }
                catch (Exception)
                {
                    fail=true;
                }

                if (cancelled)
                {
                    result=DialogResult.Cancel;
                    break;
                }
                if (!fail)
                {
                    result=DialogResult.OK;
                    break;
                }
                result=DialogResult.Abort;
                break;
            }
            return result;
        }

        /// <summary>
        /// Copies the file named in the form from a remote FTP or HTTP server to this device.
        /// </summary>
        /// <returns>Whether the download succeeded or not.</returns>
        public DialogResult DownloadFile()
        {
            for (;;)
            {
                bool fail=false;
                Stream responseStream=null;
                FileStream file=null;
                BinaryWriter bw=null;
                // prepStart holds the previous start time. On the first run that is the default
                // DateTime, so the first block already triggers a status update. After that,
                // updates are limited to about one per second.
                DateTime prepStart=start;
                start=DateTime.Now;
                done=false;
                string lFile;
                // An empty local name means the file keeps the server's name.
                if (localFilename=="")
                {
                    lFile=serverFilename;
                }
                else
                {
                    lFile=localFilename;
                }
                try
                {
                    // Data transfer
                    switch (mode)
                    {
                        case Mode.FTP:
                            FtpWebRequest ftpRequest=(FtpWebRequest)WebRequest.Create(GetServerFolder());
                            ftpRequest.Credentials=new NetworkCredential(_userName,_password);
                            ftpRequest.Method=CommsStrings.FtpGetFileSizeMethod;
                            ftpRequest.Timeout=10000;
                            // With no proxy, the size request connects straight to the device.
                            ftpRequest.Proxy=null;

                            InitFtpWebRequest(ftpRequest.ServicePoint);
                            FtpWebResponse itemResponse=(FtpWebResponse)ftpRequest.GetResponse();
                            // The size reply starts with a three-digit code and a space. Only a
                            // longer reply carries a size. For example, "213 1048576" gives a
                            // contentLength of 1048576.
                            if (itemResponse.StatusDescription.Length>4)
                            {
                                contentLength=int.Parse(itemResponse.StatusDescription.Substring(4));
                                itemResponse.Close();
                                ftpRequest=(FtpWebRequest)WebRequest.Create(GetServerFolder());
                                ftpRequest.Credentials=new NetworkCredential(_userName,_password);
                                ftpRequest.Method=CommsStrings.FtpDownloadFileMethod;
                                // KeepAlive false closes the control connection once this request
                                // completes.
                                ftpRequest.KeepAlive=false;
                                itemResponse=(FtpWebResponse)ftpRequest.GetResponse();
                                responseStream=itemResponse.GetResponseStream();
                            }
                            else
                            {
                                progressDescription=itemResponse.StatusDescription;
                                itemResponse.Close();
                                fail=true;
                            }
                            break;
                        default:
                            HttpWebRequest httpRequest=(HttpWebRequest)WebRequest.Create(GetServerFolder());
                            httpRequest.Method=CommsStrings.HTTPGetMethod;
                            HttpWebResponse webResponse=(HttpWebResponse)httpRequest.GetResponse();
                            // A missing or non-numeric Content-Length throws here. The general
                            // catch below then reports it as a failure.
                            contentLength=int.Parse(webResponse.Headers[CommsStrings.HTTPContentLength]);
                            responseStream=webResponse.GetResponseStream();
                            break;
                    }
                    if (!fail)
                    {
                        BinaryReader br=new BinaryReader(responseStream);
                        // FileMode.Create truncates any existing local file of the same name
                        // before the data is written.
                        file=new FileStream(localFolder+CommsStrings.FtpSlash+lFile,FileMode.Create);
                        bw=new BinaryWriter(file);
                        byteCount=0;

                        byte[] fileData;
                        do
                        {
                            fileData=br.ReadBytes(1024);
                            bw.Write(fileData);
                            byteCount+=fileData.GetUpperBound(0)+1;
                            TimeSpan time=DateTime.Now-prepStart;
                            if (time.TotalSeconds>=1)
                            {
                                UpdateStatus();
                                prepStart=DateTime.Now;
                            }
                        } while (!cancelled && fileData.GetUpperBound(0)==1023);
                        bw.Close();
                        file.Close();
                        file.Dispose();
                    }
                    else
                    {
                        fail=true;
                    }
                    // Data transfer
                } // try
                catch (EndOfStreamException)
                { // Normal response to a sucessful copy.
                    bw.Close();
                    file.Close();
                    file.Dispose();
                } // catch
                catch (Exception e)
                {
                    // The full exception text is kept for the caller to show.
                    progressDescription=e.ToString();
                    fail=true;
                    if (bw!=null)
                    {
                        bw.Close();
                    }
                    if (file!=null)
                    {
                        file.Close();
                        file.Dispose();
                    }
                } // catch
                finally
                {
                    if (responseStream!=null)
                    {
                        try
                        {
                            responseStream.Close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                if (cancelled)
                {
                    result=DialogResult.Cancel;
                }
                else if (!fail)
                {
                    result=DialogResult.OK;
                }
                else
                {
                    result=DialogResult.Abort;
                }
                // Cancellation and failure both remove the local file, so no partial download is
                // left behind.
                if (result!=DialogResult.OK)
                { // Get rid of any partially downloaded file.
                    if (File.Exists(localFolder+CommsStrings.FtpSlash+lFile))
                    {
                        try
                        {
                            File.Delete(localFolder+CommsStrings.FtpSlash+lFile);
                        }
                        catch (Exception e)
                        {
                            progressDescription=e.ToString();
                        }
                    }
                }

                // done must be true before Cancel runs. Cancel then closes the form, which ends
                // the modal ShowDialog. If done were still false, Cancel would only set the
                // cancelled flag and the dialog would stay open.
                done=true;
                Cancel();
                break;
            }

            return result;
        }

        /// <summary>
        /// Copies the file named in the form from this device to a remote FTP server.
        /// </summary>
        /// <returns>Whether the upload succeeded or not.</returns>
        public DialogResult UploadFile()
        {
            for (;;)
            {
                DateTime prepStart=start;
                start=DateTime.Now;
                done=false;
                string lFile;
                if (localFilename=="")
                {
                    lFile=serverFilename;
                }
                else
                {
                    lFile=localFilename;
                }
                // Data transfer
                bool fail=true;
                int doLoop=0;
                // doLoop++<=retries allows retries+1 attempts. For example, retries=2 gives three
                // attempts. Each attempt after the first waits 2 seconds.
                while (fail && !cancelled && doLoop++<=retries) // retries.
                {
                    Stream requestStream=null;
                    WebRequest webRequest=null;
                    BinaryReader br=null;
                    FileStream file=null;
                    BinaryWriter bw=null;
                    if (doLoop>1)
                    {
                        System.Threading.Thread.Sleep(2000); // 2 seconds.
                    }
                    try
                    {
                        // The file is found here to get its size. Its length becomes
                        // contentLength, the total shown by UpdateStatus.
                        string file2=localFolder+CommsStrings.FtpSlash2+lFile;
                        FileInfo fi=new FileInfo(file2);
                        contentLength=(int)fi.Length;
                        // Data transfer
                        switch (mode)
                        {
                            case Mode.FTP:
                                FtpWebRequest ftpRequest=(FtpWebRequest)WebRequest.Create(GetServerFolder());
                                ftpRequest.Credentials=new NetworkCredential(_userName,_password);
                                ftpRequest.Method=CommsStrings.FtpUploadFileMethod;
                                ftpRequest.KeepAlive=false;
                                ftpRequest.UsePassive=usePassive;
                                // Binding is set before the request stream opens the connection.
                                InitFtpWebRequest(ftpRequest.ServicePoint);
                                requestStream=ftpRequest.GetRequestStream();
                                break;
                            default:
                                HttpWebRequest httpRequest=(HttpWebRequest)WebRequest.Create(GetServerFolder());
                                httpRequest.Method=CommsStrings.HTTPPutMethod;
                                webRequest=httpRequest;
                                requestStream=httpRequest.GetRequestStream();
                                break;
                        }
                        // A zero-length file opens the request but writes nothing. It still counts
                        // as success.
                        if (contentLength>0)
                        { // Check for a zero length file.
                            bw=new BinaryWriter(requestStream);
                            file=new FileStream(localFolder+CommsStrings.FtpSlash+lFile,FileMode.Open,FileAccess.Read,FileShare.Read);
                            br=new BinaryReader(file);
                            byteCount=0;

                            byte[] fileData;
                            do
                            {
                                fileData=br.ReadBytes(1024);
                                bw.Write(fileData);
                                byteCount+=fileData.GetUpperBound(0)+1;
                                TimeSpan time=DateTime.Now-prepStart;
                                if (time.TotalSeconds>=1)
                                {
                                    UpdateStatus();
                                    prepStart=DateTime.Now;
                                }
                            } while (!cancelled && fileData.GetUpperBound(0)==1023);
                            br.Close();
                            bw.Close();
                            file.Close();
                            file.Dispose();

                            // Data transfer
                        }
                        if (webRequest!=null)
                        {
                            webRequest.GetResponse().Close();
                        }
                        fail=false;
                    } // try
                    catch (EndOfStreamException)
                    { // Normal response to a sucessful copy.
                        file.Close();
                        file.Dispose();
                        bw.Close();
                    } // catch
                    catch (Exception)
                    {
                        if (file!=null)
                        {
                            file.Close();
                            file.Dispose();
                        }
                        if (bw!=null)
                        {
                            // Closing the writer also closes the request stream, which can throw
                            // after a failed transfer. It is wrapped so the cleanup still
                            // finishes.
                            try
                            {
                                bw.Close();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    } // catch
                }
                // Data transfer

                if (cancelled)
                {
                    result=DialogResult.Cancel;
                }
                else if (!fail)
                {
                    result=DialogResult.OK;
                }
                else
                {
                    result=DialogResult.Abort;
                }

                // Same ordering as in DownloadFile: done first, then Cancel closes the dialog so
                // ShowDialog can return.
                done=true;
                Cancel();
                break;
            }

            return result;
        }

        /// <summary>
        /// Creates a folder on the FTP server.
        /// </summary>
        /// <returns>Whether the operation succeeded (true) or not (false).</returns>
        public bool CreateServerFolder()
        {
            bool suc=false;
            // Get the object used to communicate with the server.
            switch (mode)
            {
                case Mode.FTP:
                    int attempts=0;
                    // Up to retries+1 attempts are made. In HTTP mode nothing is attempted and
                    // false is returned.
                    while (!suc && !cancelled && attempts++<=retries)
                    {
                        try
                        {
                            // The combined serverFolder and serverFilename is created as the
                            // directory.
                            FtpWebRequest request=(FtpWebRequest)WebRequest.Create(GetServerFolder());
                            request.Credentials=new NetworkCredential(_userName,_password);
                            request.Method=CommsStrings.FtpMakeDirectoryMethod;
                            FtpWebResponse response=(FtpWebResponse)request.GetResponse();
                            response.Close();
                            suc=true;
                        }
                        catch (Exception)
                        { // Absorbing exceptions is necessary to not fail creating the folder because the folder exists.
                        }
                    }
                    break;
            }
            return suc;
        }

        /// <summary>
        /// Initializes an FTP web request.
        /// </summary>
        /// <param name="sp">The service point to be initialized.</param>
        private void InitFtpWebRequest(ServicePoint sp)
        {
            // Only connections to the RNDIS data logger are steered through a fixed local address;
            // for any other server the service point is left unchanged. Windows Mobile does not
            // pick the right local address for that device by itself.
            if (server==CoherentUsb.DataLoggerRNDIS)
            { // Windows Mobile won't use the correct IP address for the RNDIS device.
                // The endpoint is cached in the field, so the interface search runs only once per
                // form. Later calls reuse the address already found.
                IPEndPoint tempIpe=ipe;

                if (tempIpe==null)
                {
                    NetworkInterface[] nics=NetworkInterface.GetAllNetworkInterfaces();
                    foreach (NetworkInterface nic in nics)
                    {
                        // The first interface that is up, is Ethernet and has this description
                        // wins. The ipe==null test stops later adapters from replacing it.
                        if (nic.OperationalStatus==OperationalStatus.Up
                          && nic.NetworkInterfaceType.Equals(NetworkInterfaceType.Ethernet)
                          && ipe==null
                          && nic.Description.Contains("IEEE 802.3 USB Adapter"))
                        {
                            foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
                            {
                                if (ip.Address.AddressFamily!=AddressFamily.InterNetwork)
                                {
                                    continue;
                                }
                                if (ipe==null)
                                {
                                    // Port 0 lets the stack choose the local port, so only the
                                    // local address is fixed.
                                    ipe=new IPEndPoint(ip.Address,0);
                                }
                            }
                        }
                    }
                }
                if (ipe!=null)
                {
                    // A ServicePoint is shared by requests to the same host. Once this delegate is
                    // set, later connections to that host also bind to this address.
                    sp.BindIPEndPointDelegate=new BindIPEndPoint(BindIPEndPointCallback);
                }
            }
        }
        /// <summary>
        /// Designer generated code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components!=null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1=new System.Windows.Forms.Button();
            this.label2=new System.Windows.Forms.Label();
            this.progressBar1=new System.Windows.Forms.ProgressBar();
            this.label3=new System.Windows.Forms.Label();
            this.label4=new System.Windows.Forms.Label();
            this.label5=new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location=new System.Drawing.Point(109,100);
            this.button1.Name="button1";
            this.button1.Size=new System.Drawing.Size(75,23);
            this.button1.TabIndex=0;
            this.button1.Text="Cancel";
            this.button1.UseVisualStyleBackColor=true;
            this.button1.Click+=new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize=true;
            this.label2.Location=new System.Drawing.Point(12,9);
            this.label2.Name="label2";
            this.label2.Size=new System.Drawing.Size(94,13);
            this.label2.TabIndex=1;
            this.label2.Text="Downloading file: ";
            // 
            // progressBar1
            // 
            this.progressBar1.Location=new System.Drawing.Point(12,30);
            this.progressBar1.Name="progressBar1";
            this.progressBar1.Size=new System.Drawing.Size(268,23);
            this.progressBar1.TabIndex=2;
            // 
            // label3
            // 
            this.label3.AutoSize=true;
            this.label3.Location=new System.Drawing.Point(12,82);
            this.label3.Name="label3";
            this.label3.Size=new System.Drawing.Size(87,13);
            this.label3.TabIndex=1;
            this.label3.Text="Received 0 of 0 kb";
            // 
            // label4
            // 
            this.label4.AutoSize=true;
            this.label4.Location=new System.Drawing.Point(12,69);
            this.label4.Name="label4";
            this.label4.Size=new System.Drawing.Size(85,13);
            this.label4.TabIndex=1;
            this.label4.Text="Downloading at 0";
            // 
            // label5
            // 
            this.label5.AutoSize=true;
            this.label5.Location=new System.Drawing.Point(12,56);
            this.label5.Name="label5";
            this.label5.Size=new System.Drawing.Size(76,13);
            this.label5.TabIndex=1;
            this.label5.Text="Unknown time";
            // 
            // FtpForm
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize=new System.Drawing.Size(292,135);
            this.ControlBox=false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.MaximumSize=new System.Drawing.Size(308,173);
            this.MinimumSize=new System.Drawing.Size(308,173);
            this.Name="FtpForm";
            this.Text="Communicating";
            this.Shown+=new System.EventHandler(this.FtpForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Handles cancel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender,EventArgs e)
        {
            // While a transfer is running this only sets the cancel flag; otherwise it closes the
            // dialog.
            Cancel();
        }

        /// <summary>
        /// Handles the delegate for Binding the IP end point.
        /// </summary>
        /// <param name="servicePoint">The service point.</param>
        /// <param name="remoteEndPoint">The remote end point.</param>
        /// <param name="retryCount">The retry count.</param>
        /// <returns>The IP end point.</returns>
        private IPEndPoint BindIPEndPointCallback(ServicePoint servicePoint,IPEndPoint remoteEndPoint,int retryCount)
        {
            // The same endpoint is returned whatever retryCount is, so every connection attempt
            // binds to the same local address.
            return ipe;
        }

        /// <summary>
        /// Allows the Cancel() method to be invoked from a thread outside the scope
        /// of the form.
        /// </summary>
        private delegate void Cancel0();
        /// <summary>
        /// Allows the HideMe() method to be invoked from a thread outside the scope
        /// of the form.
        /// </summary>
        private delegate void HideMe0();
        /// <summary>
        /// Allows the Show() method to be invoked from a thread outside the scope
        /// of the form.
        /// </summary>
        private delegate void Show0();
        /// <summary>
        /// Allows the UpdateStatus() method to be invoked from a thread outside the scope
        /// of the form.
        /// </summary>
        private delegate void UpdateStatus0();
    }
}
