// Stand-in for the game's storage server (storage.php): keeps saves in memory; not the real server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
    public class StorageServer : IDisposable
    {
        readonly HttpListener listener;
        readonly object gate = new object();
        readonly Dictionary<string, string> saveByDevice = new Dictionary<string, string>();
        readonly Dictionary<string, string> saveByPhone = new Dictionary<string, string>();
        readonly Dictionary<string, string> passByPhone = new Dictionary<string, string>();
        readonly Dictionary<string, string> deviceByPhone = new Dictionary<string, string>();

        public int Port { get; }
        public string Url => "http://127.0.0.1:" + Port + "/";

        StorageServer(HttpListener listener, int port)
        {
            this.listener = listener;
            Port = port;
            Task.Run(Loop);
        }

        /// <summary>Starts listening on 127.0.0.1:port; port 0 picks a free loopback port.</summary>
        public static StorageServer Start(int port = 0)
        {
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                HttpListener l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try { l.Start(); return new StorageServer(l, p); }
                catch (HttpListenerException) when (port == 0 && attempt < 5) { l.Close(); }
            }
        }

        static int FreePort()
        {
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int p = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return p;
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (ObjectDisposedException) { }
        }

        async Task Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; } // stopped
                try
                {
                    string answer;
                    lock (gate) answer = Handle(ctx.Request.QueryString["f"], ReadForm(ctx.Request));
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception) { try { ctx.Response.StatusCode = 500; } catch (Exception) { } }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        string Handle(string f, Dictionary<string, string> form)
        {
            string Get(string k) => form.TryGetValue(k, out string v) ? v : "";
            string phone = Get("phone"), pass = Get("pass"), device = Get("deviceUniqueIdentifier");
            bool known = phone != "" && passByPhone.TryGetValue(phone, out string p) && p == pass;
            switch (f)
            {
                case "checkAccount":
                    return saveByDevice.TryGetValue(device, out string s) ? s + "1" : "{}0";
                case "loadDataRetrive":
                    return known && saveByPhone.TryGetValue(phone, out s) ? s : "4";
                case "loadData":
                    if (!known || !saveByPhone.TryGetValue(phone, out s)) return "2";
                    Bind(phone, device);
                    return s;
                case "setData":
                    string data = Get("gameData");
                    if (data == "" || (phone == "" && device == "")) return "2";
                    if (phone != "")
                    {
                        if (passByPhone.ContainsKey(phone) && !known) return "2";
                        passByPhone[phone] = pass;
                        saveByPhone[phone] = data;
                        Bind(phone, device);
                    }
                    if (device != "") saveByDevice[device] = data;
                    return "1";
                case "updateInfo":
                    if (phone == "") return "1";
                    if (deviceByPhone.TryGetValue(phone, out string owner) && owner != device) return "4";
                    passByPhone[phone] = pass;
                    Bind(phone, device);
                    if (saveByDevice.TryGetValue(device, out s)) saveByPhone[phone] = s;
                    return "1";
                default:
                    return "0";
            }
        }

        // The device that last used phone+pass successfully owns the phone (so a restored device may update it).
        void Bind(string phone, string device)
        {
            if (device != "") deviceByPhone[phone] = device;
        }

        static Dictionary<string, string> ReadForm(HttpListenerRequest req)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            if (!req.HasEntityBody) return form;
            string body;
            using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            string type = req.ContentType ?? "";
            int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0)
            {
                string boundary = "--" + type.Substring(b + 9).Split(';')[0].Trim('"', ' ');
                foreach (string part in body.Split(boundary))
                {
                    int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    int n = part.IndexOf("name=\"", StringComparison.Ordinal);
                    if (head < 0 || n < 0 || n > head) continue;
                    string name = part.Substring(n + 6, part.IndexOf('"', n + 6) - n - 6);
                    string value = part.Substring(head + 4);
                    form[name] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
                }
            }
            else
            {
                foreach (string pair in body.Split('&'))
                {
                    if (pair == "") continue;
                    int eq = pair.IndexOf('=');
                    string k = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                    form[k] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            return form;
        }
    }
}
