using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DorbeRex {
	internal static class Ssl {
		internal static void EnableTrustedHost(string host) {
			ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors) {
				//check for errors
				if (errors == SslPolicyErrors.None) {
					return true; //no problems = "yes we trust it"
				}
				else {
					//are we talking to host?
					HttpWebRequest req = sender as HttpWebRequest;
					if (req != null) {
						string requestHost = req.RequestUri.Host;
						//care about the host name only
						return host.Equals(requestHost, StringComparison.OrdinalIgnoreCase)
							|| host.StartsWith(requestHost + ":", StringComparison.OrdinalIgnoreCase)
							|| host.StartsWith(requestHost + "/", StringComparison.OrdinalIgnoreCase);
					}
					else {
						return false;
					}
				}				
			};
		}
	}
}
