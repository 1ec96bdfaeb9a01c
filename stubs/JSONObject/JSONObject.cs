// Replacement for the JSONObject plug-in, which can't be had here: it really parses and writes
// JSON, handing the parsing on to System.Text.Json. Its kind is DalroNix.JObjectKind.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using DalroNix;

public class JSONObject
{
	public JObjectKind type = JObjectKind.Null;
	public List<JSONObject> list;
	public List<string> keys;
	public string str;
	public double n;
	public bool b;

	public bool IsNull { get { return type == JObjectKind.Null; } }

	public static JSONObject Create() { return new JSONObject(); }

	/// <summary>Text that is not JSON gives a null object.</summary>
	public static JSONObject Create(string text, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text ?? ""))
				return From(doc.RootElement);
		}
		catch (JsonException)
		{
			return new JSONObject();
		}
	}

	static JSONObject From(JsonElement e)
	{
		JSONObject j = new JSONObject();
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				j.type = JObjectKind.Object;
				j.keys = new List<string>();
				j.list = new List<JSONObject>();
				foreach (JsonProperty p in e.EnumerateObject()) { j.keys.Add(p.Name); j.list.Add(From(p.Value)); }
				break;
			case JsonValueKind.Array:
				j.type = JObjectKind.Array;
				j.list = new List<JSONObject>();
				foreach (JsonElement item in e.EnumerateArray()) j.list.Add(From(item));
				break;
			case JsonValueKind.String: j.type = JObjectKind.String; j.str = e.GetString(); break;
			case JsonValueKind.Number: j.type = JObjectKind.Number; j.n = e.GetDouble(); break;
			case JsonValueKind.True:
			case JsonValueKind.False: j.type = JObjectKind.Boolean; j.b = e.GetBoolean(); break;
		}
		return j;
	}

	public void AddField(string name, string value) { AddField(name, value == null ? new JSONObject() : new JSONObject { type = JObjectKind.String, str = value }); }
	public void AddField(string name, int value) { AddField(name, new JSONObject { type = JObjectKind.Number, n = value }); }

	public void AddField(string name, JSONObject value)
	{
		type = JObjectKind.Object;
		if (keys == null) { keys = new List<string>(); list = new List<JSONObject>(); }
		keys.Add(name);
		list.Add(value);
	}

	public void Add(int value)
	{
		type = JObjectKind.Array;
		if (list == null) list = new List<JSONObject>();
		list.Add(new JSONObject { type = JObjectKind.Number, n = value });
	}

	public bool HasField(string name) { return keys != null && keys.Contains(name); }

	public JSONObject this[string name] { get { return HasField(name) ? list[keys.IndexOf(name)] : null; } }

	public override string ToString()
	{
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter writer = new Utf8JsonWriter(stream)) Write(writer);
		return Encoding.UTF8.GetString(stream.ToArray());
	}

	void Write(Utf8JsonWriter w)
	{
		switch (type)
		{
			case JObjectKind.Object:
				w.WriteStartObject();
				for (int i = 0; i < keys.Count; i++) { w.WritePropertyName(keys[i]); list[i].Write(w); }
				w.WriteEndObject();
				break;
			case JObjectKind.Array:
				w.WriteStartArray();
				foreach (JSONObject item in list) item.Write(w);
				w.WriteEndArray();
				break;
			case JObjectKind.String: w.WriteStringValue(str); break;
			case JObjectKind.Number: w.WriteRawValue(n.ToString("R", CultureInfo.InvariantCulture)); break;
			case JObjectKind.Boolean: w.WriteBooleanValue(b); break;
			default: w.WriteNullValue(); break;
		}
	}
}
