// Stand-in for the hosted Parse server: answers Parse's REST class queries on 127.0.0.1 from JSON data files.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ParseServer
{
    public class Server
    {
        public const string DefaultApplicationId = "YOUR_PARSE_APPLICATION_ID";
        public static readonly string DefaultDataDirectory = Path.Combine(AppContext.BaseDirectory, "data");

        readonly HttpListener listener = new HttpListener();
        readonly string applicationId;
        readonly string dataDirectory;
        readonly int? maxLimit;

        Server(string applicationId, string dataDirectory, int? maxLimit)
        {
            this.applicationId = applicationId;
            this.dataDirectory = dataDirectory;
            this.maxLimit = maxLimit;
        }

        /// <summary>
        /// Serves {dataDirectory}/{Class}.json (a JSON array of objects) at http://127.0.0.1:{port}/.../classes/{Class}.
        /// maxLimit caps the number of results one request returns, as the hosted server's limit does.
        /// </summary>
        public static Server Start(int port, string applicationId = DefaultApplicationId, string dataDirectory = null, int? maxLimit = null)
        {
            var server = new Server(applicationId, dataDirectory ?? DefaultDataDirectory, maxLimit);
            server.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.listener.Start();
            _ = server.Serve();
            return server;
        }

        public void Stop() => listener.Close();

        async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                var (status, body) = Answer(context.Request);
                var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes);
                context.Response.Close();
            }
        }

        (int, JsonNode) Answer(HttpListenerRequest request)
        {
            // Only the application id is checked, and the REST API key header is ignored, whereas
            // a Parse server set up with a REST key checks that key too.
            if (request.Headers["X-Parse-Application-Id"] != applicationId)
                return (403, new JsonObject { ["error"] = "unauthorized" });

            var match = Regex.Match(request.Url.AbsolutePath, "/classes/([^/]+)$");
            if (request.HttpMethod != "GET" || !match.Success)
                return (404, new JsonObject { ["error"] = "not found" });

            var file = Path.Combine(dataDirectory, Uri.UnescapeDataString(match.Groups[1].Value) + ".json");
            var objects = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsArray() : new JsonArray();
            var where = JsonNode.Parse(request.QueryString["where"] ?? "{}").AsObject();
            var skip = int.Parse(request.QueryString["skip"] ?? "0");
            var limit = int.Parse(request.QueryString["limit"] ?? "100");
            if (maxLimit.HasValue)
                limit = Math.Min(limit, maxLimit.Value);

            var results = objects.Where(o => Matches(o.AsObject(), where)).Skip(skip).Take(limit).Select(o => o.DeepClone());
            return (200, new JsonObject { ["results"] = new JsonArray(results.ToArray()) });
        }

        /// <summary>
        /// The conditions the client sends: equality, {"$regex","$options"} on text, and "$or" of conditions.
        /// </summary>
        static bool Matches(JsonObject item, JsonObject where)
        {
            // A condition object without $regex, such as $gt or $in, is compared for plain
            // equality here, whereas the Parse server applies or rejects such operators.
            foreach (var (key, condition) in where)
            {
                if (key == "$or")
                {
                    if (!condition.AsArray().Any(c => Matches(item, c.AsObject())))
                        return false;
                }
                else if (condition is JsonObject op && op.ContainsKey("$regex"))
                {
                    // Only the i option has any effect here, while the Parse server, through
                    // MongoDB, also honours the m, x and s options.
                    var options = (string)op["$options"] ?? "";
                    if (item[key] is not JsonValue value || !value.TryGetValue(out string text)
                        || !Regex.IsMatch(text, (string)op["$regex"], options.Contains('i') ? RegexOptions.IgnoreCase : RegexOptions.None))
                        return false;
                }
                else if (!JsonNode.DeepEquals(item[key], condition))
                    return false;
            }
            return true;
        }
    }
}
