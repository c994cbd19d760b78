// Stand-in for the licence server (http://ws.licensing.example/1.1.0.0/LicenseServerService.svc).
// It refuses every request: each reply carries a ResponseDS whose ServerResponse code is 10
// (the code the client reads as a refusal) and the server time, and no licence data.
using System;
using Services.Stubs.Http;
using TorvoVan.IRM.SyncService.DataContracts.LicenseServer;
using TorvoVan.LS.DataContract.Datasets;
using TorvoVan.US.Client.Helpers;

namespace Services.Stubs
{
    public class LicenseServerService : SoapService
    {
        public const string Host = "ws.licensing.example";
        public const string Path = "/1.1.0.0/LicenseServerService.svc";

        private const int ODMITNUTO = 10;

        public LicenseServerService()
            : base("http://ws.licensing.example/1.1.0.0")
        {
            Operation("CreateLicense", a => Refuse("Licenci pro edici " + a.Guid("produktEdiceID") + " nelze vytvořit."));
            Operation("ExtendLicense", a => Refuse("Licenci " + a.String("licenceNo") + " nelze prodloužit."));
            Operation("GetLicenseInfo", a => Refuse("Licence " + a.String("licenceNo") + " nebyla nalezena."));
            Operation("CreateLicenseInfoWithoutProcessing", a => Refuse("Licence " + a.Guid("licenseOid") + " nebyla nalezena."));
            Operation("GetProductInfo", a => Refuse("Produkt " + a.String("productCode") + " nebyl nalezen."));
        }

        private static WSLicenseServerResult Refuse(string message)
        {
            ResponseDS ds = new ResponseDS();
            ResponseDS.ServerResponseRow response = ds.ServerResponse.AddServerResponseRow(Guid.NewGuid(), ODMITNUTO);
            ds.ServerInfo.AddServerInfoRow(DateTime.Now, response);

            WSLicenseServerResult result = new WSLicenseServerResult();
            result.Code = ODMITNUTO;
            result.Message = message;
            result.Data = DatasetSerializer.SerializeDataset(ds);
            return result;
        }
    }
}
