// The game-server stand-in's HTTP part: serves the files under its folder by path, on loopback.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class HttpPart
    {
        readonly string m_Root;
        readonly HttpListener m_Listener = new HttpListener();

        public HttpPart(string root, int port)
        {
            m_Root = root;
            m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            m_Listener.Start();
            System.Threading.Tasks.Task.Run(Serve);
        }

        public void Stop()
        {
            m_Listener.Close();
        }

        async System.Threading.Tasks.Task Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await m_Listener.GetContextAsync(); }
                catch (Exception) { return; }
                string path = Path.GetFullPath(Path.Combine(m_Root, context.Request.Url.AbsolutePath.TrimStart('/')));
                Console.WriteLine("http " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                if (path.StartsWith(Path.GetFullPath(m_Root)) && File.Exists(path))
                {
                    byte[] body = File.ReadAllBytes(path);
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }
    }
}
