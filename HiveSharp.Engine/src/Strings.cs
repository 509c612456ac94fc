/*
 * Gives each DataType a display name, either a human-readable label or the matching C# keyword,
 * and returns null for DT_Unknown or any value not listed.
 */
using System;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	public static class Strings
	{
		public static string GetDataTypeString(DataType type, bool humanReadable)
		{
			// For example, DT_Int32 gives "Integer" when humanReadable is true and "int"
			// otherwise; the keyword form is the C# alias of the CLR type that Helpers maps to
			// that value.
			if (type == DataType.DT_SByte)
				return (humanReadable ? "Signed byte" : "sbyte");
			if (type == DataType.DT_Byte)
				return (humanReadable ? "Unsigned byte" : "byte");
			if (type == DataType.DT_Int16)
				return (humanReadable ? "Short integer" : "short");
			if (type == DataType.DT_UInt16)
				return (humanReadable ? "Unsigned short integer" : "ushort");
			if (type == DataType.DT_Int32)
				return (humanReadable ? "Integer" : "int");
			if (type == DataType.DT_UInt32)
				return (humanReadable ? "Unsigned integer" : "uint");
			if (type == DataType.DT_Int64)
				return (humanReadable ? "Long integer" : "long");
			if (type == DataType.DT_UInt64)
				return (humanReadable ? "Unsigned long integer" : "ulong");
			if (type == DataType.DT_Float)
				return (humanReadable ? "Floating point" : "float");
			if (type == DataType.DT_Double)
				return (humanReadable ? "Double floating point" : "double");
			if (type == DataType.DT_Bool)
				return (humanReadable ? "Boolean" : "bool");
			if (type == DataType.DT_Enum)
				return (humanReadable ? "Enumeration" : "enum");
			if (type == DataType.DT_String)
				return (humanReadable ? "String" : "string");
			if (type == DataType.DT_Void)
				return (humanReadable ? "Void" : "void");

			return null;
		}
	}
}
