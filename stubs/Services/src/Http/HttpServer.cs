// Stand-in: small HTTP/1.1 server for the stand-in services (licence, update, ...). It takes
// proxy-style requests (absolute URI in the request line) as well as plain ones (Host header).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Services.Stubs.Http
{
    public class HttpRequest
    {
        public string Method;
        public Uri Url;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }
    }

    public class HttpResponse
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];

        public static HttpResponse Text(int status, string text)
        {
            return new HttpResponse { Status = status, Body = Encoding.UTF8.GetBytes(text) };
        }
    }

    /// <summary>
    /// Posloucha na 127.0.0.1 a predava pozadavky obsluze podle hostitele a zacatku cesty.
    /// </summary>
    public class HttpServer
    {
        private class Route
        {
            public string Host;
            public string PathPrefix;
            public Func<HttpRequest, HttpResponse> Handler;
        }

        private readonly List<Route> routes = new List<Route>();
        private readonly TcpListener listener;

        public HttpServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Map(string host, string pathPrefix, Func<HttpRequest, HttpResponse> handler)
        {
            routes.Add(new Route { Host = host, PathPrefix = pathPrefix, Handler = handler });
        }

        public void Start()
        {
            listener.Start();
        }

        public void Run()
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    HttpRequest request = Read(stream);
                    if (request == null)
                        return;
                    HttpResponse response;
                    try
                    {
                        response = Dispatch(request);
                    }
                    catch (Exception ex)
                    {
                        response = HttpResponse.Text(500, ex.ToString());
                    }
                    Console.WriteLine("{0} {1} -> {2}", request.Method, request.Url, response.Status);
                    Write(stream, response);
                }
                catch (IOException)
                {
                }
            }
        }

        private HttpResponse Dispatch(HttpRequest request)
        {
            foreach (Route r in routes)
            {
                if (string.Equals(r.Host, request.Url.Host, StringComparison.OrdinalIgnoreCase)
                    && request.Url.AbsolutePath.StartsWith(r.PathPrefix, StringComparison.OrdinalIgnoreCase))
                    return r.Handler(request);
            }
            return HttpResponse.Text(404, "Not found: " + request.Url);
        }

        private static HttpRequest Read(NetworkStream stream)
        {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
                return null;

            string[] parts = requestLine.Split(' ');
            HttpRequest request = new HttpRequest();
            request.Method = parts[0];

            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            // absolutni URI od proxy klienta, jinak cesta + Host
            Uri url;
            if (!Uri.TryCreate(parts[1], UriKind.Absolute, out url))
                url = new Uri("http://" + request.Header("Host") + parts[1]);
            request.Url = url;

            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
            }

            // Only a body announced by Content-Length is read. A body sent with chunked transfer
            // coding, which HTTP/1.1 clients may use, is not decoded here, and its bytes stay
            // unread in the stream.
            string length = request.Header("Content-Length");
            if (length != null)
            {
                request.Body = new byte[int.Parse(length)];
                int read = 0;
                while (read < request.Body.Length)
                {
                    int n = stream.Read(request.Body, read, request.Body.Length - read);
                    if (n == 0)
                        throw new IOException("Spojeni bylo ukonceno.");
                    read += n;
                }
            }
            return request;
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                if (b != '\r')
                    sb.Append((char)b);
            }
            return sb.ToString();
        }

        private static void Write(Stream stream, HttpResponse response)
        {
            // Every status other than 200 gets the reason phrase Error instead of its standard
            // phrase (404 gives "404 Error", not "404 Not Found"). Each reply also closes the
            // connection, so unlike a keep-alive HTTP/1.1 server, one connection carries only one
            // request.
            string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                response.Status, response.Status == 200 ? "OK" : "Error", response.ContentType, response.Body.Length);
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(response.Body, 0, response.Body.Length);
            stream.Flush();
        }
    }
}
