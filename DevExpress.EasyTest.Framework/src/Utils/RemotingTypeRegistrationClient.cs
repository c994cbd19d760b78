/*
 * Sends a text message to a listener on localhost at a given port and waits for the reply "ok",
 * retrying until the timeout has passed. SendType uses it to send a type's assembly location and
 * full name on two lines.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace DevExpress.EasyTest.Framework.Utils {
    public class RemotingTypeRegistrationClient {
        int port;
        int timeout = 1 * 1000;
        public RemotingTypeRegistrationClient(int port, int timeout) {
            this.port = port;
            this.timeout = timeout;
        }
        /// <summary>
        /// Each attempt opens a new connection, writes the message as ASCII and reads one reply of
        /// at most 256 bytes. Any reply other than ok, a SocketException or an
        /// ArgumentNullException starts another attempt at once. After timeout milliseconds since
        /// the first attempt, it returns false. The same timeout also limits each read and write.
        /// </summary>
        public bool SendData(string message) {
            DateTime now = DateTime.Now;
            do {
                TcpClient client = null;
                NetworkStream stream = null;
                try {
                    client = new TcpClient("localhost", port);
                    Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
                    stream = client.GetStream();
                    stream.WriteTimeout = stream.ReadTimeout = timeout;
                    stream.Write(data, 0, data.Length);

                    data = new byte[256];
                    Int32 bytes = stream.Read(data, 0, data.Length);
                    string responseData = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
                    if (responseData == "ok") {
                        return true;
                    }
                } catch (ArgumentNullException) {
                } catch (SocketException) {
                }
                finally {
                    if (stream != null)
                        stream.Close();
                    if (client != null)
                        client.Close();
                }

            } while ((DateTime.Now - now).TotalMilliseconds < timeout);

            return false;
        }
        public bool SendType(Type type) {
            string message = type.Assembly.Location + Environment.NewLine + type.FullName;
            return SendData(message);
        }
    }
}
