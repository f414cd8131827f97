// Replacement for the SimpleJSON library the friends screen reads its replies with: JSON.Parse,
// nodes looked up by key or index and read as text, arrays with a count. The parsing is handed on
// to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        protected readonly JsonElement element;
        readonly bool exists;

        internal JSONNode(JsonElement element, bool exists = true) { this.element = element; this.exists = exists; }

        internal static JSONNode From(JsonElement e) => e.ValueKind == JsonValueKind.Array ? new JSONArray(e) : new JSONNode(e);

        // A missing key or index gives an empty node that reads as an empty text.
        public virtual JSONNode this[string key] =>
            exists && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out var v) ? From(v) : new JSONNode(default, false);

        public virtual JSONNode this[int index] =>
            exists && element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength() ? From(element[index]) : new JSONNode(default, false);

        public string Value => !exists ? string.Empty : element.ValueKind switch
        {
            JsonValueKind.String => element.GetString(),
            JsonValueKind.Null => string.Empty,
            _ => element.GetRawText(),
        };

        public override string ToString() => Value;
        public static implicit operator string(JSONNode node) => node?.Value;
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonElement element) : base(element) { }
        public int Count => element.GetArrayLength();
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using var doc = JsonDocument.Parse(text);
            return JSONNode.From(doc.RootElement.Clone());
        }
    }
}
