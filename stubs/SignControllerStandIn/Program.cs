// Stand-in for the sign controller, a device this project does not have. It serves on this machine
// only what M4Config calls: the ResourceProperties SOAP services (configuration 4500, status 4501,
// diagnostics 4506), PlayerControl (4502), FTP (4504) and WS-Discovery probes (UDP 3702).
//   dotnet run --project stubs/SignControllerStandIn -- [--user NAME] [--password PASS] [--ftp-root DIR]
using System;
using System.IO;
using System.Threading;

namespace SignControllerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string user = "root", password = "", ftpRoot = Path.Combine(Path.GetTempPath(), "sign-controller-ftp");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--user": user = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--ftp-root": ftpRoot = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: [--user NAME] [--password PASS] [--ftp-root DIR]");
                        return 2;
                }
            }
            // The firmware and bootload wizards store into these folders without creating them.
            Directory.CreateDirectory(Path.Combine(ftpRoot, "home", "Obdenia", ".update"));

            Controller controller = new Controller(Path.Combine(AppContext.BaseDirectory, "Data"), ftpRoot);
            SoapServer soap = new SoapServer(controller, user, password);
            soap.Start();
            new FtpServer(ftpRoot, user, password, Controller.FtpPort).Start();
            new DiscoveryResponder(controller).Start();

            Console.WriteLine("Sign controller stand-in on 127.0.0.1: SOAP {0}, {1}, {2}, {3}; FTP {4} ({5}); WS-Discovery UDP {6}",
                Controller.ConfigPort, Controller.StatusPort, Controller.PlayerPort, Controller.DiagnosticsPort,
                Controller.FtpPort, ftpRoot, DiscoveryResponder.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
