// Stand-in for nsoftware IPWorks Mime: builds a multipart MIME message from its parts
// (quoted-printable or base64), giving the content headers and the encoded body.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace nsoftware.IPWorks
{
    public enum MIMEPartEncodings { peBase64, peQuotedPrintable }

    public class MIMEPart
    {
        public string DecodedString { get; set; }
        public MIMEPartEncodings Encoding { get; set; }
        public string ContentType { get; set; }
        public Stream PartInputStream { get; set; }
        public string Name { get; set; }
        public string Filename { get; set; }
    }

    public class MIMEPartList : List<MIMEPart> { }

    public class Mime : Component
    {
        public Mime() { }

        /// <summary>
        /// The license key is stored but never read in this stub, so any value, or none, works
        /// here; the IPWorks component uses this key to check its runtime license.
        /// </summary>
        public string RuntimeLicense { get; set; }
        public MIMEPartList Parts { get; } = new MIMEPartList();
        public string MessageHeadersString { get; private set; } = "";
        public string Message { get; private set; } = "";

        public void ResetData()
        {
            Parts.Clear();
            MessageHeadersString = "";
            Message = "";
        }

        public void EncodeToString()
        {
            var boundary = Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            foreach (var part in Parts)
            {
                byte[] data;
                var contentType = part.ContentType ?? "application/octet-stream";
                if (part.PartInputStream != null)
                {
                    var copy = new MemoryStream();
                    part.PartInputStream.Position = 0;
                    part.PartInputStream.CopyTo(copy);
                    data = copy.ToArray();
                }
                else
                {
                    data = System.Text.Encoding.UTF8.GetBytes(part.DecodedString ?? "");
                    if (contentType.StartsWith("text/") && !contentType.Contains("charset"))
                        contentType += "; charset=\"utf-8\"";
                }
                if (!string.IsNullOrEmpty(part.Name))
                    contentType += "; name=\"" + part.Name + "\"";

                body.Append("--").Append(boundary).Append("\r\n");
                body.Append("Content-Type: ").Append(contentType).Append("\r\n");
                if (part.Encoding == MIMEPartEncodings.peQuotedPrintable)
                    body.Append("Content-Transfer-Encoding: quoted-printable\r\n");
                else
                    body.Append("Content-Transfer-Encoding: base64\r\n");
                if (!string.IsNullOrEmpty(part.Filename))
                    body.Append("Content-Disposition: attachment; filename=\"").Append(part.Filename).Append("\"\r\n");
                body.Append("\r\n");
                if (part.Encoding == MIMEPartEncodings.peQuotedPrintable)
                    body.Append(QuotedPrintable(data));
                else
                    body.Append(Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
                body.Append("\r\n");
            }
            body.Append("--").Append(boundary).Append("--\r\n");

            MessageHeadersString = "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"";
            Message = body.ToString();
        }

        // RFC 2045 6.7: line breaks become CRLF, lines are cut at 76 characters by a soft break.
        private static string QuotedPrintable(byte[] data)
        {
            var text = new StringBuilder();
            int line = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                if (b == '\n' || (b == '\r' && i + 1 < data.Length && data[i + 1] == '\n'))
                {
                    if (b == '\r')
                        i++;
                    text.Append("\r\n");
                    line = 0;
                    continue;
                }
                bool atLineEnd = i + 1 == data.Length || data[i + 1] == '\r' || data[i + 1] == '\n';
                string s = (b >= 33 && b <= 126 && b != '=') || ((b == ' ' || b == '\t') && !atLineEnd)
                    ? ((char)b).ToString()
                    : "=" + b.ToString("X2");
                if (line + s.Length > 75)
                {
                    text.Append("=\r\n");
                    line = 0;
                }
                text.Append(s);
                line += s.Length;
            }
            return text.ToString();
        }
    }
}
