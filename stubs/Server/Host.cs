// Stand-in for the web server (IIS) that serves http://<ServerAddress>/SCBE00V2007Service/*.asmx:
// an ASP.NET application domain fed by an HttpListener on 127.0.0.1 only.
// Usage: mono bin/Server/bin/Server.dll [port, default 8080] [data folder, default ./data]
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Server
{
    public class Host : MarshalByRefObject
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8080";
            string data = Path.GetFullPath(args.Length > 1 ? args[1] : "data");
            string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Host).Assembly.Location)));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/SCBE00V2007Service", root);
            host.Run(port, data);
        }

        public void Run(string port, string data)
        {
            Directory.CreateDirectory(data);
            ServerDb.DataFolder = data;
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Server: http://127.0.0.1:" + port + "/SCBE00V2007Service/, data " + data);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string file = Path.GetFullPath(Path.Combine(data, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                // Only files that exist below data/Update are served directly, as raw bytes with
                // no Content-Type header, where IIS would name a MIME type from the file
                // extension; every other path goes to ASP.NET, even one naming a file elsewhere in
                // the data folder.
                if (file.StartsWith(Path.Combine(data, "Update") + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    // Update files for the client's FormUpdateSoftware (see ServiceUser.GetUpdateFileList)
                    byte[] bytes = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    continue;
                }
                ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new Request(context)); });
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    // One HTTP request handed to ASP.NET; the response is collected and sent at the end.
    class Request : SimpleWorkerRequest
    {
        HttpListenerContext context;
        byte[] body;
        MemoryStream output = new MemoryStream();

        public Request(HttpListenerContext context) : base("", "", null)
        {
            this.context = context;
            MemoryStream input = new MemoryStream();
            context.Request.InputStream.CopyTo(input);
            body = input.ToArray();
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
        public override string GetFilePath() { return context.Request.Url.AbsolutePath; }
        public override string GetPathInfo() { return ""; }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetQueryString() { return context.Request.Url.Query.TrimStart('?'); }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // HttpListener frames the reply itself from the ContentLength64 set in EndOfRequest,
            // so the Content-Length, Transfer-Encoding and Connection headers that ASP.NET sends
            // are dropped here.
            if (name == "Content-Type")
                context.Response.ContentType = value;
            else if (name != "Content-Length" && name != "Transfer-Encoding" && name != "Connection")
                context.Response.Headers[name] = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest()
        {
            context.Response.ContentLength64 = output.Length;
            context.Response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
            context.Response.Close();
        }
    }
}
