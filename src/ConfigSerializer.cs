using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Fills an object's properties from the JSON fields of the same names; fields the JSON lacks keep
/// their values. Vectors are JSON arrays of numbers, lists are arrays of objects.
/// </summary>
public class ConfigSerializer
{
	public static Config Deserialize(JSONObject json)
	{
		return Fill(new Config(), json);
	}

	public static T Fill<T>(T target, JSONObject json)
	{
		foreach (PropertyInfo property in target.GetType().GetProperties())
		{
			if (property.CanWrite && json.HasField(property.Name))
			{
				property.SetValue(target, Value(property.PropertyType, json[property.Name]));
			}
		}
		return target;
	}

	private static object Value(Type type, JSONObject json)
	{
		if (type == typeof(string))
			return json.str;
		if (type == typeof(bool))
			return json.b;
		if (type == typeof(int))
			return (int)json.n;
		if (type == typeof(Vector2))
			return new Vector2((float)json.list[0].n, (float)json.list[1].n);
		if (type == typeof(Vector3))
			return new Vector3((float)json.list[0].n, (float)json.list[1].n, (float)json.list[2].n);
		IList list = (IList)Activator.CreateInstance(type);
		foreach (JSONObject item in json.list)
		{
			list.Add(Fill(Activator.CreateInstance(type.GetGenericArguments()[0]), item));
		}
		return list;
	}
}
