/*
 * Builds a compressed result in the form this test expects: a WSDataResult with one event is
 * XML-serialized into a gzip stream, and the bytes go into WSCompressedDataResult.Data.
 * DataExtractor.ExtractData must undo both steps and give back the code and the event's fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using TorvoVan.IRM.SyncService.DataContracts;
using Xunit;

namespace IRMonitor.Tests.Clients
{
    public class DataExtractorTests
    {
        [Fact]
        public void ExtractData_ReadsTheCompressedResult()
        {
            Guid rizeni = Guid.NewGuid();
            WSDataResult data = new WSDataResult();
            data.Code = 0;
            data.Udalosti = new List<WSInsolvencniRizeniUdalost>();
            data.Udalosti.Add(new WSInsolvencniRizeniUdalost { InsolvencniRizeniID = rizeni, Udid = 42, Oddil = "A", DokumentUri = "http://isir.example/doc/42" });

            WSCompressedDataResult cdr = new WSCompressedDataResult();
            using (MemoryStream ms = new MemoryStream())
            {
                // The GZipStream is disposed before ms.ToArray so its trailer is written; reading
                // the array inside the using block would give a cut-off stream.
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    new XmlSerializer(typeof(WSDataResult)).Serialize(gz, data);
                }
                cdr.Data = ms.ToArray();
            }

            WSDataResult result = DataExtractor.ExtractData(cdr);

            Assert.Equal(0, result.Code);
            WSInsolvencniRizeniUdalost udalost = Assert.Single(result.Udalosti);
            Assert.Equal(rizeni, udalost.InsolvencniRizeniID);
            Assert.Equal(42, udalost.Udid);
            Assert.Equal("http://isir.example/doc/42", udalost.DokumentUri);
        }
    }
}
