// Stand-in: SOAP 1.1 core for the stand-in WCF services (BasicHttpBinding clients). Reads the
// operation and its arguments from the envelope and writes the result with DataContractSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Services.Stubs.Http
{
    /// <summary>
    /// Argumenty operace (prvky v tele SOAP zpravy).
    /// </summary>
    public class SoapArguments
    {
        private readonly XElement operation;

        public SoapArguments(XElement operation)
        {
            this.operation = operation;
        }

        private XElement Element(string name)
        {
            return operation.Elements().FirstOrDefault(e => e.Name.LocalName == name);
        }

        public string String(string name)
        {
            XElement e = Element(name);
            return e == null ? null : e.Value;
        }

        public bool Bool(string name)
        {
            return XmlConvert.ToBoolean(String(name) ?? "false");
        }

        public Guid Guid(string name)
        {
            return new Guid(String(name));
        }

        public DateTime DateTime(string name)
        {
            return XmlConvert.ToDateTime(String(name), XmlDateTimeSerializationMode.RoundtripKind);
        }

        /// <summary>
        /// Seznam dvojic klic/hodnota (List&lt;KeyValuePair&lt;Guid, DateTime&gt;&gt;).
        /// </summary>
        public List<KeyValuePair<Guid, DateTime>> GuidDateTimePairs(string name)
        {
            XElement e = Element(name);
            if (e == null)
                return new List<KeyValuePair<Guid, DateTime>>();
            return e.Elements().Select(p => new KeyValuePair<Guid, DateTime>(
                new Guid(p.Elements().First(k => k.Name.LocalName == "key").Value),
                XmlConvert.ToDateTime(p.Elements().First(v => v.Name.LocalName == "value").Value, XmlDateTimeSerializationMode.RoundtripKind))).ToList();
        }

        public Guid[] Guids(string name)
        {
            XElement e = Element(name);
            return e == null ? new Guid[0] : e.Elements().Select(g => new Guid(g.Value)).ToArray();
        }
    }

    /// <summary>
    /// Sluzba s operacemi v jednom jmennem prostoru kontraktu.
    /// </summary>
    public abstract class SoapService
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly string ns;
        private readonly Dictionary<string, Func<SoapArguments, object>> operations = new Dictionary<string, Func<SoapArguments, object>>();

        protected SoapService(string contractNamespace)
        {
            ns = contractNamespace;
        }

        protected void Operation(string name, Func<SoapArguments, object> op)
        {
            operations[name] = op;
        }

        public HttpResponse Handle(HttpRequest request)
        {
            XDocument envelope = XDocument.Load(new MemoryStream(request.Body));
            XElement op = envelope.Root.Element(XName.Get("Body", SoapNs)).Elements().First();
            Func<SoapArguments, object> handler;
            // The operation is picked by the local name and namespace of the first child of the
            // SOAP Body. The SOAPAction header, which WCF's BasicHttpBinding dispatches on by
            // default, is never read.
            if (op.Name.NamespaceName != ns || !operations.TryGetValue(op.Name.LocalName, out handler))
                return Fault("Neznama operace " + op.Name);

            object result = handler(new SoapArguments(op));

            using (MemoryStream ms = new MemoryStream())
            {
                using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("s", "Envelope", SoapNs);
                    w.WriteStartElement("Body", SoapNs);
                    w.WriteStartElement(op.Name.LocalName + "Response", ns);
                    if (result != null)
                        new DataContractSerializer(result.GetType(), op.Name.LocalName + "Result", ns).WriteObject(w, result);
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                return new HttpResponse { ContentType = "text/xml; charset=utf-8", Body = ms.ToArray() };
            }
        }

        private static HttpResponse Fault(string message)
        {
            string xml = "<s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>"
                + System.Security.SecurityElement.Escape(message) + "</faultstring></s:Fault></s:Body></s:Envelope>";
            return new HttpResponse { Status = 500, ContentType = "text/xml; charset=utf-8", Body = Encoding.UTF8.GetBytes(xml) };
        }
    }
}
