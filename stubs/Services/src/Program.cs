// Stand-in for the servers the program calls: licence server, update server, insolvency sync service,
// ARES and the register's documents, answered on 127.0.0.1. Run with the port (and the data folder
// and the folder for mails sent through the sync service); point the program at it with
// http_proxy=http://127.0.0.1:<port>.
using System;
using System.IO;
using Services.Stubs.Http;

namespace Services.Stubs
{
    class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Pouziti: Services.Stubs.exe <port> [<slozka s daty> [<slozka pro e-maily>]]");
                return 1;
            }
            string dataFolder = args.Length > 1 ? args[1]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServicesData");

            string mailFolder = args.Length > 2 ? args[2] : Path.Combine(dataFolder, "mail");

            HttpServer server = new HttpServer(port);

            LicenseServerService licence = new LicenseServerService();
            server.Map(LicenseServerService.Host, LicenseServerService.Path, licence.Handle);

            UpdateServerService update = new UpdateServerService(dataFolder);
            server.Map(UpdateServerService.Host, UpdateServerService.Path, update.Handle);
            server.Map(UpdateServerService.Host, UpdateServerService.DownloadPath, update.Download);

            SyncService sync = new SyncService(dataFolder, mailFolder);
            server.Map(SyncService.Host, SyncService.Path, sync.Handle);
            server.Map(AresService.Host, AresService.Path, new AresService(dataFolder).Handle);
            server.Map(DocumentService.Host, DocumentService.Path, new DocumentService(dataFolder).Handle);

            server.Start();
            Console.WriteLine("Naslouchám na 127.0.0.1:{0}, data: {1}", port, dataFolder);
            server.Run();
            return 0;
        }
    }
}
