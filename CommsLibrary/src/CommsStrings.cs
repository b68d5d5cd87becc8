/*
 * Holds the public static words that build transfer addresses and commands (URL prefixes, path
 * separators, FTP and HTTP method names, the content length header name) and the pieces that are
 * joined into progress texts for amounts, time left and transfer rate. The fields are neither
 * const nor readonly, so any code can reassign one at run time and every later reader sees the new
 * value.
 */
namespace CommsLibrary
{
    /// <summary>
    /// The protocol words and progress texts of the file transfers (FtpForm).
    /// </summary>
    public static class CommsStrings
    {
        public static string FtpPrefix = "ftp://";
        public static string HTTPPrefix = "http://";
        public static string FtpSlash = "/";
        public static string FtpSlash2 = "/";
        /// <summary>
        /// The CR LF pair, kept as one two-character string.
        /// </summary>
        public static string FtpReceivedStringSeparator = "\r\n";
        public static string FtpListFilesMethod = "NLST";
        public static string FtpDeleteMethod = "DELE";
        public static string FtpGetFileSizeMethod = "SIZE";
        public static string FtpDownloadFileMethod = "RETR";
        public static string FtpUploadFileMethod = "STOR";
        public static string FtpMakeDirectoryMethod = "MKD";
        public static string FtpRemoveDirectoryMethod = "RMD";
        public static string HTTPGetMethod = "GET";
        public static string HTTPPutMethod = "PUT";
        public static string HTTPContentLength = "Content-Length";
        public static string Downloading = "Downloading";
        public static string Uploading = "Uploading";
        public static string Received = "Received";
        public static string Sent = "Sent";
        /// <summary>
        /// The unit and joining pieces carry their own spaces, so they can be concatenated directly
        /// after numbers; for example 12 + KB + of + 40 + KB gives "12 KB of 40 KB".
        /// </summary>
        public static string KB = " KB";
        public static string MB = " MB";
        public static string of = " of ";
        public static string HoursLeft = " hours left ";
        public static string MinutesLeft = " minutes left ";
        /// <summary>
        /// SecondsLeft alone has no trailing space.
        /// </summary>
        public static string SecondsLeft = " seconds left";
        public static string FtpTransferRate = ", transfer rate ";
        public static string FtpKBperSecond = " KB/s";
        public static string FtpMBperSecond = " MB/s";
        public static string FtpDownload = "Download";
        public static string FtpUpload = "Upload";
        public static string FtpConnecting = "Connecting";
        public static string FtpCommunicating = "Communicating";
        public static string FtpCommunicate = "Communicate";
    }
}
