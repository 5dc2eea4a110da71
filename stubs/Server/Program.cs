// Stand-in for the maker's web server (www.zenbenex.example), reached by the program through the
// http_proxy setting: ServiceBase.aspx answers the base address of its services, and every other
// address is answered from the file of that path under the folder it is given (ad pages, plug-in files).
using System;
using System.IO;
using System.Net;
using System.Text;

namespace StandInServer
{
    static class Program
    {
        // StandInServer.exe PORT FOLDER
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Uri url = context.Request.Url;
                string file = Path.Combine(args[1], Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/'));
                byte[] body = null;
                if (url.AbsolutePath.EndsWith("/ServiceBase.aspx"))
                    body = Encoding.UTF8.GetBytes("http://" + context.Request.UserHostName + url.AbsolutePath.Replace("ServiceBase.aspx", ""));
                else if (File.Exists(file))
                    body = File.ReadAllBytes(file);
                context.Response.StatusCode = body == null ? 404 : 200;
                context.Response.ContentType = file.EndsWith(".aspx") ? "text/html; charset=utf-8" : "application/octet-stream";
                if (body != null)
                    context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
