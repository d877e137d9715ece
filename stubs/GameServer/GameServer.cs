// Stands in for the game's backend server (not the real one): a plain HTTP server on 127.0.0.1 that
// answers a GET with the file of its path from a data folder (init -> init.json), 404 where there is
// none, and a POST with the body it received. It prints one line a request.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public sealed class GameServer : IDisposable
{
    private readonly HttpListener _listener = new HttpListener();
    private readonly string _dataFolder;

    public GameServer(int port, string dataFolder)
    {
        _dataFolder = dataFolder;
        _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
    }

    public void Start()
    {
        _listener.Start();
        Task.Run(Serve);
    }

    public void Dispose()
    {
        _listener.Close();
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }
            Answer(context);
        }
    }

    private void Answer(HttpListenerContext context)
    {
        var request = context.Request;
        var path = request.Url.AbsolutePath.Trim('/');
        Console.WriteLine("{0} /{1} {2} token={3}", request.HttpMethod, path, request.Url.Query, request.Headers["Authorization"]);

        byte[] body;
        if (request.HttpMethod == "POST")
        {
            using (var reader = new StreamReader(request.InputStream))
                body = Encoding.UTF8.GetBytes(reader.ReadToEnd());
        }
        else
        {
            var file = Path.Combine(_dataFolder, path);
            if (!File.Exists(file)) file += ".json";
            body = File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        context.Response.StatusCode = body == null ? 404 : 200;
        body = body ?? Encoding.UTF8.GetBytes("not found");
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
