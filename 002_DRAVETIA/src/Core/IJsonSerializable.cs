/*
 * Generic contract converting T to and from JSON strings and string-keyed object dictionaries.
 */
using System.Collections;
using System.Collections.Generic;

namespace DRAVETIA.Core
{
	public interface IJsonSerializable<T>
	{

		T FromJson(string jsonString);

		T FromDictionary(IDictionary<string, object> dictionary);

		IDictionary<string, object> ToDictionary();

		string ToJson();

	}
}
