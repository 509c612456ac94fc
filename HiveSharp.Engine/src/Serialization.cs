/*
 * Converts between strings and typed parameter values. Parsing uses the enum parser for enums and
 * the type's public static Parse(string) for other types, and writing uses ToString.
 */
using System;
using System.Collections.Generic;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal static class Serialization
	{
		public static object FromString(string str, DataType type, Type clrType)
		{
			try
			{
				if (str == null)
					return null;
				if (type == DataType.DT_String)
					return str;

				if (clrType != null)
				{
					if (type == DataType.DT_Enum)
						return System.Enum.Parse(clrType, str);

					var methodInfo = clrType.GetMethod("Parse", new Type[] { typeof(string) });
					if (methodInfo != null)
						return methodInfo.Invoke(null, new object[] { str });
				}
			}
			catch (Exception e) { }
			return null;
		}

		public static string ToString(object obj, DataType type)
		{
			if (obj != null)
				return obj.ToString();
			return null;
		}

		public static List<object> FromStrings(IEnumerable<string> strings, DataType type, Type clrType)
		{
			if (strings == null || Helpers.IsEmptyDataType(type))
				return null;

			var result = new List<object>();

			foreach (var str in strings)
				result.Add(FromString(str, type, clrType));

			return result;
		}

		public static List<string> ToStrings(IEnumerable<object> objects, DataType type)
		{
			if (objects == null || Helpers.IsEmptyDataType(type))
				return null;

			var result = new List<string>();

			foreach (var obj in objects)
				result.Add(ToString(obj, type));

			return result;
		}
	}
}
