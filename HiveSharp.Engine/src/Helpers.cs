/*
 * Reflection helpers shared by the module, class, method and parameter wrappers. They fetch one
 * attribute of an exact type, read tag lists, and map CLR types to DataType values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal static class Helpers
	{
		public static T GetCustomAttribute<T>(System.Reflection.ICustomAttributeProvider attributeProvider)
		{
			try
			{
				var attributes = attributeProvider.GetCustomAttributes(false);
				// Matches the exact attribute type, not subclasses, and ignores inherited
				// attributes; with no match, the cast of null yields null for reference types.
				return (T)attributes.FirstOrDefault(obj => obj.GetType() == typeof(T));
			}
			catch (System.InvalidOperationException) { }
			return default(T);
		}

		public static List<string> GetTags(System.Reflection.ICustomAttributeProvider attributeProvider)
		{
			// Returns a new list holding the tags, or null when the attribute or its list is
			// absent.
			var attribute = GetCustomAttribute<TagsAttribute>(attributeProvider);
			if (attribute != null)
				if (attribute.Tags != null)
					return new List<string>(attribute.Tags);
			return null;
		}

		public static DataType DataTypeFromCLRType(System.Type type)
		{
			if (type == typeof(sbyte))
				return DataType.DT_SByte;
			if (type == typeof(byte))
				return DataType.DT_Byte;
			if (type == typeof(short))
				return DataType.DT_Int16;
			if (type == typeof(ushort))
				return DataType.DT_UInt16;
			if (type == typeof(int))
				return DataType.DT_Int32;
			if (type == typeof(uint))
				return DataType.DT_UInt32;
			if (type == typeof(long))
				return DataType.DT_Int64;
			if (type == typeof(ulong))
				return DataType.DT_UInt64;
			if (type == typeof(float))
				return DataType.DT_Float;
			if (type == typeof(double))
				return DataType.DT_Double;
			if (type == typeof(bool))
				return DataType.DT_Bool;
			if (type == typeof(string))
				return DataType.DT_String;
			if (type == typeof(void))
				return DataType.DT_Void;
			// Enums are checked last; any other type, including nullable types and arrays, maps to
			// DT_Unknown.
			if (type.IsEnum)
				return DataType.DT_Enum;

			return DataType.DT_Unknown;
		}

		public static bool IsEmptyDataType(DataType dataType)
		{
			return ((dataType == DataType.DT_Void) || (dataType == DataType.DT_Unknown));
		}
	}
}
