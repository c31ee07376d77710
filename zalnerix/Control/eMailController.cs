/*
 * Builds a mailto URI from recipient lists, subject and body for the default mail client.
 * Recipients are joined with an encoded comma and space. The anyAdded flag makes the first
 * optional field open the query with '?' and each later field follow with '&'.
 */
using System;
using System.Net;
using System.Text;

namespace zalnerix.Control
{
    /// <summary>
    /// Use this to open default e-mail client
    /// </summary>
    class eMailController
    {
        public string GetMailTo(string[] receivers, string[] ccs, string[] bccs, string subject, string body)
        {
            if (receivers == null)
                throw new ArgumentNullException(nameof(receivers));

            if (receivers.Length == 0)
                throw new ArgumentOutOfRangeException(nameof(receivers));

            var sb = new StringBuilder();

            sb.Append("mailto:");
            // Addresses are inserted without encoding; only subject and body go through
            // EncodeMailToString.
            sb.Append(string.Join(",%20", receivers));

            var anyAdded = false;
            if (ccs != null && ccs.Length > 0)
            {
                anyAdded = true;
                sb.Append("?cc=");
                sb.Append(string.Join(",%20", ccs));
            }

            if (bccs != null && bccs.Length > 0)
            {
                if (anyAdded)
                {
                    sb.Append("&bcc=");
                }
                else
                {
                    sb.Append("?bcc=");
                    anyAdded = true;
                }

                sb.Append(string.Join(",%20", bccs));
            }
            // For example, receivers ["a@x"], no ccs, bccs ["b@x"] and subject "Hi there" give
            // mailto:a@x?bcc=b@x&subject=Hi%20there.
            if (!string.IsNullOrEmpty(subject))
            {
                if (anyAdded)
                {
                    sb.Append("&subject=");
                }
                else
                {
                    sb.Append("?subject=");
                    anyAdded = true;
                }

                sb.Append(EncodeMailToString(subject));
            }

            if (!string.IsNullOrEmpty(body))
            {
                if (anyAdded)
                {
                    sb.Append("&body=");
                }
                else
                {
                    sb.Append("?body=");
                    anyAdded = true;
                }

                sb.Append(EncodeMailToString(body));
            }

            return sb.ToString();
        }

        private string EncodeMailToString(string s)
        {
            // UrlEncode turns spaces into '+', which mail clients may show literally, so they
            // become %20. A literal plus is already encoded as %2B and is left alone.
            return WebUtility.UrlEncode(s).Replace("+", "%20");
        }
    }
}
