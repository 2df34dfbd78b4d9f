/*
 * Uploads a string to an FTP server. The text is encoded as UTF-8 and sent as the body of one
 * passive, binary upload request to location followed by fileName, then the server's status line
 * is written to the console.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Drararel.Framework.Core.FTP
{
    public class FTPHelper
    {
        public static void UploadFile(string username, string password, string location, string filePath, string fileName, string xml = "")
        {
            // location and fileName are joined with no separator, so location must already end
            // with '/' for the file to land inside that directory.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(location + fileName);

            request.Credentials = new NetworkCredential(username, password);
            request.UsePassive = true;
            request.UseBinary = true;
            request.Timeout = 1000000000;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 1000000000;
            request.Method = WebRequestMethods.Ftp.UploadFile;

            // The default empty xml produces a zero-length file.
            byte[] fileContents = Encoding.UTF8.GetBytes(xml);
            var stream = new MemoryStream(fileContents);
           
            request.ContentLength = fileContents.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(fileContents, 0, fileContents.Length);
            }

            // GetResponse finishes the upload and throws WebException if the server rejects it.
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                Console.WriteLine("Upload File Complete, status " + response.StatusDescription);
            }
        }
    }
}
