/*
 * Holds process-wide static state for the desktop application: the XAF WinApplication, connection
 * type, log file name, data download flags, scheduler settings and two status-bar items. Download
 * progress flows through SetSyncInfo and SetNextSyncInfo, which record the current phase text and
 * then update whichever bar item has been assigned. KillAllIRMProcesses closes every running
 * process named IRMonitor and records that it did so. RestartKilledProcesses launches the program
 * again only after such a record exists, then clears it. AnySubjectExists needs Instance to be set
 * before it is called.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using IRMonitor.ApplicationCore.Constants;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.ExpressApp.Win;
using System.Drawing;
using DevExpress.XtraBars;
using System.Diagnostics;

namespace IRMonitor.ApplicationCore
{
    public class ApplicationCore
    {
        /// <summary>
        /// Static, so every caller in the process shares the single application assigned at
        /// startup.
        /// </summary>
        private static WinApplication instance;

        private static string connectionType;
        private static List<string> killedApps;
        private static string logFileName;
        private static BarStaticItem syncInfoItem;
        private static BarStaticItem nextSyncInfoItem;
        private static bool activeDataDownload;
        private static bool dataDownloadRequested;
        private static string activeDataDownloadPhase;
        private static string schedulerApplication;
        private static string schedulerParameters;

        public static int AutomatickeAktualizaceMinuty { get; set; }

        /// <summary>
        /// Opens a short-lived object space on Instance and runs raw SQL against the Subjekt table,
        /// so a null Instance throws here. A count of one or more gives true, and an empty table
        /// gives 0 and false. The cast assumes an XPO-backed ObjectSpace.
        /// </summary>
        public static bool AnySubjectExists()
        {
            using (var os = Instance.CreateObjectSpace())
            {
                // Test existence of Subjekt XPO because of first data download
                return Convert.ToInt32(((ObjectSpace)os).Session.ExecuteScalar("SELECT TOP 1 COUNT(1) FROM Subjekt")) > 0;
            }
        }

        public static WinApplication Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }



        /// <summary>
        /// Recomputed on each read and not cached, and the directory is not created here; on a
        /// typical Windows install this resolves to C:\ProgramData\IRMonitor.
        /// </summary>
        public static string DataDirectory
        {
            get
            {
                // Add subdirectory for IRM because of generation of debugging files.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IRMonitor");
            }
        }

        /// <summary>
        /// Typ databáze a připojení při startu programu.
        /// </summary>
        public static string ConnectionType
        {
            get
            {
                return connectionType;
            }
            set
            {
                connectionType = value;
            }
        }

        public static bool ActiveDataDownload
        {
            get
            {
                return activeDataDownload;
            }
            set
            {
                activeDataDownload = value;
            }
        }

        public static bool DataDownloadRequested
        {
            get
            {
                return dataDownloadRequested;
            }
            set
            {
                dataDownloadRequested = value;
            }
        }


        /// <summary>
        /// Both SetSyncInfo and SetNextSyncInfo write this, so it holds the message from whichever
        /// of them ran last.
        /// </summary>
        public static string ActiveDataDownloadPhase
        {
            get
            {
                return activeDataDownloadPhase;
            }
            set
            {
                activeDataDownloadPhase = value;
            }
        }

        public static string SchedulerApplication
        {
            get
            {
                return schedulerApplication;
            }
            set
            {
                schedulerApplication = value;
            }
        }

        public static string SchedulerParameters
        {
            get
            {
                return schedulerParameters;
            }
            set
            {
                schedulerParameters = value;
            }
        }

        /// <summary>
        /// Jméno aktuálního souboru s informace pro správu chyb (NLog)
        /// Nemění se za běhu programu.
        /// </summary>
        public static string LogFileName 
        { 
            get 
            { 
                return logFileName; 
            } 
            set 
            { 
                logFileName = value; 
            } 
        }

        /// <summary>
        /// Metoda opětovně ručně spouští procesy, které byly zabité.
        /// </summary>
        public static void RestartKilledProcesses()
        {
            // killedApps is non-null only after KillAllIRMProcesses found at least one process, so
            // otherwise nothing is started.
            if (killedApps != null)
            {
                // The 32-bit Program Files path is tried first, then plain Program Files; if
                // neither exists, nothing starts and no error is raised. One process is started
                // however many entries were recorded.
                string applicationPath = @"c:\Program Files (x86)\IRMonitor\IRMonitor.exe";
                if (File.Exists(applicationPath))
                {
                    Process.Start(applicationPath);
                }
                else
                {
                    applicationPath = @"c:\Program Files\IRMonitor\IRMonitor.exe";
                    if (File.Exists(applicationPath))
                    {
                        Process.Start(applicationPath);
                    }
                }
            }
            // Cleared even when no executable was found, so a repeated call does nothing until the
            // next kill.
            killedApps = null;
        }

        /// <summary>
        /// Metoda uzavře všechny procesy IRMonitoru (pokud běží jako klienti).
        /// </summary>
        public static void KillAllIRMProcesses(bool silent = false)
        {
            // Keeps the notice to at most one display per call, across all rounds.
            bool messageShown = false;
            bool isProcess = true;
            // Round 1 asks each process to close through its main window; from round 2 on, any
            // process still found is killed outright.
            int rounds = 1;
            // Repeats until a whole pass finds no IRMonitor process.
            do
            {
                isProcess = false;
                foreach (var process in Process.GetProcessesByName(@"IRMonitor"))
                {
                    isProcess = true;
                    if (!silent && !messageShown)
                    {
                        // Tells the user that all IR Monitor applications must close during
                        // database backup and will be started again afterwards; skipped when
                        // silent is true.
                        MessageBox.Show(
                            "Při zálohování databáze je nutné zavřít všechny aplikace IR Monitoru, aby se zabránilo zápisům do databáze v průběhu zálohování. Aplikace budou nyní uzavřeny a po dokončení zálohování opět spuštěny.", 
                            "Uzavření aplikací", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                        messageShown = true;
                    }
                    if (killedApps == null)
                    {
                        killedApps = new List<string>();
                    }
                    // Lookup is by one fixed name, so with this check the list never holds more
                    // than one entry.
                    if (killedApps.IndexOf(process.ProcessName) == -1)
                    {
                        killedApps.Add(process.ProcessName);
                    }
                    if (rounds > 1)
                    {
                        process.Kill();
                    }
                    else if (!process.CloseMainWindow())
                    {
                        // CloseMainWindow returns false when there is no main window or the close
                        // message can't be posted, so such a process is killed at once even in
                        // round 1.
                        process.Kill();
                    }
                    // Pauses one second per process and two seconds per round. Example: two
                    // processes that close on request take 1+1+2 seconds in round 1, and round 2
                    // finds none and waits 2 more, about 6 seconds in total.
                    Thread.Sleep(1000);
                }
                rounds++;
                Thread.Sleep(2000);
            }
            while (isProcess);

        }

        /// <summary>
        /// Pomocná položka v liště pro zobrazení informace o probíhajícím stahování dat z AIS.
        /// </summary>
        public static BarStaticItem SyncInfoItem
        {
            get
            {
                return syncInfoItem;
            }
            set
            {
                syncInfoItem = value;
            }
        }

        /// <summary>
        /// Pomocná položka v liště pro zobrazení informace o příštím stahování dat z AIS.
        /// </summary>
        public static BarStaticItem NextSyncInfoItem
        {
            get
            {
                return nextSyncInfoItem;
            }
            set
            {
                nextSyncInfoItem = value;
            }
        }

        /// <summary>
        /// Nastaví informace o synchronizaci se vzdáleným AIS.
        /// </summary>
        /// <param name="message">informační message</param>
        /// <param name="glyph">malý obrázek 16x16</param>
        public static void SetSyncInfo(string message, Image glyph = null)
        {
            // Uses the same text for both the caption and the tooltip.
            SetSyncInfo(message, message, glyph);
        }

        /// <summary>
        /// Nastaví informace o synchronizaci se vzdáleným AIS.
        /// </summary>
        /// <param name="message">informační message</param>
        /// <param name="glyph">malý obrázek 16x16</param>
        public static void SetSyncInfo(string message, string tooltip, Image glyph = null)
        {
            try
            {
                // Set before any bar access, so the phase is recorded even when no bar item is
                // assigned or the update below throws.
                ActiveDataDownloadPhase = message;
                if (SyncInfoItem != null)
                {
                    // An empty message hides the item and clears the hint but keeps the old
                    // caption and glyph. A null message is not equal to string.Empty, so it goes
                    // to the else branch and sets a null caption.
                    if (message == string.Empty)
                    {
                        SyncInfoItem.Visibility = BarItemVisibility.Never;
                        SyncInfoItem.Hint = string.Empty;
                    }
                    else
                    {
                        SyncInfoItem.Caption = message;
                        SyncInfoItem.Hint = tooltip;
                        SyncInfoItem.Glyph = glyph;
                        // Visibility changes only from Never to Always; any other state set
                        // elsewhere is left alone.
                        if (SyncInfoItem.Visibility == BarItemVisibility.Never)
                        {
                            SyncInfoItem.Visibility = BarItemVisibility.Always;
                        }
                    }
                }
            }
            catch (Exception)
            { 
                // Stačí v nouzi, aby se přenesla data z AISu...
            }
        }

        /// <summary>
        /// Nastaví informace o příští synchronizaci se vzdáleným AIS.
        /// </summary>
        /// <param name="message">informační message</param>
        /// <param name="glyph">malý obrázek 16x16</param>
        public static void SetNextSyncInfo(string message, Image glyph = null)
        {
            try
            {
                // Overwrites the same phase field that SetSyncInfo writes.
                ActiveDataDownloadPhase = message;
                if (NextSyncInfoItem != null)
                {
                    // Unlike SetSyncInfo, there is no tooltip, and hiding does not clear the hint.
                    if (message == string.Empty)
                    {
                        NextSyncInfoItem.Visibility = BarItemVisibility.Never;
                    }
                    else
                    {
                        NextSyncInfoItem.Caption = message;
                        NextSyncInfoItem.Glyph = glyph;
                        if (NextSyncInfoItem.Visibility == BarItemVisibility.Never)
                        {
                            NextSyncInfoItem.Visibility = BarItemVisibility.Always;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Stačí v nouzi, aby se přenesla data z AISu...
            }
        }
    }
}
