/*
 * Keeps one licence dataset per process in a static field, read lazily from a per-product file
 * under the common application data folder and written back by Save. The validity, edition,
 * parameter and module queries all read row 0 of the Licence and CheckCounter tables in that
 * dataset. CheckLicenceStatus asks the licence server for the current licence, clears and refills
 * every table except CheckCounter from the reply, resets the start counter and saves; a swallowed
 * failure only raises the counter. The other server calls (product info, licence creation,
 * extension) go through a client built by GetWSClient with the proxy settings taken from
 * ClientSettingsHelper.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;
using TorvoVan.LS.Client.Datasets;
using TorvoVan.US.Client.Helpers;
using TorvoVan.LS.Client.LicenseServerServiceClient;
using TorvoVan.LS.DataContract.Datasets;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Net;
using TorvoVan.IRM.SyncService.Utilities;
using System.Windows.Forms;

namespace TorvoVan.LS.Client.Helpers
{
    /// <summary>
    /// Pomocna trida pro praci s licencemi.
    /// </summary>
    public class ClientLicenseHelper
    {
        private const int APP_START_COUNTER = 10;
        /// <summary>
        /// Days allowed since the last successful server check before IsLicenceValid reports
        /// LastCheckThreshold.
        /// </summary>
        private const int APP_CHECK_DAYS = 5;

        /// <summary>
        /// Filled by the first DownloadProductInfo call that gets this far and returned unchanged
        /// by every later call for the rest of the process.
        /// </summary>
        private static ResponseDS produktInfoDS;
        /// <summary>
        /// Set by DownloadProductInfo when active licences are requested and cleared when they are
        /// not; exposed through AktivniLicenceKlient.
        /// </summary>
        private static ResponseDS aktivniLicenceKlient;

        /// <summary>
        /// Dataset s daty licencí
        /// </summary>
        private static LicensesDS ds;
        /// <summary>
        /// Příznak, že aktualní klient má platnou neplacenou licenci.
        /// </summary>
        private static bool unpaidLicence;

        /// <summary>
        /// Pokud neexistuje instance drive nactenych nastaveni, nactou se.
        /// </summary>
        private static void CreateInstance()
        {
            // Each accessor calls this first, so the file is read at most once until Reload
            // discards the cached dataset.
            if (ds == null) Load();
        }

        /// <summary>
        /// Znovunacte datovou sadu z disku.
        /// </summary>
        public static void Reload()
        {
            // Disposing and nulling the cached dataset forces CreateInstance to read the file
            // again.
            if (ds != null)
            {
                ds.Dispose();
                ds = null;
            }
            CreateInstance();
        }

        /// <summary>
        /// Ziskani priznaku neplacene licence.
        /// </summary>
        /// <value>The unpaid licence.</value>
        public static bool UnpaidLicence
        {
            get { return unpaidLicence; }
        }


        /// <summary>
        /// Vrati jmeno souboru s nastavenim.
        /// </summary>
        /// <returns></returns>
        private static string GetConfigurationFileName()
        {
            string foldName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorvoVan.LS.Client");
            // The extension is the product code, so each product keeps its own licence file; an
            // empty code gives the name lic.dat.
            string result = Path.Combine(foldName, "lic." + (ProductInfo.ProductCode == string.Empty ? "dat" : ProductInfo.ProductCode));
            // Creating the folder here lets both Load and Save assume it exists.
            if (!Directory.Exists(foldName))
            {
                Directory.CreateDirectory(foldName);
            }

            return result;
        }

        /// <summary>
        /// Vytvori defaultni nastaveni.
        /// </summary>
        private static void CreateDefaultSettings()
        {
            ds = new LicensesDS();

            // The seeded CheckCounter row has a start count of int.MaxValue and an old last-check
            // date, so the counter test in IsLicenceValid fails until a successful server check
            // resets the row.
            ds.CheckCounter.AddCheckCounterRow(new DateTime(2000, 1, 1), int.MaxValue);
        }

        /// <summary>
        /// Nacte instanci nastaveni z disku.
        /// </summary>
        private static void Load()
        {
            try
            {
                // A missing file gives the defaults, and any read or deserialization error in this
                // block also falls back to them, so a corrupt file is treated like a missing one.
                if (!File.Exists(GetConfigurationFileName()))
                {
                    CreateDefaultSettings();
                }
                else
                {
                    using (FileStream fs = new FileStream(GetConfigurationFileName(), FileMode.Open, FileAccess.Read))
                    {
                        // The whole file is read into one buffer and handed to the dataset
                        // deserializer.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        ds = (LicensesDS)DatasetSerializer.DeserializeDataset(buffer, typeof(LicensesDS));
                    }
                }
            }
            catch
            {
                CreateDefaultSettings();
            }
        }

        /// <summary>
        /// Ulozi nastaveni na disk.
        /// </summary>
        public static void Save()
        {
            CreateInstance();

            byte[] buffer = DatasetSerializer.SerializeDataset(ds);
            // FileMode.Create truncates an existing file, so the file holds only the latest
            // serialized dataset.
            using (FileStream fs = new FileStream(GetConfigurationFileName(), FileMode.Create, FileAccess.Write))
            {
                fs.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Vrati dataset s informacemi o licencích.
        /// </summary>
        public static LicensesDS Licenses
        {
            get
            {
                CreateInstance();
                return ds;
            }
        }

        /// <summary>
        /// Vrati tabulku s licencí.
        /// </summary>
        public static LicensesDS.LicenceRow Licence
        {
            get
            {
                CreateInstance();
                // Row 0 is indexed directly, so this throws when there is no licence row; callers
                // check IsAnyLicence first.
                return ds.Licence[0];
            }
        }

        /// <summary>
        /// Existuje nějaká licence?
        /// </summary>
        public static bool IsAnyLicence
        {
            get
            {
                CreateInstance();
                return ds.Licence.Count > 0;
            }
        }

        /// <summary>
        /// Je licence platna?
        /// </summary>
        public static LicenceValidationResult IsLicenceValid
        {
            get
            {
                CreateInstance();

                if (!IsAnyLicence)
                    return LicenceValidationResult.NoAnyLicence;

                // Only Stav 0 and 10 go through the date and counter checks, and the first failing
                // check decides the result. Stav 50, which CheckLicenceStatus sets when the stored
                // ComputerID fails the hash check, maps to ActivatedOnAnotherPC. Any other value
                // maps to Cancelled.
                if (ds.Licence[0].Stav == 0 || ds.Licence[0].Stav == 10)
                {
                    //pokud je stav 0 nebo 10 je licence aktivni a tak se potrebujeme podivat na datum platnosti, pocet spusteni atd.
                    //kontrola datumu platnosti
                    if (ds.Licence[0].PlatnostDo < DateTime.Now)
                        return LicenceValidationResult.Expired;

                    //kontrola, nepouzil-li uzivatel licenci moc dlouho bez kontroly u serveru
                    if (ds.CheckCounter[0].AppStartCounter > 10)
                        return LicenceValidationResult.LastCheckThreshold;

                    //kontrola, neni-li datum posledni kontroly v budoucnosti
                    if (ds.CheckCounter[0].LastCheck.Date > DateTime.Today)
                        return LicenceValidationResult.LastCheckThreshold;

                    //kontrola, nepouzil-li uzivatel licenci uz delsi dobu nez je povolena tolerance
                    if (ds.CheckCounter[0].LastCheck.AddDays(APP_CHECK_DAYS) < DateTime.Now)
                        return LicenceValidationResult.LastCheckThreshold;
                }
                else if (ds.Licence[0].Stav == 50)
                {
                    return LicenceValidationResult.ActivatedOnAnotherPC;
                }
                else
                    return LicenceValidationResult.Cancelled;

                // This is reached only when an active licence passes all four checks. For example,
                // a future PlatnostDo, AppStartCounter 3 and LastCheck two days ago give Valid. A
                // LastCheck six days ago gives LastCheckThreshold, because six days plus
                // APP_CHECK_DAYS is still earlier than now.
                return LicenceValidationResult.Valid;

            }
        }

        /// <summary>
        /// Vrati edici produktu.
        /// </summary>
        public static LicensesDS.ProduktEdiceRow ProduktEdice
        {
            get
            {
                CreateInstance();

                if (IsAnyLicence)
                {
                    // Validity is evaluated again against the current clock on every read of this
                    // property.
                    if (IsLicenceValid == LicenceValidationResult.Valid)
                        return ds.Licence[0].ProduktEdiceRow;
                    else
                    {
                        // An invalid licence falls back to the edition named in its own edition's
                        // EdicePoVyprseniLicence. If that Oid has no row in the dataset, FindByOid
                        // yields null and callers see no edition.
                        Guid edProPokracovani = ds.Licence[0].ProduktEdiceRow.EdicePoVyprseniLicence;
                        return ds.ProduktEdice.FindByOid(edProPokracovani);
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Vrati hodnotu parametru pro danou licenci.
        /// </summary>
        /// <param name="parameterName">Jmeno parametru.</param>
        /// <returns>Hodnota parametru.</returns>
        public static string GetParameterValue(string parameterName)
        {
            CreateInstance();
            // This uses the effective edition, so once the licence stops being valid, parameters
            // come from the fallback edition.
            LicensesDS.ProduktEdiceRow pe = ProduktEdice;
            if (pe != null)
            {
                foreach (LicensesDS.ProduktEdiceHodnotaParametruRow r in pe.GetProduktEdiceHodnotaParametruRows())
                {
                    // The first row with a matching code wins. An unknown parameter, or no edition
                    // at all, returns an empty string rather than null.
                    if (r.ProduktParametrRow.Kod == parameterName)
                        return r.Hodnota;
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Vrati true pokud modul je aktivni pro danou licenci, jinak false.
        /// </summary>
        /// <param name="moduleName">Jméno modulu.</param>
        /// <returns>Aktivni/Neaktivni</returns>
        public static bool IsModuleActive(string moduleName)
        {
            CreateInstance();

            // Licence below throws when there is no licence row, so this check has to come first.
            if (!IsAnyLicence)
                return false;
            LicensesDS.LicenceRow lr = Licence;
            // The edition serves only as a gate here, so a missing fallback edition makes every
            // module inactive. The modules themselves come from the licence's own module links,
            // not from the edition.
            LicensesDS.ProduktEdiceRow pe = ProduktEdice;
            if (lr != null && pe != null)
            {
                foreach (LicensesDS.ProduktEdiceModulModuly_LicenceLicenceRow r in lr.GetProduktEdiceModulModuly_LicenceLicenceRows())
                {
                    // The module code is reached through the link row, then the edition-module
                    // row, then the product-module row.
                    if (r.ProduktEdiceModulRow.ProduktModulRow.Kod == moduleName)
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Provede kontrolu licence u IR REG serveru.
        /// </summary>
        private static void CheckLicenceStatusInternal()
        {
            CreateInstance();

            // With no stored licence there is nothing to check, so no server call is made and
            // neither the counter nor the file changes.
            if (IsAnyLicence)
                CheckLicenceStatus(Licence.CisloLicence, true);

        }

        /// <summary>
        /// Provede kontrolu licence u IR REG serveru. Každé spuštění aplikace.
        /// </summary>
        public static void CheckLicenceStatus()
        {
            CheckLicenceStatusInternal();
        }

        /// <summary>
        /// Vrati autorizacni token.
        /// </summary>
        /// <returns></returns>
        static string GetAuthToken()
        {
            // The token, application version and product code are packed by DataExchange into one
            // string, which is the first argument of every server call in this class.
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic["token"] = KeyGenerator.CreateKey();
            dic["ver"] = ProductInfo.ApplicationVersion;
            dic["produkt"] = ProductInfo.ProductCode;

            return DataExchange.DictionaryToString(dic);


        }


        /// <summary>
        /// Provede kontrolu licence u IR REG serveru.
        /// </summary>
        public static void CheckLicenceStatus(string licNo, bool swallowException = true)
        {
            CreateInstance();
            try
            {
                LicenseServerServiceClient.LicenseServerServiceClient client = GetWSClient();

                ResponseDS resultDS = (ResponseDS)DatasetSerializer.DeserializeDataset(client.GetLicenseInfo(GetAuthToken(), licNo, Environment.MachineName, Environment.UserDomainName + "\\" + Environment.UserName, ComputerIDGenerator.GenerateUserHash(), ComputerIDGenerator.GenerateMachineHash()).Data, typeof(ResponseDS));

                // Tables are cleared only after the server call returned, so a failing call leaves
                // the cached licence intact. CheckCounter is kept so that its row 0 can be updated
                // below.
                foreach (DataTable t in ds.Tables)
                {
                    //nemazeme check counter
                    if (t.TableName != "CheckCounter")
                        t.Clear();
                }

                // With ResponseCode 10 the cleared tables stay empty, so the saved file then holds
                // no licence and IsAnyLicence becomes false. Any other code copies the reply into
                // the dataset.
                if (resultDS.ServerResponse[0].ResponseCode != 10)
                {
                    foreach (ResponseDS.ProduktRow pr in resultDS.Produkt)
                    {
                        // Parent rows are added before their children (product, then its modules
                        // and parameters, then editions) because the later rows look up their
                        // parents by Oid with FindByOid.
                        LicensesDS.ProduktRow prr = ds.Produkt.AddProduktRow(pr.Oid, pr.Nazev, pr.Kod);
                        foreach (ResponseDS.ProduktModulRow prmr in pr.GetProduktModulRows())
                        {
                            ds.ProduktModul.AddProduktModulRow(prmr.Oid, prmr.Kod, prmr.Nazev, prr);
                        }

                        foreach (ResponseDS.ProduktParametrRow ppr in pr.GetProduktParametrRows())
                        {
                            ds.ProduktParametr.AddProduktParametrRow(ppr.Oid, ppr.Kod, ppr.Nazev, prr);
                        }

                        foreach (ResponseDS.ProduktEdiceRow per in pr.GetProduktEdiceRows())
                        {
                            LicensesDS.ProduktEdiceRow perr = ds.ProduktEdice.AddProduktEdiceRow(per.Oid, per.Kod, per.Nazev, per.Popis, prr, per.Cena, per.EdicePoVyprseniLicence, per.PocetDniPlatnostLicence, per.TypLicence, per.UmoznitProdlouzeni);
                            foreach (ResponseDS.ProduktEdiceHodnotaParametruRow pehpr in per.GetProduktEdiceHodnotaParametruRows())
                            {
                                ds.ProduktEdiceHodnotaParametru.AddProduktEdiceHodnotaParametruRow(pehpr.Oid, perr, ds.ProduktParametr.FindByOid(pehpr.ProduktParametr), pehpr.Hodnota);
                            }

                            foreach (ResponseDS.ProduktEdiceModulRow pemr in per.GetProduktEdiceModulRows())
                            {
                                ds.ProduktEdiceModul.AddProduktEdiceModulRow(pemr.Oid, perr, ds.ProduktModul.FindByOid(pemr.ProduktModul), pemr.Cena);
                            }
                        }

                        // These rows take row 0 of the reply's Klient and Licence tables and are
                        // added once for each product row. The licence is linked to its edition by
                        // Oid.
                        LicensesDS.KlientRow k = ds.Klient.AddKlientRow(resultDS.Klient[0].Oid, resultDS.Klient[0].Jmeno, resultDS.Klient[0].Firma, resultDS.Klient[0].Ic, resultDS.Klient[0].Dic, resultDS.Klient[0].Ulice, resultDS.Klient[0].Mesto, resultDS.Klient[0].Psc, resultDS.Klient[0].Email, resultDS.Klient[0].Telefon, resultDS.Klient[0].Nazev);
                        LicensesDS.LicenceRow l = ds.Licence.AddLicenceRow(resultDS.Licence[0].Oid, resultDS.Licence[0].CisloLicence, resultDS.Licence[0].PlatnostOd, resultDS.Licence[0].PlatnostDo, ds.ProduktEdice.FindByOid(resultDS.Licence[0].ProduktEdice), k, resultDS.Licence[0].Stav, resultDS.Licence[0].ComputerID, resultDS.Licence[0].DatumAktivace, resultDS.Licence[0].PcNazev, resultDS.Licence[0].PcIPAdresa, resultDS.Licence[0].PcUzivatel, resultDS.Licence[0].DatumPoslednihoOvereni, resultDS.Licence[0].CenaCelkem);
                        foreach (ResponseDS.ProduktEdiceModulModuly_LicenceLicenceRow petllr in resultDS.Licence[0].GetProduktEdiceModulModuly_LicenceLicenceRows())
                        {
                            ds.ProduktEdiceModulModuly_LicenceLicence.AddProduktEdiceModulModuly_LicenceLicenceRow(l, ds.ProduktEdiceModul.FindByOid(petllr.Moduly), petllr.OID);
                        }

                    }

                    // TypLicence 0 binds the licence to the user hash and TypLicence 10 to the
                    // machine hash. If the stored ComputerID does not match this computer, Stav
                    // becomes 50. Other types skip the check.
                    if (ds.Licence[0].ProduktEdiceRow.TypLicence == 0)
                    {
                        if (!ComputerIDGenerator.CheckUserHash(ds.Licence[0].ComputerID))
                            ds.Licence[0].Stav = 50;
                    }
                    else if (ds.Licence[0].ProduktEdiceRow.TypLicence == 10)
                    {
                        if (!ComputerIDGenerator.CheckMachineHash(ds.Licence[0].ComputerID))
                            ds.Licence[0].Stav = 50;
                    }

                }

                // LastCheck takes the server's time rather than the local clock, and the counter
                // restarts at 1.
                ds.CheckCounter[0].LastCheck = resultDS.ServerResponse[0].GetServerInfoRows()[0].ServerTime;
                ds.CheckCounter[0].AppStartCounter = 1;
            }
            catch (Exception ex)
            {
                // With swallowException set, a failed check only raises AppStartCounter, and once
                // the counter passes 10, IsLicenceValid returns LastCheckThreshold. For example,
                // starting from 1, the tenth failure in a row brings it to 11.
                if (swallowException == true)
                {
                    ds.CheckCounter[0].AppStartCounter += 1;
                }
                else
                {
                    // Otherwise the exception propagates and the Save below is skipped.
                    throw ex;
                }
            }
            // This runs after a success or a swallowed failure, so either the refreshed data or
            // the raised counter is persisted.
            Save();


        }

        /// <summary>
        /// Vrati klienta pro komunikaci s webservicem serveru.
        /// </summary>
        private static LicenseServerServiceClient.LicenseServerServiceClient GetWSClient()
        {


            // A configured proxy is installed as WebRequest.DefaultWebProxy for the whole process.
            // When no proxy is configured, the existing default proxy is left in place.
            if (ClientSettingsHelper.ProxySettings.PouzivatProxyServer)
            {
                WebProxy proxy = new WebProxy(ClientSettingsHelper.ProxySettings.Adresa, ClientSettingsHelper.ProxySettings.Port);

                proxy.BypassProxyOnLocal = true;

                // Without a user name the proxy uses the default credentials; the domain is passed
                // only when one is set.
                if (!string.IsNullOrEmpty(ClientSettingsHelper.ProxySettings.Jmeno))
                {
                    NetworkCredential credentials;
                    if (string.IsNullOrEmpty(ClientSettingsHelper.ProxySettings.Domena))
                    {
                        credentials = new NetworkCredential(ClientSettingsHelper.ProxySettings.Jmeno, ClientSettingsHelper.ProxySettings.Heslo);
                    }
                    else
                    {
                        credentials = new NetworkCredential(ClientSettingsHelper.ProxySettings.Jmeno, ClientSettingsHelper.ProxySettings.Heslo, ClientSettingsHelper.ProxySettings.Domena);
                    }

                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = credentials;
                }
                else
                {
                    proxy.UseDefaultCredentials = true;
                }

                WebRequest.DefaultWebProxy = proxy;
            }

            // Plain HTTP without transport security. Message size and array quotas are raised to
            // int.MaxValue so that large serialized datasets in Data are accepted.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReceiveTimeout = new TimeSpan(0, 30, 00);
            binding.SendTimeout = new TimeSpan(0, 10, 0);
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            
            // The endpoint is fixed in code; only the proxy can be configured.
            EndpointAddress ep = new EndpointAddress("http://ws.licensing.example/1.1.0.0/LicenseServerService.svc");

            // A new client is built for each operation that calls this method.
            LicenseServerServiceClient.LicenseServerServiceClient client = new LicenseServerServiceClient.LicenseServerServiceClient(binding, ep);
            return client;
        }

        /// <summary>
        /// Provede stažení informací o produktech z licensního serveru dle kódu aktuálního produktu.
        /// </summary>
        /// <returns></returns>
        public static ResponseDS DownloadProductInfo()
        {
            return DownloadProductInfo(ProductInfo.ProductCode, false);
        }

        /// <summary>
        /// Provede stažení informací o produktech z licensního serveru dle kódu aktuálního produktu.
        /// </summary>
        /// <param name="downloadActiveLicenses">true - v ResponseDS budou informace o aktivních licencích</param>
        /// <returns></returns>
        public static ResponseDS DownloadProductInfo(bool downloadActiveLicenses)
        {
            return DownloadProductInfo(ProductInfo.ProductCode, downloadActiveLicenses);
        }

        /// <summary>
        /// Provede stažení informací o produktech z licensního serveru.
        /// </summary>
        /// <param name="productCode">Kód produktu</param>
        /// <param name="downloadActiveLicenses">true - v ResponseDS budou informace o aktivních licencích</param>
        /// <returns></returns>
        public static ResponseDS DownloadProductInfo(string productCode, bool downloadActiveLicenses)
        {
            // Once a download has succeeded, later calls return that result without contacting the
            // server. Their productCode and downloadActiveLicenses arguments then have no effect,
            // and unpaidLicence and aktivniLicenceKlient are not reset.
            if (produktInfoDS != null) return produktInfoDS;
            LicenseServerServiceClient.LicenseServerServiceClient client = GetWSClient();

            produktInfoDS = (ResponseDS)DatasetSerializer.DeserializeDataset(client.GetProductInfo(GetAuthToken(), productCode, downloadActiveLicenses, Environment.MachineName).Data, typeof(ResponseDS));

            // The flag is reset before the scan, so it is true only when this download finds a
            // qualifying row.
            unpaidLicence = false;
            if (downloadActiveLicenses)
            {
                ResponseDS.AktivniLicenceRow activeLicenceRow = null;
                bool priznak = false;
                foreach (ResponseDS.AktivniLicenceRow row in produktInfoDS.AktivniLicence)
                {
                    // A row belongs to this computer if its ComputerID passes either the user hash
                    // check or the machine hash check.
                    if (ComputerIDGenerator.CheckUserHash(row.ComputerID) || ComputerIDGenerator.CheckMachineHash(row.ComputerID))
                    {
                        activeLicenceRow = row;

                        // The first matching row with Cena above 0 and a PlatnostDo that has not
                        // yet passed is fetched, and the scan stops there. A match with Cena 0 is
                        // only remembered, and the scan goes on.
                        if (row.Cena > 0 && row.PlatnostDo >= DateTime.Now)
                        {
                            aktivniLicenceKlient = (ResponseDS)DatasetSerializer.DeserializeDataset(client.CreateLicenseInfoWithoutProcessing(GetAuthToken(), row.Oid).Data, typeof(ResponseDS));
                            priznak = true;
                            unpaidLicence = true; //placena licence s datumem vetsim nez aktualni = jedna se o neplacenou licenci
                            break;
                        }
                    }
                }
                // Without a qualifying row, the last matching row found is fetched instead; with
                // no match, aktivniLicenceKlient is not assigned.
                if (!priznak && activeLicenceRow != null)
                    aktivniLicenceKlient = (ResponseDS)DatasetSerializer.DeserializeDataset(client.CreateLicenseInfoWithoutProcessing(GetAuthToken(), activeLicenceRow.Oid).Data, typeof(ResponseDS));
            }
            else
                aktivniLicenceKlient = null;

            return produktInfoDS;
        }

        /// <summary>
        /// Vrati dataset s infomi o aktivni licenci
        /// </summary>
        public static ResponseDS AktivniLicenceKlient
        {
            get { return aktivniLicenceKlient; }
        }

        /// <summary>
        /// Vytvori novou zkusebi licenci REGserveru na danou edici produktu.
        /// </summary>
        /// <param name="produktEdice">Produkt edice</param>
        /// <param name="jmeno">Jmeno klienta</param>
        /// <param name="firma">Jmeno firmy</param>
        /// <param name="ic">IC</param>
        /// <param name="dic">DIC</param>
        /// <param name="ulice">ulice a cislo</param>
        /// <param name="mesto">Mesto</param>
        /// <param name="psc">PSC</param>
        /// <param name="telefon">Telefon</param>
        /// <param name="email">E-mail</param>
        /// <param name="moduly">Moduly licence</param>
        /// <returns>Odpoved serveru.</returns>
        public static ResponseDS CreateLicense(Guid produktEdice, string jmeno, string firma, string ic, string dic, string ulice, string mesto, string psc, string telefon, string email, List<Guid> moduly)
        {
            LicenseServerServiceClient.LicenseServerServiceClient client = GetWSClient();
            // The server reply is returned as it is, so the local licence dataset changes only
            // through CheckLicenceStatus. An empty string fills the argument between mesto and
            // psc.
            return (ResponseDS)DatasetSerializer.DeserializeDataset(client.CreateLicense(GetAuthToken(), dic, email, firma, ic, jmeno, mesto, string.Empty, psc, telefon, ulice, produktEdice, moduly.ToArray()).Data, typeof(ResponseDS));
        }

        /// <summary>
        /// Prodlouzi aktualni licenci.
        /// </summary>
        /// <param name="licNo">Cislo licence</param>
        /// <returns></returns>
        public static ResponseDS ExtendLicense(string licNo)
        {
            LicenseServerServiceClient.LicenseServerServiceClient client = GetWSClient();
            // Like CreateLicense, this returns the server reply without touching the local licence
            // file.
            return (ResponseDS)DatasetSerializer.DeserializeDataset(client.ExtendLicense(GetAuthToken(), licNo).Data, typeof(ResponseDS));
        }
    }
}
