// Stands in for the game server: it is not rebuilt here. It answers each command (the last part of
// the request's path) with the reply that its data file holds under the command's name, reading
// the file again for each request, and writes each request it gets to standard output.
// Usage: Backend [port] [data file]   (defaults: 8642, replies.json beside the program)
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "replies.json");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                var command = context.Request.Url.AbsolutePath.Trim('/');
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                Console.WriteLine("request " + command + " " + context.Request.QueryString["request_key"] + " " + body);
                var reply = JsonNode.Parse(File.ReadAllText(dataFile))[command];
                context.Response.StatusCode = reply == null ? 404 : 200;
                var bytes = Encoding.UTF8.GetBytes(reply == null ? "{\"error\":404}" : reply.ToJsonString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
