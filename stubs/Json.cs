// Stand-in for the Boomlagoon.JSON library: JsonObject, JSONArray and JSONValue over System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Nodes = System.Text.Json.Nodes;

namespace Boomlagoon.JSON
{
    public class JsonObject
    {
        internal readonly Nodes.JsonObject node;

        public JsonObject() : this(new Nodes.JsonObject()) { }
        internal JsonObject(Nodes.JsonObject node) { this.node = node; }

        /// <summary>
        /// Malformed text, or JSON whose root is not an object, throws here, where the Boomlagoon
        /// library's Parse logs an error and returns null.
        /// </summary>
        public static JsonObject Parse(string text) => new JsonObject(Nodes.JsonNode.Parse(text).AsObject());

        public void Add(string key, JSONValue value) => node[key] = value.Detached();
        public string GetString(string key) => node[key] is Nodes.JsonValue v ? v.GetValue<string>() : null;
        public long GetLong(string key) => node[key] is Nodes.JsonValue v ? (long)v.GetValue<double>() : 0;
        public JSONArray GetArray(string key) => node[key] is Nodes.JsonArray a ? new JSONArray(a) : null;
        public bool GetBoolean(string key) => node[key] is Nodes.JsonValue v && v.GetValue<bool>();
        public JsonObject GetObject(string key) => node[key] is Nodes.JsonObject o ? new JsonObject(o) : null;
        public override string ToString() => node.ToJsonString();
    }

    public class JSONArray : IEnumerable<JSONValue>
    {
        internal readonly Nodes.JsonArray node;

        public JSONArray() : this(new Nodes.JsonArray()) { }
        internal JSONArray(Nodes.JsonArray node) { this.node = node; }

        public void Add(JSONValue value) => node.Add(value.Detached());
        public IEnumerator<JSONValue> GetEnumerator() => node.Select(n => new JSONValue(n)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => node.ToJsonString();
    }

    /// <summary>A string, number, object, array or null.</summary>
    public class JSONValue
    {
        readonly Nodes.JsonNode node;

        internal JSONValue(Nodes.JsonNode node) { this.node = node; }
        public JSONValue(JsonObject obj) : this(obj?.node) { }

        public string Str => node?.GetValue<string>();
        public JsonObject Obj => node is Nodes.JsonObject o ? new JsonObject(o) : null;

        internal Nodes.JsonNode Detached() => node?.Parent == null ? node : node.DeepClone();

        public static implicit operator JSONValue(string s) => new JSONValue(Nodes.JsonValue.Create(s));
        public static implicit operator JSONValue(double d) => new JSONValue(Nodes.JsonValue.Create(d));
        public static implicit operator JSONValue(bool b) => new JSONValue(Nodes.JsonValue.Create(b));
        public static implicit operator JSONValue(JsonObject o) => new JSONValue(o);
        public static implicit operator JSONValue(JSONArray a) => new JSONValue(a?.node);
    }
}
