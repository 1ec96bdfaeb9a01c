/*
 * Generic helpers that cast an untyped object to a List or Dictionary and then log or act on each
 * element.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class LogHelpers {
	// For debug purposes
	public static void LogListItems<T1>(object items)
	{
		List<T1> list = items as List<T1>;
		list.ForEach((T1 obj) => {
			Debug.LogError(obj);
		});
	}
	
	// For debug purposes
	public static void LogDictionaryItems<T1, T2>(object items)
	{
		Dictionary<T1, T2> dic = items as Dictionary<T1, T2>;
		foreach(KeyValuePair<T1, T2> data in dic) {
			// Key and value are joined with one space, so key 3 with value "a" logs as "3 a".
			Debug.LogError(data.Key + " " + data.Value);
		}
	}
	
	public static void ForEachWithAction<T1>(object items, Action<T1> action)
	{
		List<T1> list = items as List<T1>;
		list.ForEach((T1 obj1) => {
			action(obj1);
		});
	}
}
