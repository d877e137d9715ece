namespace DRAVETIA.Core.Extensions
{
	using System;
	using System.Collections.Generic;
	using MiniJSON;

	/// <summary>
	/// Reads and writes the models' dictionaries and JSON strings.
	/// </summary>
	public static class JsonExtensions
	{
		/// <summary>
		/// The value of key as T, or defaultValue when it is absent, null or of another kind; numbers
		/// convert, so a stored long can be read as a double and back.
		/// </summary>
		public static T GetValueOrDefault<T>(this IDictionary<string, object> dictionary, string key, T defaultValue = default(T))
		{
			object value;
			if (!dictionary.TryGetValue(key, out value) || value == null)
				return defaultValue;

			if (value is T)
				return (T)value;

			try
			{
				return (T)Convert.ChangeType(value, typeof(T));
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public static string ToJson(this IDictionary<string, object> dictionary)
		{
			return Json.Serialize(dictionary);
		}

		/// <summary>
		/// The parsed JSON as T, or default when it is not one.
		/// </summary>
		public static T JsonDeserialize<T>(this string jsonString)
		{
			var value = Json.Deserialize(jsonString);
			return value is T ? (T)value : default(T);
		}
	}
}
