/*
 * Provides a WebClient that gives every request it creates a settable timeout in milliseconds, and
 * a helper that turns a byte count into a short size string.
 */
using System;
using System.Net;

namespace IRMonitor.JournalSync.Utilities {
    public class ExtendedWebClient : WebClient {
        private int _timeout;

        public int Timeout {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public ExtendedWebClient() : base() {
            // Default of 900000 ms, which is fifteen minutes.
            _timeout = 15 * 60 * 1000;
        }

        public ExtendedWebClient(int timeout)
            : base() {
            _timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address) {
            var result = base.GetWebRequest(address);
            if (result != null) {
                result.Timeout = _timeout;
            }            
            return result;
        }
    }

    public class FormatUtils {
        public static String FormatFileSize(int size) {
            if (size < 1024) {
                return String.Format("{0}b", size);
            } else if (size < 1048576) {
                // Values from 1024 up to 1048575 are shown in whole kilobytes, so 5000 becomes
                // 4.88 and prints as "5 kB".
                return String.Format("{0:n0} kB", size / 1024.0);
            } else {
                return String.Format("{0:n2} MB", size / 1048576.0);
            }
            
        }
    }
}
