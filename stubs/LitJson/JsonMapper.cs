// Stand-in for LitJson, which NuGet does not serve: JsonMapper.ToObject and JsonData hand on to Newtonsoft.Json.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return JsonData.Wrap(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }));
        }
    }

    public class JsonData
    {
        private readonly JToken token;

        private JsonData(JToken token)
        {
            this.token = token;
        }

        internal static JsonData Wrap(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? null : new JsonData(token);
        }

        public JsonData this[string name]
        {
            // A missing key gives null in this stub, unlike LitJson, whose dictionary-backed
            // indexer throws KeyNotFoundException.
            get { return Wrap(token[name]); }
        }

        public JsonData this[int index]
        {
            get { return Wrap(token[index]); }
        }

        public int Count
        {
            get { return ((JContainer)token).Count; }
        }

        public override string ToString()
        {
            JValue value = token as JValue;
            return value == null ? token.ToString() : System.Convert.ToString(value.Value, CultureInfo.InvariantCulture);
        }
    }
}
