// Replacement for LitJson: JsonMapper (text <-> JsonData through System.Text.Json) and JsonException.
using System;
using System.Buffers;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LitJson
{
    public class JsonException : ApplicationException
    {
        public JsonException(string message, Exception inner = null) : base(message, inner) { }
    }

    public class JsonMapper
    {
        static readonly JsonDocumentOptions sReadOptions = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
        static readonly JsonWriterOptions sWriteOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static JsonData ToObject(string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json, sReadOptions)) return JsonData.Read(doc.RootElement);
            }
            catch (System.Text.Json.JsonException e) { throw new JsonException("Invalid JSON text: " + e.Message, e); }
        }

        // Dictionaries, lists, primitives and JsonData only (LitJson would also reflect over other objects).
        public static string ToJson(object obj)
        {
            ArrayBufferWriter<byte> buffer = new ArrayBufferWriter<byte>();
            using (Utf8JsonWriter w = new Utf8JsonWriter(buffer, sWriteOptions)) JsonData.Write(JsonData.Wrap(obj), w);
            return Encoding.UTF8.GetString(buffer.WrittenSpan);
        }
    }
}
