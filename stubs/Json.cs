// Stand-in for the JsonService plug-in: objects come back as Dictionary<string, object>, arrays as
// List<object>, numbers as long or double; System.Text.Json does the parsing.
using System.Linq;
using System.Text.Json;

namespace JsonService {
	public static class Json {
		public static object Deserialize (string json) { return Convert (JsonDocument.Parse (json).RootElement); }

		static object Convert (JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object: return e.EnumerateObject ().ToDictionary (p => p.Name, p => Convert (p.Value));
			case JsonValueKind.Array: return e.EnumerateArray ().Select (Convert).ToList ();
			case JsonValueKind.String: return e.GetString ();
			case JsonValueKind.Number: return e.TryGetInt64 (out long l) ? (object)l : e.GetDouble ();
			case JsonValueKind.True:
			case JsonValueKind.False: return e.GetBoolean ();
			default: return null;
			}
		}
	}
}
