// Replacement for LitJson: JsonData, a JSON value (object with insertion-ordered keys, array, string, number, bool) and JsonType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
    public enum JsonType { None, Object, Array, String, Int, Long, Double, Boolean }

    public class JsonData : IEnumerable
    {
        JsonType type;
        string str;
        long num;
        double dbl;
        bool flag;
        List<JsonData> list;
        Dictionary<string, JsonData> dict;
        List<string> keys;

        public JsonData() { }

        /// <summary>
        /// This stub also wraps chars, small and unsigned integers, floats, decimals, enums,
        /// dictionaries and sequences. LitJson's JsonData(object) accepts only bool, double, int,
        /// long and string, and throws ArgumentException for the rest.
        /// </summary>
        public JsonData(object obj)
        {
            switch (obj)
            {
                case JsonData j: throw new ArgumentException("Unable to wrap a JsonData with JsonData");
                case string s: type = JsonType.String; str = s; break;
                case bool b: type = JsonType.Boolean; flag = b; break;
                case char c: type = JsonType.String; str = c.ToString(); break;
                case int or short or ushort or byte or sbyte: type = JsonType.Int; num = Convert.ToInt32(obj); break;
                case long or uint or ulong: type = JsonType.Long; num = Convert.ToInt64(obj); break;
                case float or double or decimal: type = JsonType.Double; dbl = Convert.ToDouble(obj, CultureInfo.InvariantCulture); break;
                case Enum e: type = JsonType.Int; num = Convert.ToInt64(e); break;
                case IDictionary d:
                    SetJsonType(JsonType.Object);
                    foreach (DictionaryEntry de in d) this[de.Key.ToString()] = Wrap(de.Value);
                    break;
                case IEnumerable items:
                    SetJsonType(JsonType.Array);
                    foreach (object item in items) list.Add(Wrap(item));
                    break;
                default: throw new ArgumentException("Unable to wrap the given object with JsonData");
            }
        }

        internal static JsonData Wrap(object obj) => obj == null ? null : obj as JsonData ?? new JsonData(obj);

        public void SetJsonType(JsonType t)
        {
            if (t == type) return;
            type = t;
            str = null; num = 0; dbl = 0; flag = false;
            list = t == JsonType.Array ? new List<JsonData>() : null;
            dict = t == JsonType.Object ? new Dictionary<string, JsonData>() : null;
            keys = t == JsonType.Object ? new List<string>() : null;
        }

        void EnsureDictionary()
        {
            if (type == JsonType.None) SetJsonType(JsonType.Object);
            if (type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
        }

        void EnsureCollection()
        {
            if (type != JsonType.Array && type != JsonType.Object) throw new InvalidOperationException("Instance of JsonData is not a collection");
        }

        public int Count { get { EnsureCollection(); return type == JsonType.Array ? list.Count : keys.Count; } }

        public ICollection<string> Keys { get { EnsureDictionary(); return keys.AsReadOnly(); } }

        public JsonData this[string prop_name]
        {
            get { EnsureDictionary(); return dict[prop_name]; }
            set
            {
                EnsureDictionary();
                if (!dict.ContainsKey(prop_name)) keys.Add(prop_name);
                dict[prop_name] = value;
            }
        }

        public JsonData this[int index]
        {
            get { EnsureCollection(); return type == JsonType.Array ? list[index] : dict[keys[index]]; }
        }

        // Like LitJson (a Dictionary enumerated as IEnumerable): array elements, or KeyValuePair<string, JsonData> for an object.
        public IEnumerator GetEnumerator()
        {
            EnsureCollection();
            if (type == JsonType.Array) return list.GetEnumerator();
            return Pairs().GetEnumerator();
        }

        IEnumerable<KeyValuePair<string, JsonData>> Pairs()
        {
            foreach (string k in keys) yield return new KeyValuePair<string, JsonData>(k, dict[k]);
        }

        public static implicit operator JsonData(bool data) => new JsonData { type = JsonType.Boolean, flag = data };
        public static implicit operator JsonData(int data) => new JsonData { type = JsonType.Int, num = data };
        public static implicit operator JsonData(long data) => new JsonData { type = JsonType.Long, num = data };
        public static implicit operator JsonData(double data) => new JsonData { type = JsonType.Double, dbl = data };
        public static implicit operator JsonData(string data) => new JsonData { type = JsonType.String, str = data };

        /// <summary>
        /// Only bool, int and string have explicit casts in this stub; LitJson's JsonData also
        /// casts to long and double.
        /// </summary>
        public static explicit operator bool(JsonData data) =>
            data.type == JsonType.Boolean ? data.flag : throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
        public static explicit operator int(JsonData data) =>
            data.type == JsonType.Int ? (int)data.num : throw new InvalidCastException("Instance of JsonData doesn't hold an int");
        public static explicit operator string(JsonData data) =>
            data.type == JsonType.String ? data.str : throw new InvalidCastException("Instance of JsonData doesn't hold a string");

        public override string ToString() => type switch
        {
            JsonType.Object => "JsonData object",
            JsonType.Array => "JsonData array",
            JsonType.String => str,
            JsonType.Int or JsonType.Long => num.ToString(),
            JsonType.Double => dbl.ToString(),
            JsonType.Boolean => flag.ToString(),
            _ => "Uninitialized JsonData",
        };

        public string ToJson() => JsonMapper.ToJson(this);

        internal static void Write(JsonData d, Utf8JsonWriter w)
        {
            switch (d?.type ?? JsonType.None)
            {
                case JsonType.Object:
                    w.WriteStartObject();
                    foreach (string k in d.keys) { w.WritePropertyName(k); Write(d.dict[k], w); }
                    w.WriteEndObject();
                    break;
                case JsonType.Array:
                    w.WriteStartArray();
                    foreach (JsonData item in d.list) Write(item, w);
                    w.WriteEndArray();
                    break;
                case JsonType.String when d.str != null: w.WriteStringValue(d.str); break;
                case JsonType.Int: case JsonType.Long: w.WriteNumberValue(d.num); break;
                case JsonType.Double:
                    string s = d.dbl.ToString(CultureInfo.InvariantCulture);
                    w.WriteRawValue(s.Contains('.') || s.Contains('E') ? s : s + ".0", true);
                    break;
                case JsonType.Boolean: w.WriteBooleanValue(d.flag); break;
                default: w.WriteNullValue(); break;
            }
        }

        internal static JsonData Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonData o = new JsonData();
                    o.SetJsonType(JsonType.Object);
                    foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = Read(p.Value);
                    return o;
                case JsonValueKind.Array:
                    JsonData a = new JsonData();
                    a.SetJsonType(JsonType.Array);
                    foreach (JsonElement item in e.EnumerateArray()) a.list.Add(Read(item));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Number:
                    string raw = e.GetRawText();
                    if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
                    {
                        if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
                        if (long.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
                    }
                    return double.Parse(raw, NumberStyles.Float, CultureInfo.InvariantCulture);
                default: return null;
            }
        }
    }
}
