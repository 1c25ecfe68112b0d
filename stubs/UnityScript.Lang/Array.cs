// Stands in for UnityScript.Lang.Array, the growable array of the UnityScript runtime that Unity ships with its scripts; no registry serves it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> items = new List<object>();

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				if (index >= items.Count)
					length = index + 1;
				items[index] = value;
			}
		}

		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < items.Count)
					items.RemoveRange(value, items.Count - value);
				while (items.Count < value)
					items.Add(null);
			}
		}

		public static implicit operator Array(System.Array source)
		{
			Array array = new Array();
			foreach (object item in source)
				array.items.Add(item);
			return array;
		}

		public override string ToString()
		{
			return string.Join(",", items);
		}
	}
}
