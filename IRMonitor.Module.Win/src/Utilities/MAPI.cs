using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IRMonitor.Module.Win.Utilities {
    /// <summary>
    /// Předá zprávu (příjemce, předmět, text, přílohy) poštovnímu programu uživatele k úpravě a odeslání:
    /// ve Windows přes Simple MAPI (MAPISendMail s dialogem), jinde přes xdg-email (xdg-utils). Když to nejde,
    /// řekne uživateli proč.
    /// </summary>
    public class MAPI {
        private readonly List<string> recipients = new List<string>();
        private readonly List<string> attachments = new List<string>();

        public void AddRecipientTo(string email) {
            recipients.Add(email);
        }

        public void AddAttachment(string fileName) {
            attachments.Add(fileName);
        }

        /// <summary>
        /// Vrátí 0, když poštovní program zprávu převzal (nebo ji uživatel zrušil), jinak kód chyby (MAPI, resp. xdg-email).
        /// </summary>
        public int SendMailPopup(string subject, string body) {
            int result = Environment.OSVersion.Platform == PlatformID.Win32NT ? SendMapi(subject, body) : SendXdgEmail(subject, body);
            if (result != 0) {
                XtraMessageBox.Show("Email se nepodařilo předat poštovnímu programu:\r\n" + lastError, "Odeslání emailu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        private string lastError;

        private int SendXdgEmail(string subject, string body) {
            List<string> args = new List<string> { "--utf8", "--subject", subject, "--body", body };
            foreach (string attachment in attachments) {
                args.Add("--attach");
                args.Add(attachment);
            }
            args.AddRange(recipients);
            ProcessStartInfo info = new ProcessStartInfo("xdg-email", string.Join(" ", args.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"").ToArray()));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            try {
                using (Process process = Process.Start(info)) {
                    string error = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    lastError = "xdg-email skončil s kódem " + process.ExitCode + ". " + error.Trim();
                    return process.ExitCode;
                }
            } catch (Win32Exception e) {
                lastError = "Program xdg-email (balík xdg-utils) nelze spustit: " + e.Message;
                return -1;
            }
        }

        private const int MAPI_LOGON_UI = 0x1, MAPI_DIALOG = 0x8, MAPI_TO = 1, MAPI_USER_ABORT = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage {
            public int reserved;
            public string subject, noteText, messageType, dateReceived, conversationID;
            public int flags;
            public IntPtr originator = IntPtr.Zero;
            public int recipCount;
            public IntPtr recips = IntPtr.Zero;
            public int fileCount;
            public IntPtr files = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiRecipDesc {
            public int reserved, recipClass;
            public string name, address;
            public int eIDSize;
            public IntPtr entryID = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc {
            public int reserved, flags, position = -1;
            public string path, name;
            public IntPtr type = IntPtr.Zero;
        }

        [DllImport("MAPI32.DLL")]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        private int SendMapi(string subject, string body) {
            MapiMessage message = new MapiMessage { subject = subject, noteText = body };
            List<IntPtr> blocks = new List<IntPtr>();
            message.recips = ToArray(recipients.Select(r => (object)new MapiRecipDesc { recipClass = MAPI_TO, name = r }).ToList(), blocks);
            message.recipCount = recipients.Count;
            message.files = ToArray(attachments.Select(a => (object)new MapiFileDesc { path = a, name = Path.GetFileName(a) }).ToList(), blocks);
            message.fileCount = attachments.Count;
            try {
                int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                lastError = "MAPISendMail vrátil chybu " + result + ".";
                return result == MAPI_USER_ABORT ? 0 : result;
            } finally {
                foreach (IntPtr block in blocks) {
                    Marshal.FreeHGlobal(block);
                }
            }
        }

        private static IntPtr ToArray(List<object> items, List<IntPtr> blocks) {
            if (items.Count == 0) {
                return IntPtr.Zero;
            }
            int size = Marshal.SizeOf(items[0].GetType());
            IntPtr block = Marshal.AllocHGlobal(size * items.Count);
            blocks.Add(block);
            for (int i = 0; i < items.Count; i++) {
                Marshal.StructureToPtr(items[i], new IntPtr(block.ToInt64() + i * size), false);
            }
            return block;
        }
    }
}
