// Stand-in for the SimpleJSON library: JSON.Parse and the JSONNode family (a missing key reads as null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SimpleJSON
{
    public abstract class JSONNode : IEnumerable
    {
        /// <summary>
        /// On a node that is neither object nor array, SimpleJSON's indexer reads null and ignores
        /// a write; here a read gives a missing node, equal to null, and a write throws.
        /// </summary>
        public virtual JSONNode this[string key] { get { return new JSONMissing(); } set { throw new InvalidOperationException("not a JSON object"); } }
        public virtual JSONNode this[int index] { get { return new JSONMissing(); } set { throw new InvalidOperationException("not a JSON array"); } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual bool IsNull { get { return false; } }
        public virtual IEnumerable<string> Keys { get { yield break; } }
        public virtual IEnumerable<JSONNode> Children { get { yield break; } }

        /// <summary>
        /// These conversions are read-only here; SimpleJSON's AsDouble, AsInt, AsFloat and AsBool
        /// also have setters.
        /// </summary>
        public virtual double AsDouble
        {
            get { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0.0; }
        }
        public int AsInt { get { return (int)AsDouble; } }
        public float AsFloat { get { return (float)AsDouble; } }
        public virtual bool AsBool
        {
            get { return bool.TryParse(Value, out bool b) ? b : !string.IsNullOrEmpty(Value); }
        }

        // Key/value pairs for objects; for arrays the key is null. Converts to JSONNode, so both
        // `foreach (JSONNode n in node)` and `foreach (KeyValuePair<string, JSONNode> kv in node)` work.
        protected virtual IEnumerable<KeyValuePair<string, JSONNode>> Pairs { get { yield break; } }
        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator() { return Pairs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }
        internal abstract void Write(StringBuilder sb);

        internal static bool IsNullLike(JSONNode n) { return ReferenceEquals(n, null) || n.IsNull; }

        public static implicit operator string(JSONNode n) { return IsNullLike(n) ? null : n.Value; }
        public static implicit operator int(JSONNode n) { return IsNullLike(n) ? 0 : n.AsInt; }
        public static implicit operator float(JSONNode n) { return IsNullLike(n) ? 0f : n.AsFloat; }
        public static implicit operator double(JSONNode n) { return IsNullLike(n) ? 0.0 : n.AsDouble; }
        public static implicit operator bool(JSONNode n) { return !IsNullLike(n) && n.AsBool; }
        public static implicit operator JSONNode(string s) { return s == null ? (JSONNode)new JSONNull() : new JSONString(s); }
        public static implicit operator JSONNode(int v) { return new JSONNumber(v); }
        public static implicit operator JSONNode(float v) { return new JSONNumber(v); }
        public static implicit operator JSONNode(double v) { return new JSONNumber(v); }
        public static implicit operator JSONNode(bool v) { return new JSONBool(v); }
        public static implicit operator JSONNode(KeyValuePair<string, JSONNode> kv) { return kv.Value; }

        // Null, JSON null and a missing key are all equal to null; a value node equals a string with its text.
        static bool Same(JSONNode a, object b)
        {
            bool bNull = b == null || (b is JSONNode bn && bn.IsNull);
            if (IsNullLike(a) || bNull) return IsNullLike(a) && bNull;
            if (b is string s) return !(a is JSONObject) && !(a is JSONArray) && a.Value == s;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(JSONNode a, object b) { return Same(a, b); }
        public static bool operator !=(JSONNode a, object b) { return !Same(a, b); }
        public static bool operator ==(JSONNode a, string b) { return Same(a, b); }
        public static bool operator !=(JSONNode a, string b) { return !Same(a, b); }
        public override bool Equals(object obj) { return Same(this, obj); }
        public override int GetHashCode() { return IsNull ? 0 : base.GetHashCode(); }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> m_Items = new List<KeyValuePair<string, JSONNode>>();

        int IndexOf(string key) { return m_Items.FindIndex(kv => kv.Key == key); }

        public override JSONNode this[string key]
        {
            get { int i = IndexOf(key); return i < 0 ? new JSONMissing() : m_Items[i].Value; }
            set
            {
                var item = new KeyValuePair<string, JSONNode>(key, value ?? new JSONNull());
                int i = IndexOf(key);
                if (i < 0) m_Items.Add(item); else m_Items[i] = item;
            }
        }
        /// <summary>
        /// No setter: writing by position throws as for a non-array, whereas SimpleJSON's object
        /// replaces the value at that position.
        /// </summary>
        public override JSONNode this[int index]
        {
            get { return index >= 0 && index < m_Items.Count ? m_Items[index].Value : new JSONMissing(); }
        }
        public override int Count { get { return m_Items.Count; } }
        public override IEnumerable<string> Keys { get { return m_Items.Select(kv => kv.Key).ToList(); } }
        public override IEnumerable<JSONNode> Children { get { return m_Items.Select(kv => kv.Value).ToList(); } }
        protected override IEnumerable<KeyValuePair<string, JSONNode>> Pairs { get { return m_Items.ToList(); } }
        /// <summary>
        /// A null key is kept as null, so a second null-keyed Add replaces the first; SimpleJSON
        /// files a null key under a fresh Guid string.
        /// </summary>
        public void Add(string key, JSONNode value) { this[key] = value; }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                WriteString(sb, m_Items[i].Key);
                sb.Append(':');
                m_Items[i].Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> m_Items = new List<JSONNode>();

        public override JSONNode this[int index]
        {
            get { return index >= 0 && index < m_Items.Count ? m_Items[index] : new JSONMissing(); }
            set
            {
                if (index < 0 || index >= m_Items.Count) m_Items.Add(value ?? new JSONNull());
                else m_Items[index] = value ?? new JSONNull();
            }
        }
        public override int Count { get { return m_Items.Count; } }
        public override IEnumerable<JSONNode> Children { get { return m_Items.ToList(); } }
        protected override IEnumerable<KeyValuePair<string, JSONNode>> Pairs
        {
            get { return m_Items.Select(n => new KeyValuePair<string, JSONNode>(null, n)).ToList(); }
        }
        public void Add(JSONNode value) { m_Items.Add(value ?? new JSONNull()); }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                m_Items[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONString : JSONNode
    {
        string m_Data;
        public JSONString(string data) { m_Data = data ?? ""; }
        public override string Value { get { return m_Data; } set { m_Data = value ?? ""; } }
        internal override void Write(StringBuilder sb) { WriteString(sb, m_Data); }
    }

    public class JSONNumber : JSONNode
    {
        double m_Data;
        public JSONNumber(double data) { m_Data = data; }
        public override string Value
        {
            get { return m_Data.ToString("R", CultureInfo.InvariantCulture); }
            set { if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) m_Data = d; }
        }
        public override double AsDouble { get { return m_Data; } }
        public override bool AsBool { get { return m_Data != 0; } }
        internal override void Write(StringBuilder sb) { sb.Append(Value); }
    }

    public class JSONBool : JSONNode
    {
        bool m_Data;
        public JSONBool(bool data) { m_Data = data; }
        public override string Value
        {
            get { return m_Data ? "true" : "false"; }
            set { if (bool.TryParse(value, out bool b)) m_Data = b; }
        }
        public override double AsDouble { get { return m_Data ? 1 : 0; } }
        public override bool AsBool { get { return m_Data; } }
        internal override void Write(StringBuilder sb) { sb.Append(Value); }
    }

    public class JSONNull : JSONNode
    {
        /// <summary>
        /// Value stays empty here; SimpleJSON's JSONNull gives the text null.
        /// </summary>
        public override bool IsNull { get { return true; } }
        internal override void Write(StringBuilder sb) { sb.Append("null"); }
    }

    // What an absent key or index reads as: null-like, empty, and indexable further.
    internal sealed class JSONMissing : JSONNode
    {
        /// <summary>
        /// SimpleJSON answers a missing key with a lazy creator that adds itself to the parent once
        /// written to; this node is never attached, and a write through its indexer throws.
        /// </summary>
        public override bool IsNull { get { return true; } }
        internal override void Write(StringBuilder sb) { sb.Append("null"); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            var p = new Parser(text ?? "");
            p.SkipSpace();
            if (p.AtEnd) return null;
            JSONNode n = p.ReadValue();
            p.SkipSpace();
            if (!p.AtEnd) throw p.Error("unexpected text after the value");
            return n;
        }

        sealed class Parser
        {
            readonly string s;
            int pos;
            public Parser(string text) { s = text; if (s.Length > 0 && s[0] == '\uFEFF') pos = 1; }
            public bool AtEnd { get { return pos >= s.Length; } }
            public FormatException Error(string what) { return new FormatException("JSON parse error at " + pos + ": " + what); }

            public void SkipSpace()
            {
                while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
            }

            bool Take(char c) { SkipSpace(); if (pos < s.Length && s[pos] == c) { pos++; return true; } return false; }

            public JSONNode ReadValue()
            {
                SkipSpace();
                if (AtEnd) throw Error("value expected");
                char c = s[pos];
                if (c == '{') return ReadObject();
                if (c == '[') return ReadArray();
                if (c == '"') return new JSONString(ReadString());
                // Literals are matched by case and a bare word that is not a number throws;
                // SimpleJSON's parser matches true, false and null in any case and keeps an
                // unknown bare word as a string.
                if (Word("true")) return new JSONBool(true);
                if (Word("false")) return new JSONBool(false);
                if (Word("null")) return new JSONNull();
                int start = pos;
                while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0) pos++;
                if (double.TryParse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                    return new JSONNumber(d);
                pos = start;
                throw Error("bad value");
            }

            bool Word(string w)
            {
                if (string.CompareOrdinal(s, pos, w, 0, w.Length) != 0) return false;
                pos += w.Length;
                return true;
            }

            JSONObject ReadObject()
            {
                var o = new JSONObject();
                pos++;
                while (true)
                {
                    if (Take('}')) return o;
                    SkipSpace();
                    if (AtEnd || s[pos] != '"') throw Error("key expected");
                    string key = ReadString();
                    if (!Take(':')) throw Error("':' expected");
                    o[key] = ReadValue();
                    if (Take(',')) continue;
                    if (Take('}')) return o;
                    throw Error("',' or '}' expected");
                }
            }

            JSONArray ReadArray()
            {
                var a = new JSONArray();
                pos++;
                while (true)
                {
                    if (Take(']')) return a;
                    a.Add(ReadValue());
                    if (Take(',')) continue;
                    if (Take(']')) return a;
                    throw Error("',' or ']' expected");
                }
            }

            string ReadString()
            {
                char quote = s[pos++];
                var sb = new StringBuilder();
                while (true)
                {
                    if (AtEnd) throw Error("unterminated string");
                    char c = s[pos++];
                    if (c == quote) return sb.ToString();
                    if (c != '\\') { sb.Append(c); continue; }
                    if (AtEnd) throw Error("unterminated string");
                    char e = s[pos++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            if (pos + 4 > s.Length) throw Error("bad \\u escape");
                            sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                            pos += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
            }
        }
    }
}
