/*
 * Generic static helpers around JsonFx: JSON text converts to and from dictionaries and lists of K
 * and V, loosely typed values convert to numbers, values are read by type out of parsed
 * dictionaries, and strings are hashed. K and V matter only to the four JSON methods; the rest
 * behave the same for any instantiation.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using System;
using System.Text;
using System.Security.Cryptography;
using Chat;

public static class ChatUtills<K,V>
{
	public static Dictionary<K,V> JsonToDictionary(string json)
	{
		return JsonReader.Deserialize<Dictionary<K,V>>(json);
	}
	
	public static List<V> JsonToList(string json)
	{
		return JsonReader.Deserialize<List<V>>(json);
	}
	
	public static string DictionaryToJson(Dictionary<K,V> dict)
	{
		return JsonWriter.Serialize(dict);
	}
	
	public static string ListToJson(List<V> list)
	{
		return JsonWriter.Serialize(list);
	}
	
	public static float ObjectToFloat(object obj)
	{
		// Strings are parsed, floats and ints are converted, and any other value is unboxed as a
		// double, so only a boxed double gets past the final cast.
		if (obj.GetType() == typeof(string))
		{
			return float.Parse((string)obj);
		}
		else if (obj.GetType() == typeof(float))
		{
			return (float)obj;
		}
		else if (obj.GetType() == typeof(int))
		{
			int val = (int)obj;
			return (float)val;
		}
		
		return (float)((double)obj);
	}

	public static int ObjectToInt(object obj)
	{
		if (obj.GetType() == typeof(int))
		{
			return (int)obj;
		}
		
		// Anything that is not an int is cast to string; null or empty gives 0.
		string val = (string)obj;
		
		if (String.IsNullOrEmpty(val))
			return 0;
		
		if (!val.Contains("."))
			return int.Parse(val);
		
		// Only the part before the first dot is parsed, so "12.9" gives 12 without rounding.
		string[] array = val.Split('.');
		return int.Parse(array[0]);
	}

	/// <summary>
	/// Returns false and leaves Value untouched when the key is missing; otherwise converts
	/// data[KeyToParse] according to ValueType and returns true.
	/// </summary>
	public static bool ParseKey<ValueType>(int ID, string CLASS_NAME, Dictionary<string, object> data, string KeyToParse, ref ValueType Value)
	{
		ChatManager.SharedInstance().setDummy("D1.01 " + KeyToParse);
		if (data.ContainsKey(KeyToParse))
		{
			ChatManager.SharedInstance().setDummy("D1.02");
			if (typeof(ValueType) == typeof(bool))
			{
				// A bool is true only when the value's string form is exactly "1", so "true" gives
				// false.
				Value = (ValueType)Convert.ChangeType(data[KeyToParse].ToString().Equals("1"), typeof(ValueType));
			}
			else if (typeof(ValueType) == typeof(int))
			{
				// The value is passed as its string form, so ObjectToInt always takes its string
				// path; "7.5" gives 7.
				Value = (ValueType)Convert.ChangeType(ObjectToInt(data[KeyToParse].ToString()), typeof(ValueType));
			}
			else if (typeof(ValueType) == typeof(float))
			{
				Value = (ValueType)Convert.ChangeType(ObjectToFloat(data[KeyToParse].ToString()), typeof(ValueType));
			}
			else if (typeof(ValueType) == typeof(object[]))
			{
				Value = (ValueType)Convert.ChangeType((object[])data[KeyToParse], typeof(ValueType));
			}
			else if (typeof(ValueType) == typeof(Dictionary<string, object>))
			{
				Value = (ValueType)Convert.ChangeType((Dictionary<string, object>)data[KeyToParse], typeof(ValueType));
			}
			else
			{
				// Any other ValueType is converted from the value's string form by
				// Convert.ChangeType.
				Value = (ValueType)Convert.ChangeType(data[KeyToParse].ToString(), typeof(ValueType));
			}

			return true ;
		}
		ChatManager.SharedInstance().setDummy("D1.03");
		return false;
	}
	
	public static string CalculateSHA1Hash(string str)
	{
		SHA1 sha = SHA1.Create();
		// Hashes the UTF-8 bytes of the string; each byte becomes two lowercase hex digits, giving
		// 40 characters.
		byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(str));
		StringBuilder sb = new StringBuilder();
		
		foreach (byte b in hash)
		{
			sb.Append(b.ToString("x2"));
		}
		return sb.ToString();
	}
}
