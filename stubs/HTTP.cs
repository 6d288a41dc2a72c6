// Replacement for the HTTP library: a GET request and its response, through System.Net's HTTP client.
using System.IO;
using System.Net;

namespace HTTP {
	public class WebRequest {
		private HttpWebRequest request;

		public WebRequest(string url) {
			request = (HttpWebRequest)System.Net.WebRequest.Create(url);
		}

		// Sends the request; a server that can't be reached or answers with an error throws.
		public object GetResponse() {
			return request.GetResponse();
		}
	}

	public class WebResponse {
		public object Value;

		public string GetString() {
			using (StreamReader reader = new StreamReader(((System.Net.WebResponse)Value).GetResponseStream())) {
				return reader.ReadToEnd();
			}
		}

		public void Close() {
			((System.Net.WebResponse)Value).Close();
		}
	}
}
