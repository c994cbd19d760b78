// Stand-in for the update server's installer, TorvoVan.US.Updater.exe, which the program (005 Program.RunUpdate) and the
// dashboard's new-version link start beside IRMonitor.exe with the downloaded archive before they close every IR Monitor:
// it waits until no IR Monitor runs, unpacks the archive (zip) over its own folder and starts IRMonitor.exe again.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace TorvoVan.US.Updater
{
	static class Program
	{
		static void Main(string[] args)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			while (Array.Exists(Process.GetProcesses(), IsIRMonitor))
				Thread.Sleep(500);
			using (ZipArchive archive = ZipFile.OpenRead(args[0]))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string target = Path.Combine(folder, entry.FullName);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					if (entry.Name.Length > 0)
						entry.ExtractToFile(target, true);
				}
			}
			Process.Start(Path.Combine(folder, "IRMonitor.exe"));
		}

		/// <summary>A process named IRMonitor; under Mono (process name mono-sgen) one whose command line runs IRMonitor.exe.</summary>
		static bool IsIRMonitor(Process process)
		{
			try
			{
				string cmdline = "/proc/" + process.Id + "/cmdline";
				return process.ProcessName == "IRMonitor" || (File.Exists(cmdline)
					&& Array.Exists(File.ReadAllText(cmdline).Split('\0'), a => a.EndsWith("IRMonitor.exe", StringComparison.OrdinalIgnoreCase)));
			}
			catch (Exception)
			{
				return false; // the process has ended meanwhile
			}
		}
	}
}
