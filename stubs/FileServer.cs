// Stand-in for the app's outside servers (the update server and the Anatomy Store), not the real ones:
// a small HTTP file server on 127.0.0.1, on a free port, serving the files under stubs/server/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

public static class FileServer
{
    static HttpListener listener;
    public static string baseUrl { get; private set; }

    /// Serves the folder and returns its base URL (http://127.0.0.1:PORT/); once a process.
    public static string Start(string root)
    {
        if (listener != null) return baseUrl;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        baseUrl = $"http://127.0.0.1:{port}/";
        listener = new HttpListener();
        listener.Prefixes.Add(baseUrl);
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var ctx = await listener.GetContextAsync();
                string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/'))));
                if (file.StartsWith(Path.GetFullPath(root)) && File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    ctx.Response.ContentLength64 = data.Length;
                    await ctx.Response.OutputStream.WriteAsync(data);
                }
                else ctx.Response.StatusCode = 404;
                ctx.Response.Close();
            }
        });
        return baseUrl;
    }
}
