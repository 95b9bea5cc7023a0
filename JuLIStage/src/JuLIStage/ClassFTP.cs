/*
 * Wraps FtpWebRequest calls against one host and one credential pair. The constructor fixes both
 * once, and every public call builds a fresh request through Request. Each call runs that request
 * inside a try block and turns any exception into false, or into a possibly partial array. Calls
 * share no other state and can run in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace JuLIStage
{
    /// <summary>
    /// The FTP account the program downloads VersionInfo.xml from and uploads logs to. Paths are
    /// relative to the host ("ftp://server"); every call returns false or an empty list on failure.
    /// </summary>
    public class ClassFTP
    {
        private readonly string m_Host;
        private readonly NetworkCredential m_Credential;

        public ClassFTP(string host, string user, string password)
        {
            m_Host = host.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? host : "ftp://" + host;
            m_Credential = new NetworkCredential(user, password);
        }

        private FtpWebRequest Request(string remotePath, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(m_Host.TrimEnd('/') + "/" + remotePath.TrimStart('/'));
            request.Method = method;
            request.Credentials = m_Credential;
            request.UseBinary = true;
            // KeepAlive false closes the control connection after each request, so no connection
            // is reused between calls.
            request.KeepAlive = false;
            return request;
        }

        // handle: the window that shows the progress; not used.
        public bool download(string remoteFile, string localFile, IntPtr handle)
        {
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)Request(remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream file = new FileStream(localFile, FileMode.Create))
                {
                    stream.CopyTo(file);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool upload(string remoteFile, string localFile)
        {
            try
            {
                FtpWebRequest request = Request(remoteFile, WebRequestMethods.Ftp.UploadFile);
                using (Stream stream = request.GetRequestStream())
                using (FileStream file = File.OpenRead(localFile))
                {
                    file.CopyTo(stream);
                }
                // The request stream is closed before this point, which completes the upload;
                // GetResponse then surfaces any server error as an exception, giving false.
                using (request.GetResponse())
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string[] directoryListSimple(string directory)
        {
            List<string> names = new List<string>();
            try
            {
                using (FtpWebResponse response = (FtpWebResponse)Request(directory, WebRequestMethods.Ftp.ListDirectory).GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Entries may come back with a path; the trailing slash is dropped and
                        // only the part after the last slash is kept, so "logs/sub/" becomes
                        // "sub".
                        if (line.Length > 0) names.Add(line.TrimEnd('/').Substring(line.TrimEnd('/').LastIndexOf('/') + 1));
                    }
                }
            }
            catch (Exception)
            {
            }
            // A failure midway returns the names read so far, so an empty array does not prove the
            // directory is empty.
            return names.ToArray();
        }

        public bool createDirectory(string directory)
        {
            try
            {
                // Any error reply makes GetResponse throw, so a directory the server refuses to
                // create gives false.
                using (Request(directory, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
