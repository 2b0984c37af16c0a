// Stand-in for the JSON helper that Facebook's Unity SDK ships (Facebook.MiniJSON), not its code:
// System.Text.Json does the parsing. Objects become Dictionary<string, object>, arrays List<object>.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) => Value(JsonDocument.Parse(json).RootElement);

		public static string Serialize(object obj) => JsonSerializer.Serialize(obj);

		static object Value(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					return element.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
				case JsonValueKind.Array:
					return element.EnumerateArray().Select(Value).ToList();
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					return element.TryGetInt64(out long whole) ? whole : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
