// Stand-in for the Parse client SDK: an object of a class as the server returned it.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Parse
{
    public class ParseObject
    {
        readonly JObject data;

        internal ParseObject(JObject data)
        {
            this.data = data;
        }

        public string ObjectId => (string)data["objectId"];

        public bool ContainsKey(string key) => data.ContainsKey(key);

        public T Get<T>(string key)
        {
            if (!data.TryGetValue(key, out var value))
                throw new KeyNotFoundException(key);
            return value.ToObject<T>();
        }

        public static ParseQuery GetQuery(string className) => new ParseQuery(className, new JObject(), null, null);
    }
}
