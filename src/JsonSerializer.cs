using System.Collections;
using System.Text.Json;

/// <summary>
/// Decodes JSON into plain collections: objects become Hashtable, arrays ArrayList, whole numbers
/// long, other numbers double, and true/false/null stay as they are.
/// </summary>
public static class JsonSerializer
{
	public static object Decode(string json)
	{
		using (JsonDocument doc = JsonDocument.Parse(json))
		{
			return Convert(doc.RootElement);
		}
	}

	static object Convert(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject())
					table[p.Name] = Convert(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Convert(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				if (e.TryGetInt64(out l))
					return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}
