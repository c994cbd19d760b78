// Stand-in for ARES, the Czech business register (http://wwwinfo.mfcr.cz/cgi-bin/ares/darv_bas.cgi).
// Answers the basic extract (darv_bas) for the IC asked from the companies in ares.xml in the data
// folder, a document in the same XML as the answers (one are:Odpoved with its D:VBAS per company);
// an IC not there is answered with the register's error element and no VBAS.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Services.Stubs.Http;

namespace Services.Stubs
{
    public class AresService
    {
        public const string Host = "wwwinfo.mfcr.cz";
        public const string Path = "/cgi-bin/ares/darv_bas.cgi";

        private static readonly XNamespace Are = "http://wwwinfo.mfcr.cz/ares/xml_doc/schemas/ares/ares_answer_basic/v_1.0.3";
        private static readonly XNamespace D = "http://wwwinfo.mfcr.cz/ares/xml_doc/schemas/ares/ares_datatypes/v_1.0.3";

        private readonly string dataFolder;

        public AresService(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public HttpResponse Handle(HttpRequest request)
        {
            string ico = (request.Url.Query.TrimStart('?').Split('&').Where(p => p.StartsWith("ico="))
                .Select(p => Uri.UnescapeDataString(p.Substring(4))).FirstOrDefault() ?? string.Empty).Trim().TrimStart('0');
            XDocument data = XDocument.Load(System.IO.Path.Combine(dataFolder, "ares.xml"));
            XElement odpoved = data.Root.Elements(Are + "Odpoved")
                .FirstOrDefault(o => ico.Length > 0 && (string)o.Element(D + "VBAS").Element(D + "ICO") != null
                    && ((string)o.Element(D + "VBAS").Element(D + "ICO")).TrimStart('0') == ico);
            if (odpoved == null)
            {
                odpoved = new XElement(Are + "Odpoved",
                    new XElement(D + "PID", 0),
                    new XElement(D + "E", new XElement(D + "EK", 1), new XElement(D + "ET", "Nenalezen žádný ekonomický subjekt")));
            }
            XDocument answer = new XDocument(new XElement(Are + "Ares_odpovedi",
                new XAttribute(XNamespace.Xmlns + "are", Are),
                new XAttribute(XNamespace.Xmlns + "D", D),
                new XAttribute("odpoved_datum_cas", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
                new XAttribute("odpoved_pocet", 1),
                new XAttribute("odpoved_typ", "Basic"),
                odpoved));
            using (MemoryStream ms = new MemoryStream())
            {
                answer.Save(new StreamWriter(ms, new UTF8Encoding(false)) { AutoFlush = true });
                return new HttpResponse { ContentType = "text/xml; charset=UTF-8", Body = ms.ToArray() };
            }
        }
    }
}
