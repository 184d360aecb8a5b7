// Stand-in for the Parse client SDK: a query on one class, sent as Parse's REST form
// (GET {server}/classes/{class}?where=...&limit=...&skip=...).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseQuery
    {
        static readonly HttpClient http = new HttpClient();

        readonly string className;
        readonly JObject where;
        readonly int? limit;
        readonly int? skip;

        internal ParseQuery(string className, JObject where, int? limit, int? skip)
        {
            this.className = className;
            this.where = where;
            this.limit = limit;
            this.skip = skip;
        }

        ParseQuery With(string key, JToken condition)
        {
            var copy = (JObject)where.DeepClone();
            copy[key] = condition;
            return new ParseQuery(className, copy, limit, skip);
        }

        public ParseQuery WhereEqualTo(string key, object value) => With(key, JToken.FromObject(value));

        /// <summary>
        /// Matches when the field's text matches the regular expression; modifiers "i" ignores case.
        /// </summary>
        public ParseQuery WhereMatches(string key, string regex, string modifiers) =>
            With(key, new JObject { ["$regex"] = regex, ["$options"] = modifiers });

        public ParseQuery Limit(int count) => new ParseQuery(className, where, count, skip);

        public ParseQuery Skip(int count) => new ParseQuery(className, where, limit, count);

        /// <summary>
        /// Matches objects that match any of the queries (all on the same class).
        /// </summary>
        public static ParseQuery Or(params ParseQuery[] queries) =>
            new ParseQuery(queries[0].className, new JObject { ["$or"] = new JArray(queries.Select(q => q.where)) }, null, null);

        public async Task<IEnumerable<ParseObject>> FindAsync()
        {
            var configuration = ParseClient.CurrentConfiguration;
            var uri = ParseClient.ServerUri + "/classes/" + Uri.EscapeDataString(className)
                + "?where=" + Uri.EscapeDataString(where.ToString(Newtonsoft.Json.Formatting.None))
                + (limit.HasValue ? "&limit=" + limit : "")
                + (skip.HasValue ? "&skip=" + skip : "");
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            request.Headers.Add("X-Parse-Application-Id", configuration.ApplicationID);
            request.Headers.Add("X-Parse-REST-API-Key", configuration.Key);

            HttpResponseMessage response;
            string body;
            try
            {
                response = await http.SendAsync(request).ConfigureAwait(false);
                body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
            catch (HttpRequestException e)
            {
                throw new ParseException("The server could not be reached.", e);
            }
            // A failed reply becomes a ParseException whose message is the HTTP status and the raw
            // body, whereas the Parse SDK reads the error code and message out of the JSON reply.
            if (!response.IsSuccessStatusCode)
                throw new ParseException((int)response.StatusCode + " " + body);

            return JObject.Parse(body)["results"].Select(result => new ParseObject((JObject)result)).ToList();
        }
    }
}
