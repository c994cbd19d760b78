// Stand-in for the insolvency register's document downloads named by the events' DokumentURI
// (http://isir.justice.example/doc/<file>): the files are served from documents/ in the data folder.
using System;
using System.IO;
using Services.Stubs.Http;

namespace Services.Stubs
{
    public class DocumentService
    {
        public const string Host = "isir.justice.example";
        public const string Path = "/doc/";

        private readonly string dataFolder;

        public DocumentService(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public HttpResponse Handle(HttpRequest request)
        {
            string file = System.IO.Path.Combine(dataFolder, "documents",
                System.IO.Path.GetFileName(Uri.UnescapeDataString(request.Url.AbsolutePath.Substring(Path.Length))));
            if (!File.Exists(file))
                return HttpResponse.Text(404, "Dokument nenalezen.");
            return new HttpResponse { ContentType = "application/pdf", Body = File.ReadAllBytes(file) };
        }
    }
}
