/*
 * Builds HttpClient instances that pin server certificates per host. config installs
 * ValidateServerCertificateAND as the handler's validation callback, so each TLS handshake
 * re-reads the pinning JSON from SSLRemoteConfigValues.Instance. The callback picks the first
 * domain entry whose Domain occurs in the request host. It accepts only if system validation
 * passed and some chain certificate's SHA-256 fingerprint is listed in that entry's Keys. Entries
 * marked Exclude, and one fixed sign-in address, fall back to plain system validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Data.models.Security;

namespace Data.services.Base
{
    public static class ServicePointConfiguration
    {
        public static List<SSLPinningKeys.DomainList> iSSLValues;

        /// <summary>
        /// Creates an HttpClient whose server certificates are validated against the pinning keys
        /// of the remote configuration.
        /// </summary>
        /// <param name="SSLValues">Not used; the pinning keys are read from the remote configuration.</param>
        public static HttpClient config(List<SSLPinningKeys.DomainList> SSLValues = null)
		{
            return new HttpClient(new HttpClientHandler()
            {
                ServerCertificateCustomValidationCallback = ValidateServerCertificateAND,
            });
        }
        /// <summary>
        /// Returning true accepts the server certificate; sender is cast to the HttpRequestMessage
        /// that HttpClientHandler passes for the request being sent.
        /// </summary>
        private static bool ValidateServerCertificateAND(
            object sender,
            X509Certificate cert,
            X509Chain chain,
            System.Net.Security.SslPolicyErrors policy)
        {
            {
                bool valid = false;
                var request = (HttpRequestMessage)sender;
                var config = SSLPinningKeysAND.FromJson(SSLRemoteConfigValues.Instance.SSLValues);
                SSLPinningKeysAND.DomainItem petition = null;

                // Matching is by substring and the first hit wins, so an entry "example.com" also
                // matches "api.example.com"; the order of DomainList decides which keys apply.
                foreach (var dom in config.DomainList)
                {
                    if (request.RequestUri.Host.Contains(dom.Domain))
                    {
                        petition = dom;
                        break;
                    }
                }


                try
                {
                    if (request.RequestUri.ToString().Contains("https://accounts.sso-login.example"))
                    {
                        return policy == System.Net.Security.SslPolicyErrors.None;
                    }

                    // A null or empty chain skips all checks and returns false.
                    if (chain != null && chain.ChainElements.Count > 0)
                    {
                        // Hosts with no matching entry are rejected even when system validation
                        // succeeded.
                        if (petition == null) {
                            return valid;
                        }

                        if (petition.Exclude)
                        {
                            valid = policy == System.Net.Security.SslPolicyErrors.None;
                            return valid;
                        }

                        // Pinning only adds to system validation: any policy error rejects before
                        // fingerprints are compared.
                        if (policy != System.Net.Security.SslPolicyErrors.None)
                        {
                            return valid;
                        }

                        // Every element from leaf to root is tried, so pinning an intermediate or
                        // root key accepts every certificate issued under it.
                        foreach (var chainElement in chain.ChainElements)
                        {
                            byte[] hash = System.Security.Cryptography.SHA256.Create().ComputeHash(chainElement.Certificate.RawData);
                            // Bytes 0x0A,0xFF become "0A-FF" and then "0AFF", giving 64 uppercase
                            // hex characters for a SHA-256 hash.
                            var sha256Representation = BitConverter.ToString(hash).Replace("-", "").ToUpper();
                            // Case is ignored, so keys may be stored in either case.
                            var noKeyMatches = petition.Keys.All(x => !String.Equals(x, sha256Representation, StringComparison.CurrentCultureIgnoreCase));

                            if (!noKeyMatches)
                            {
                                valid = true;
                                return valid;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("ServiceBase::ValidateServerCertificateAND-> " + ex.Message);
                }

                // Exceptions inside the try are logged and end here, so a failing check rejects
                // the connection.
                return valid;
            }
        }

        /// <summary>
        /// Produces the same uppercase hex SHA-256 format from one certificate's DER export.
        /// </summary>
        private static string getSHA256hex(X509Certificate cert)
        {
            var sha256 = System.Security.Cryptography.SHA256.Create();
            byte[] localCertRawData = cert.Export(X509ContentType.Cert);
            var localCertHash = sha256.ComputeHash(localCertRawData);

            string sha256Representation = BitConverter.ToString(localCertHash).Replace("-", "").ToUpper();
            return sha256Representation;
        }

    }
}
