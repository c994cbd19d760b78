// Stand-in for the insolvency sync service (http://ws.syncservice.example/1.2.0.0/SyncService.svc).
// Answers from the journal dumps (*.dup, the format IRMonitor.DataDump.Client imports) in the data
// folder: the events of the asked proceedings newer than the stamp sent, register statistics
// computed from the dump ("StatsGet"), companies in no proceeding ("FirmyRemove"); SendMail writes
// each message as an .eml file into the mail folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Services.Stubs.Http;
using TorvoVan.IRM.SyncService.DataContracts;

namespace Services.Stubs
{
    public class SyncService : SoapService
    {
        public const string Host = "ws.syncservice.example";
        public const string Path = "/1.2.0.0/SyncService.svc";

        private readonly string dataFolder;
        private readonly string mailFolder;

        public SyncService(string dataFolder, string mailFolder)
            : base("http://ws.sync-service.example/1.1.0.0")
        {
            this.dataFolder = dataFolder;
            this.mailFolder = mailFolder;
            Operation("GetIRUdalostiDateTimeCompressed", a => GetUdalosti(new List<KeyValuePair<Guid, DateTime>> {
                new KeyValuePair<Guid, DateTime>(a.Guid("insolvencniRizeniID"), a.DateTime("cre")) }));
            Operation("GetIRSUdalostiDateTimeCompressed", a => GetUdalosti(a.GuidDateTimePairs("insolvencniRizeni")));
            Operation("GetRawData", a => GetRawData(a.String("data1"), a.String("data2"), a.String("data5")));
            Operation("SendMail", a => SendMail(a.String("addr"), a.String("subj"), a.String("text")));
        }

        /// <summary>
        /// Tabulky vsech dumpu ve slozce s daty: nazev tabulky -> radky (pole oddelena tabulatorem, "NULL" = null).
        /// </summary>
        private Dictionary<string, List<string[]>> LoadDump()
        {
            var tables = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
            List<string[]> rows = null;
            foreach (string file in Directory.GetFiles(dataFolder, "*.dup").OrderBy(f => f))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.StartsWith("##TABLE:"))
                    {
                        string name = line.Substring(8);
                        if (!tables.TryGetValue(name, out rows))
                            tables[name] = rows = new List<string[]>();
                    }
                    else if (!line.StartsWith("##") && line.Length > 0 && rows != null)
                        rows.Add(line.Split('\t').Select(v => v == "NULL" ? null : v.Replace("\\t", "\t")).ToArray());
                }
            }
            if (tables.Count == 0)
                throw new FileNotFoundException("Data insolvenčního rejstříku nejsou k dispozici.");
            return tables;
        }

        private static List<string[]> Rows(Dictionary<string, List<string[]>> dump, string table)
        {
            List<string[]> rows;
            return dump.TryGetValue(table, out rows) ? rows : new List<string[]>();
        }

        private static DateTime Ticks(string value)
        {
            return value == null ? DateTime.MinValue : new DateTime(long.Parse(value));
        }

        private WSCompressedDataResult GetUdalosti(List<KeyValuePair<Guid, DateTime>> rizeni)
        {
            Dictionary<string, List<string[]>> dump;
            try
            {
                dump = LoadDump();
            }
            catch (FileNotFoundException ex)
            {
                return new WSCompressedDataResult(1, ex.Message);
            }

            WSDataResult data = new WSDataResult();
            foreach (string[] r in Rows(dump, "InsolvencniRizeniUdalost"))
            {
                Guid ir = new Guid(r[1]);
                DateTime cre = Ticks(r[9]);
                if (!rizeni.Any(p => p.Key == ir && cre > p.Value))
                    continue;
                data.Udalosti.Add(new WSInsolvencniRizeniUdalost
                {
                    ID = new Guid(r[0]),
                    InsolvencniRizeniID = ir,
                    Udid = r[2] == null ? 0 : int.Parse(r[2]),
                    TypID = new Guid(r[3]),
                    OddilFixed = r[4],
                    Oddil = r[5],
                    PoradiVOddilu = r[6] == null ? 0 : int.Parse(r[6]),
                    Cas = Ticks(r[7]),
                    DokumentUri = r[8],
                    Cre = cre,
                    VeritelID = r[10] == null ? Guid.Empty : new Guid(r[10]),
                    VedlejsiDokument = r[11] == "1",
                    DatumPravniMoci = Ticks(r[12])
                });
            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                    new XmlSerializer(typeof(WSDataResult)).Serialize(zip, data);
                return new WSCompressedDataResult { Data = ms.ToArray() };
            }
        }

        private WSRawDataResult GetRawData(string data1, string data2, string data5)
        {
            WSRawDataResult result = new WSRawDataResult();
            try
            {
                string text;
                if (data1 == "StatsGet")
                    text = GetStatistics(LoadDump());
                else if (data1 == "FirmyRemove")
                    text = GetFirmyRemove(LoadDump(), data2, int.Parse(data5));
                else
                {
                    result.Code = 2;
                    result.Message = "Neznámý požadavek " + data1 + ".";
                    return result;
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        zip.Write(bytes, 0, bytes.Length);
                    }
                    result.Data1 = Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (FileNotFoundException ex)
            {
                result.Code = 1;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// IC firem (pravnickych osob), ktere nejsou v zadnem rizeni ani jako dluznik, veritel nebo spravce; nejvyse pocet.
        /// </summary>
        private static string GetFirmyRemove(Dictionary<string, List<string[]>> dump, string separator, int pocet)
        {
            var vRizeni = new HashSet<string>(Rows(dump, "InsolvencniRizeniSubjekt").Concat(Rows(dump, "InsolvencniRizeniVeritel"))
                .Concat(Rows(dump, "InsolvencniRizeniSpravce")).Select(r => new Guid(r[2]).ToString()));
            return string.Join(separator, Rows(dump, "Subjekt")
                .Where(s => s[9] == "P" && s[5] != null && !vRizeni.Contains(new Guid(s[0]).ToString()))
                .Select(s => s[5]).Take(pocet).ToArray());
        }

        /// <summary>
        /// DataSet (XML) s tabulkami, ktere cte nastenka: souhrn, rizeni po letech, po soudech, soudy po letech,
        /// nejnovejsi rizeni a vek dluzniku. "Dnes" je den stavu dat (posledni zmena rizeni).
        /// </summary>
        private static string GetStatistics(Dictionary<string, List<string[]>> dump)
        {
            List<string[]> rizeni = Rows(dump, "InsolvencniRizeni");
            List<string[]> subjekty = Rows(dump, "Subjekt");
            Dictionary<string, string> soudy = Rows(dump, "OsobaPuvodce").ToDictionary(r => new Guid(r[0]).ToString(), r => r[2]);
            DateTime stav = rizeni.Count == 0 ? DateTime.Now : rizeni.Max(r => Ticks(r[6]));

            DataSet ds = new DataSet("Statistiky");
            DataTable souhrn = Table(ds, "Souhrn", "PocetRizeni", typeof(int), "PocetUdalosti", typeof(int), "PocetSubjektu", typeof(int),
                "PocetVeritelu", typeof(int), "PocetSpravcu", typeof(int), "StavKe", typeof(DateTime), "DnesNovych", typeof(int), "DnesZmenenych", typeof(int));
            souhrn.Rows.Add(rizeni.Count, Rows(dump, "InsolvencniRizeniUdalost").Count, subjekty.Count,
                subjekty.Count(s => s[14] == "1"), subjekty.Count(s => s[11] == "1"), stav,
                rizeni.Count(r => Ticks(r[5]).Date == stav.Date),
                rizeni.Count(r => Ticks(r[4]).Date == stav.Date && Ticks(r[5]).Date != stav.Date));

            DataTable roky = Table(ds, "Roky", "Rok", typeof(int), "Pocet", typeof(int));
            foreach (var g in rizeni.GroupBy(r => Ticks(r[5]).Year).OrderBy(g => g.Key))
                roky.Rows.Add(g.Key, g.Count());

            DataTable poSoudech = Table(ds, "Soudy", "Soud", typeof(string), "Nazev", typeof(string), "Pocet", typeof(int));
            DataTable soudyRoky = Table(ds, "SoudyRoky", "Soud", typeof(string), "Nazev", typeof(string), "Pocet", typeof(int), "Rok", typeof(int));
            foreach (var g in rizeni.Where(r => r[2] != null).GroupBy(r => new Guid(r[2]).ToString()).OrderBy(g => g.Key))
            {
                string nazev = soudy.ContainsKey(g.Key) ? soudy[g.Key] : g.Key;
                poSoudech.Rows.Add(g.Key, nazev, g.Count());
                foreach (var rok in g.GroupBy(r => Ticks(r[5]).Year).OrderBy(r => r.Key))
                    soudyRoky.Rows.Add(g.Key, nazev, rok.Count(), rok.Key);
            }

            var subjektyPodleOid = subjekty.ToDictionary(s => new Guid(s[0]));
            var dluznici = Rows(dump, "InsolvencniRizeniSubjekt").Where(l => subjektyPodleOid.ContainsKey(new Guid(l[2])))
                .ToLookup(l => new Guid(l[1]), l => subjektyPodleOid[new Guid(l[2])]);
            DataTable nejnovejsi = Table(ds, "NejnovejsiRizeni", "SpisovaZnacka", typeof(string), "Dluznik", typeof(string), "Identifikace", typeof(string), "Soud", typeof(string));
            foreach (string[] r in rizeni.OrderByDescending(r => Ticks(r[5])).Take(5))
            {
                string[] d = dluznici[new Guid(r[0])].FirstOrDefault();
                string soud = r[2] != null && soudy.ContainsKey(new Guid(r[2]).ToString()) ? soudy[new Guid(r[2]).ToString()] : string.Empty;
                nejnovejsi.Rows.Add(r[1], d == null ? string.Empty : ((d[1] ?? "") + " " + d[2]).Trim(),
                    d == null ? string.Empty : d[5] ?? (d[8] == null ? string.Empty : Ticks(d[8]).ToString("d.M.yyyy")), soud);
            }

            DataTable vek = ds.Tables.Add("Vek");
            int[] skupiny = new int[13];
            for (int i = 0; i < skupiny.Length; i++)
                vek.Columns.Add("Skupina" + (i + 1), typeof(int));
            foreach (string[] d in dluznici.SelectMany(g => g).Distinct().Where(d => d[8] != null))
            {
                DateTime narozen = Ticks(d[8]);
                int vekLet = stav.Year - narozen.Year - (stav.DayOfYear < narozen.DayOfYear ? 1 : 0);
                skupiny[vekLet <= 20 ? 0 : Math.Min(12, (vekLet - 21) / 5 + 1)]++;
            }
            vek.Rows.Add(skupiny.Cast<object>().ToArray());

            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                ds.WriteXml(sw);
                return sw.ToString();
            }
        }

        private static DataTable Table(DataSet ds, string name, params object[] columns)
        {
            DataTable t = ds.Tables.Add(name);
            for (int i = 0; i < columns.Length; i += 2)
                t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            return t;
        }

        private object SendMail(string addr, string subj, string text)
        {
            Directory.CreateDirectory(mailFolder);
            string file = System.IO.Path.Combine(mailFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml");
            StringBuilder eml = new StringBuilder();
            eml.Append("Date: ").Append(DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            eml.Append("To: ").Append(addr).Append("\r\n");
            eml.Append("Subject: =?utf-8?B?").Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(subj ?? string.Empty))).Append("?=\r\n");
            eml.Append("MIME-Version: 1.0\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n");
            eml.Append(text);
            File.WriteAllText(file, eml.ToString(), new UTF8Encoding(false));
            return null;
        }
    }
}
