// Stand-in for the SimpleJSON library (namespace SimpleJSON): JSONNode and its object/array/value
// nodes. Parsing hands on to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// A JSON value. A missing key or index gives a node that == null; converting such a node (or
    /// a JSON null) to string gives null, any other value its text ("" for objects and arrays).
    /// </summary>
    public class JSONNode
    {
        /// <summary>
        /// These indexers have no setter in this stub. In SimpleJSON itself, assigning through an
        /// indexer stores the value, and a missing key's lazy creator adds itself to its parent.
        /// </summary>
        public virtual JSONNode this[string key] { get { return new JSONLazyCreator(); } }
        public virtual JSONNode this[int index] { get { return new JSONLazyCreator(); } }
        public virtual string Value { get { return ""; } }
        public virtual int Count { get { return 0; } }
        public JSONObject AsObject { get { return this as JSONObject; } }
        public JSONArray AsArray { get { return this as JSONArray; } }

        /// <summary>Parses JSON text; empty text gives null, malformed text throws.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON)) return null;
            using (JsonDocument doc = JsonDocument.Parse(aJSON))
                return From(doc.RootElement);
        }

        static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONObject o = new JSONObject();
                    foreach (JsonProperty p in e.EnumerateObject()) o.dict[p.Name] = From(p.Value);
                    return o;
                case JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (JsonElement c in e.EnumerateArray()) a.list.Add(From(c));
                    return a;
                case JsonValueKind.String: return new JSONString(e.GetString());
                case JsonValueKind.Number: return new JSONNumber(e.GetDouble());
                case JsonValueKind.True: return new JSONBool(true);
                case JsonValueKind.False: return new JSONBool(false);
                default: return new JSONNull();
            }
        }

        bool IsNullLike { get { return this is JSONLazyCreator || this is JSONNull; } }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool aNull = ReferenceEquals(a, null) || a.IsNullLike;
            bool bNull = b == null || b is JSONNode n && n.IsNullLike;
            return aNull && bNull;
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
        public static implicit operator JSONNode(string s) { return s == null ? (JSONNode)new JSONNull() : new JSONString(s); }

        /// <summary>The node as JSON text.</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }
        internal virtual void Write(StringBuilder sb) { sb.Append("null"); }
        internal static void Quote(StringBuilder sb, string s) { sb.Append(JsonSerializer.Serialize(s)); }
    }

    /// <summary>A JSON object; enumerates KeyValuePair&lt;string, JSONNode&gt; in document order.</summary>
    public class JSONObject : JSONNode
    {
        internal readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string key]
        {
            get
            {
                JSONNode n;
                return dict.TryGetValue(key, out n) ? n : new JSONLazyCreator();
            }
        }
        public override int Count { get { return dict.Count; } }
        public IEnumerator GetEnumerator() { foreach (KeyValuePair<string, JSONNode> kv in dict) yield return kv; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            bool first = true;
            foreach (KeyValuePair<string, JSONNode> kv in dict)
            {
                if (!first) sb.Append(',');
                first = false;
                Quote(sb, kv.Key);
                sb.Append(':');
                kv.Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    /// <summary>A JSON array; enumerates its JSONNode items.</summary>
    public class JSONArray : JSONNode, IEnumerable
    {
        internal readonly List<JSONNode> list = new List<JSONNode>();

        public override JSONNode this[int index] { get { return index >= 0 && index < list.Count ? list[index] : new JSONLazyCreator(); } }
        public override int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { foreach (JSONNode n in list) yield return n; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0) sb.Append(',');
                list[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONString : JSONNode
    {
        readonly string data;
        public JSONString(string s) { data = s; }
        public override string Value { get { return data; } }
        internal override void Write(StringBuilder sb) { Quote(sb, data); }
    }

    public class JSONNumber : JSONNode
    {
        readonly double data;
        public JSONNumber(double d) { data = d; }
        public override string Value { get { return data.ToString(CultureInfo.InvariantCulture); } }
        internal override void Write(StringBuilder sb) { sb.Append(Value); }
    }

    public class JSONBool : JSONNode
    {
        readonly bool data;
        public JSONBool(bool b) { data = b; }
        public override string Value { get { return data ? "true" : "false"; } }
        internal override void Write(StringBuilder sb) { sb.Append(Value); }
    }

    /// <summary>JSON null; == null.</summary>
    public class JSONNull : JSONNode
    {
        public override string Value { get { return "null"; } }
    }

    /// <summary>What a missing key or index yields; == null.</summary>
    internal class JSONLazyCreator : JSONNode
    {
        public override string Value { get { return ""; } }
    }
}
