using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalnoVan
{
    /// <summary>
    /// A JSON object parsed from a server reply or a scan rule. Values are read through
    /// JsonProperty as text, as the server sends them.
    /// </summary>
    public class JsonObject
    {
        private JObject obj;

        public JsonObject(string text)
        {
            JsonTextReader reader = new JsonTextReader(new StringReader(text));
            // Dates and numbers stay as the server wrote them.
            reader.DateParseHandling = DateParseHandling.None;
            reader.FloatParseHandling = FloatParseHandling.Decimal;
            obj = JObject.Load(reader);
        }

        internal JsonObject(JObject obj)
        {
            this.obj = obj;
        }

        public JsonProperty this[string key]
        {
            get { return new JsonProperty(obj[key]); }
        }

        public string[] GetPropertyNames()
        {
            return obj.Properties().Select(p => p.Name).ToArray();
        }
    }

    /// <summary>
    /// One value of a JsonObject: a scalar read through Value, an array read by index and Count,
    /// or an object read by name or through Object.
    /// </summary>
    public class JsonProperty
    {
        private JToken token;

        internal JsonProperty(JToken token)
        {
            this.token = token;
        }

        /// <summary>
        /// A scalar's text; an array or object gives its JSON text, a missing value an empty
        /// string.
        /// </summary>
        public string Value
        {
            get
            {
                JValue v = token as JValue;
                if (v != null)
                {
                    return Convert(v.Value);
                }
                return token == null ? string.Empty : token.ToString(Formatting.None);
            }
        }

        public int Count
        {
            get { return (token is JContainer) ? ((JContainer)token).Count : 0; }
        }

        public JsonProperty this[int index]
        {
            get { return new JsonProperty(token[index]); }
        }

        public JsonProperty this[string key]
        {
            get { return new JsonProperty(token[key]); }
        }

        public JsonObject Object
        {
            get { return new JsonObject((JObject)token); }
        }

        private static string Convert(object value)
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
