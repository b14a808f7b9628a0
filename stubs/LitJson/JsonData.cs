// LitJson 的替身（stand-in）：LitJson 不能从这里的包源取得，此处只写本项目调用的成员，
// JSON 的解析与写出交给 .NET 自带的 System.Text.Json。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LitJson
{
    /// <summary>
    /// JSON 树的一个节点：值、数组或对象，对象的键保持原有顺序
    /// </summary>
    public class JsonData
    {
        private object value;
        private List<JsonData> list;
        private OrderedDictionary<string, JsonData> members;

        public JsonData()
        {
        }
        private JsonData(object value)
        {
            this.value = value;
        }

        public static implicit operator JsonData(string data) { return new JsonData(data); }
        public static implicit operator JsonData(int data) { return new JsonData(data); }
        public static implicit operator JsonData(bool data) { return new JsonData(data); }
        public static implicit operator JsonData(double data) { return new JsonData(data); }
        public static explicit operator int(JsonData data) { return data.AsInt; }
        public static explicit operator string(JsonData data) { return data.AsString; }
        public static explicit operator bool(JsonData data) { return data.AsBool; }

        /// <summary>
        /// 对象成员，读取不存在的键时添加一个空节点
        /// </summary>
        public JsonData this[string key]
        {
            // A missing key adds and returns an empty node in this stub, so a read never fails and
            // the lookup itself grows the object; LitJson instead throws KeyNotFoundException for
            // a key that is not there.
            get
            {
                JsonData data;
                if (!Members.TryGetValue(key, out data))
                {
                    data = new JsonData();
                    members.Add(key, data);
                }
                return data;
            }
            set
            {
                Members[key] = value;
            }
        }
        public JsonData this[int index]
        {
            get { return list[index]; }
        }
        private OrderedDictionary<string, JsonData> Members
        {
            get
            {
                if (members == null)
                {
                    members = new OrderedDictionary<string, JsonData>();
                }
                return members;
            }
        }

        public bool IsArray { get { return list != null; } }
        /// <summary>
        /// A plain value or an empty node gives 0 in this stub, whereas LitJson throws
        /// InvalidOperationException when the instance is neither an array nor an object.
        /// </summary>
        public int Count { get { return list != null ? list.Count : members != null ? members.Count : 0; } }
        public bool AsBool { get { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); } }
        public int AsInt { get { return Convert.ToInt32(value, CultureInfo.InvariantCulture); } }
        public float AsFloat { get { return Convert.ToSingle(value, CultureInfo.InvariantCulture); } }
        public string AsString { get { return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture); } }

        public bool ContainsKey(string key)
        {
            return members != null && members.ContainsKey(key);
        }
        /// <summary>
        /// 添加数组元素
        /// </summary>
        public void Add(JsonData data)
        {
            if (list == null)
            {
                list = new List<JsonData>();
            }
            list.Add(data);
        }
        /// <summary>
        /// 值的文本，如 "True"、"5.5"
        /// </summary>
        public override string ToString()
        {
            // An object or array node has no value and gives an empty string here, while LitJson
            // returns a fixed label text for those node types.
            return Convert.ToString(value);
        }
        public string ToJson()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    Write(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
        private void Write(Utf8JsonWriter writer)
        {
            if (members != null)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, JsonData> pair in members)
                {
                    writer.WritePropertyName(pair.Key);
                    pair.Value.Write(writer);
                }
                writer.WriteEndObject();
            }
            else if (list != null)
            {
                writer.WriteStartArray();
                foreach (JsonData item in list)
                {
                    item.Write(writer);
                }
                writer.WriteEndArray();
            }
            else if (value is string)
                writer.WriteStringValue((string)value);
            else if (value is bool)
                writer.WriteBooleanValue((bool)value);
            else if (value is int)
                writer.WriteNumberValue((int)value);
            else if (value is double)
                writer.WriteNumberValue((double)value);
            else
                writer.WriteNullValue();
        }
        internal static JsonData FromElement(JsonElement element)
        {
            JsonData data = new JsonData();
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    data.members = new OrderedDictionary<string, JsonData>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        data.members[property.Name] = FromElement(property.Value);
                    }
                    break;
                case JsonValueKind.Array:
                    data.list = new List<JsonData>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        data.list.Add(FromElement(item));
                    }
                    break;
                case JsonValueKind.String:
                    data.value = element.GetString();
                    break;
                case JsonValueKind.Number:
                    int number;
                    data.value = element.TryGetInt32(out number) ? (object)number : element.GetDouble();
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    data.value = element.GetBoolean();
                    break;
            }
            return data;
        }
    }

    /// <summary>
    /// JSON 文本与对象、JsonData 之间的转换
    /// </summary>
    public static class JsonMapper
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// 按名称填充公有字段和属性，类型没有的键跳过
        /// </summary>
        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
        public static JsonData ToObject(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return JsonData.FromElement(document.RootElement);
            }
        }
    }
}
