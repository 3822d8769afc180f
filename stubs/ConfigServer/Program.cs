// Stand-in for the game's config and update servers: listens on 127.0.0.1 and serves a folder of plain text files,
// whatever head the address has (the longest tail of the path that the folder holds), with {server} in a file standing
// for this server's own address. A list NAME.dp8 is NAME.txt ciphered as the client's RALREVANDesEncrypt reads it; a folder
// is a bundle holding each of its files as a text asset named after the file, packed as the client's downloader reads a
// bundle: an outer bundle whose main asset is the inner bundle's bytes. Bundles here are zip archives, as the engine
// stand-in reads them. Another file (a picture of the icon server's img_res/) is served as it is; what else is asked for
// is not found (404).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ionic.Zip;

namespace ConfigServer
{
    public static class Program
    {
        // ConfigServer.exe FOLDER [PORT]: port 8588 by default, 0 takes a free one; the port is printed first
        public static int Main(string[] args)
        {
            if (args.Length < 1) { Console.Error.WriteLine("usage: ConfigServer.exe FOLDER [PORT]"); return 2; }
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 8588);
            Console.WriteLine(server.Start());
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    public class Server
    {
        readonly string folder;
        int port;

        public Server(string folder, int port) { this.folder = folder; this.port = port; }

        // listens on a background thread; gives the port
        public int Start()
        {
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    try { Answer(folder, "http://127.0.0.1:" + port, context); }
                    catch (Exception e) { Console.Error.WriteLine(context.Request.Url + ": " + e.Message); }
                }
            }) { IsBackground = true, Name = "ConfigServer" }.Start();
            return port;
        }

        static void Answer(string folder, string server, HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body = Content(folder, server, path);
            Console.WriteLine((body != null ? "200 " : "404 ") + path);
            context.Response.StatusCode = body != null ? 200 : 404;
            if (body == null) body = new byte[0];
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // the file or folder that the path's longest tail names in the folder: a list NAME.dp8 is NAME.txt ciphered, a
        // folder is a bundle of its files, another file is served as it is
        static byte[] Content(string folder, string server, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                string local = Path.Combine(folder, string.Join(Path.DirectorySeparatorChar.ToString(), parts, i, parts.Length - i));
                if (local.EndsWith(".dp8") && File.Exists(Path.ChangeExtension(local, ".txt")))
                    return Encoding.UTF8.GetBytes(BririBex.RALREVANDesEncrypt.Encrypt(File.ReadAllText(Path.ChangeExtension(local, ".txt"), Encoding.UTF8).Replace("{server}", server)));
                if (Directory.Exists(local)) return Bundle(local, server);
                if (File.Exists(local)) return File.ReadAllBytes(local);
            }
            return null;
        }

        // the inner bundle holds every file by its name; the outer one holds the inner one's bytes as its main asset
        static byte[] Bundle(string dir, string server)
        {
            ZipFile inner = new ZipFile(Encoding.UTF8);
            foreach (string file in Directory.GetFiles(dir))
                inner.AddEntry(Path.GetFileName(file), Encoding.UTF8.GetBytes(File.ReadAllText(file, Encoding.UTF8).Replace("{server}", server)));
            ZipFile outer = new ZipFile(Encoding.UTF8);
            outer.AddEntry(Path.GetFileName(dir) + ".bytes", Zip(inner));
            return Zip(outer);
        }

        static byte[] Zip(ZipFile zip)
        {
            MemoryStream ms = new MemoryStream();
            zip.Save(ms);
            return ms.ToArray();
        }
    }
}
