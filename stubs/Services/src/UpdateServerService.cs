// Stand-in for the update server (http://ws.updates.example/1.2.0.0/UpdateServerService.svc).
// GetApplicationInfo compares the product, edition and version the client sends with the
// versions file (versions.txt) in the data folder; the download URL it names is served from the
// folder downloads/ there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Services.Stubs.Http;
using TorvoVan.IRM.SyncService.DataContracts.UpdateServer;

namespace Services.Stubs
{
    public class UpdateServerService : SoapService
    {
        public const string Host = "ws.updates.example";
        public const string Path = "/1.2.0.0/UpdateServerService.svc";
        public const string DownloadPath = "/download/";

        private class Verze
        {
            public string Produkt;
            public string Edice;
            public Version Cislo;
            public bool Aktivni;
            public DateTime DatumZverejneni;
            public string Soubor;
            public string PopisRtf;
        }

        private readonly string dataFolder;

        public UpdateServerService(string dataFolder)
            : base("http://ws.updates.example/1.2.0.0")
        {
            this.dataFolder = dataFolder;
            Operation("GetApplicationInfo", a => GetApplicationInfo(a.String("productCode"), a.String("edice"), a.String("version")));
        }

        /// <summary>
        /// Radky souboru versions.txt: produkt;edice (* = kazda);verze;aktivni (1/0);datum zverejneni (yyyy-MM-dd);soubor;popis RTF.
        /// </summary>
        private List<Verze> LoadVersions()
        {
            List<Verze> result = new List<Verze>();
            foreach (string line in File.ReadAllLines(System.IO.Path.Combine(dataFolder, "versions.txt")))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] f = line.Split(new[] { ';' }, 7);
                result.Add(new Verze
                {
                    Produkt = f[0],
                    Edice = f[1],
                    Cislo = new Version(f[2]),
                    Aktivni = f[3] == "1",
                    DatumZverejneni = DateTime.ParseExact(f[4], "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    Soubor = f[5],
                    PopisRtf = f[6]
                });
            }
            return result;
        }

        private WSApplicationVersionInfoResult GetApplicationInfo(string productCode, string edice, string version)
        {
            WSApplicationVersionInfoResult result = new WSApplicationVersionInfoResult();
            result.VersionInfo.CurrentVersion = version;

            Version clientVersion = new Version(version);
            List<Verze> verze = LoadVersions().Where(v => v.Produkt == productCode && (v.Edice == "*" || v.Edice == edice)).ToList();
            if (verze.Count == 0)
            {
                result.Code = 404;
                result.Message = "Produkt " + productCode + " (edice " + edice + ") není v evidenci verzí.";
                return result;
            }

            Verze nejnovejsi = verze.OrderByDescending(v => v.Cislo).First();
            Verze aktualni = verze.FirstOrDefault(v => v.Cislo == clientVersion);

            WSApplicationVersionInfo info = result.VersionInfo;
            info.Aktivni = aktualni != null && aktualni.Aktivni;
            info.NovaVerze = nejnovejsi.Cislo > clientVersion;
            info.NovaVerzeVersion = nejnovejsi.Cislo.ToString();
            info.DatumZverejneni = nejnovejsi.DatumZverejneni;
            info.PopisRtf = nejnovejsi.PopisRtf;
            info.NazevSouboru = nejnovejsi.Soubor;
            info.DownloadUrl = "http://" + Host + DownloadPath + Uri.EscapeDataString(nejnovejsi.Soubor);
            FileInfo soubor = new FileInfo(DownloadFile(nejnovejsi.Soubor));
            info.Velikost = soubor.Exists ? (int)soubor.Length : 0;
            return result;
        }

        private string DownloadFile(string name)
        {
            return System.IO.Path.Combine(dataFolder, "downloads", System.IO.Path.GetFileName(name));
        }

        public HttpResponse Download(HttpRequest request)
        {
            string file = DownloadFile(Uri.UnescapeDataString(request.Url.AbsolutePath.Substring(DownloadPath.Length)));
            if (!File.Exists(file))
                return HttpResponse.Text(404, "Soubor nenalezen.");
            return new HttpResponse { ContentType = "application/octet-stream", Body = File.ReadAllBytes(file) };
        }
    }
}
