/*
 * Checks the validation callback that Ssl.EnableTrustedHost installs by calling
 * ServicePointManager's callback directly, with a request as sender, no certificate or chain, and
 * a chosen set of policy errors.
 */
using System.Net;
using System.Net.Security;
using Xunit;

namespace DorbeRex
{
    public class SslTests
    {
        static bool Accepts(string trustedHost, object sender, SslPolicyErrors errors)
        {
            Ssl.EnableTrustedHost(trustedHost);
            return ServicePointManager.ServerCertificateValidationCallback(sender, null, null, errors);
        }

        static object Request(string url)
        {
            // Creating the request sends nothing; it only gives the callback a sender that carries
            // the URL.
            return WebRequest.Create(url);
        }

        [Fact]
        public void EnableTrustedHost_AcceptsOnlyThatHost()
        {
            // The host matches regardless of case, and chain errors are forgiven only for that
            // host.
            Assert.True(Accepts("plans.example", Request("https://PLANS.example/a"), SslPolicyErrors.RemoteCertificateChainErrors));
            Assert.False(Accepts("plans.example", Request("https://other.example/a"), SslPolicyErrors.RemoteCertificateChainErrors));
            // With no policy errors, any host passes.
            Assert.True(Accepts("plans.example", Request("https://other.example/a"), SslPolicyErrors.None));
        }

        [Fact]
        public void EnableTrustedHost_TakesPortOrPathAndRefusesOtherSenders()
        {
            // A port or path after the trusted host still lets its host match, while a shorter
            // host name or a plain string as sender is refused.
            Assert.True(Accepts("plans.example:8443", Request("https://plans.example:8443/"), SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.True(Accepts("plans.example/upload", Request("https://plans.example/"), SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.False(Accepts("plans.example:8443", Request("https://plans.exam/"), SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.False(Accepts("plans.example", "plans.example", SslPolicyErrors.RemoteCertificateNameMismatch));
        }
    }
}
