// Replacement for the FTP library: fetches and stores files on an FTP server through FtpWebRequest.
using System.IO;
using System.Net;

namespace FTP {
	public class FTP {
		private string server;
		private NetworkCredential login;

		public void Open(string server, string user, string password) {
			this.server = server;
			login = new NetworkCredential(user, password);
		}

		private FtpWebRequest Request(string remote, string method) {
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + server + "/" + remote);
			request.Credentials = login;
			request.Method = method;
			request.UseBinary = true;
			return request;
		}

		public void GetFile(string remote, string local) {
			using (WebResponse response = Request(remote, WebRequestMethods.Ftp.DownloadFile).GetResponse())
			using (Stream from = response.GetResponseStream())
			using (Stream to = File.Create(local)) {
				from.CopyTo(to);
			}
		}

		public void PutFile(string local, string remote) {
			FtpWebRequest request = Request(remote, WebRequestMethods.Ftp.UploadFile);
			using (Stream from = File.OpenRead(local))
			using (Stream to = request.GetRequestStream()) {
				from.CopyTo(to);
			}
			request.GetResponse().Close();
		}

		public void Close() {
			login = null;
		}
	}
}
