/*
 * Holds one serializable entry that pairs a string key and display name with a value of type T,
 * exposed through plain get/set properties.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
	[System.Serializable]
	public class KeyValuePair<T>
	{
		[SerializeField]
		private string _key;
		[SerializeField]
		private string _displayName;
		[SerializeField]
		private T _value;
		/// <summary>
		/// Stored only: the Value setter here does not check it.
		/// </summary>
		[SerializeField]
		private bool _constant;

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		public T Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public bool Constant
		{
			get { return _constant; }
			set { _constant = value; }
		}
	}
}
