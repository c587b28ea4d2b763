// Stand-in for the Android native plugin's MiniJSON: handed on to System.Text.Json; objects come
// back as dictionaries in document order, numbers as long or double.
using System.Collections.Generic;
using System.Text.Json;

namespace ANMiniJSON {

	public static class Json {

		public static string Serialize (object obj) { return JsonSerializer.Serialize (obj); }

		public static object Deserialize (string json) {
			using (JsonDocument doc = JsonDocument.Parse (json)) return Read (doc.RootElement);
		}

		static object Read (JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				foreach (JsonProperty p in e.EnumerateObject ()) dict [p.Name] = Read (p.Value);
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object> ();
				foreach (JsonElement item in e.EnumerateArray ()) list.Add (Read (item));
				return list;
			case JsonValueKind.String: return e.GetString ();
			case JsonValueKind.Number:
				long n;
				return e.TryGetInt64 (out n) ? n : (object)e.GetDouble ();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}
