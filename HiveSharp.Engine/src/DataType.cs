/*
 * Engine-level kinds for parameter and return types; DT_Unknown is zero, the default value.
 */
namespace HiveSharp.Engine
{
	public enum DataType
	{
		DT_Unknown = 0,
		DT_Void,
		DT_String,

		DT_SByte,
		DT_Byte,

		DT_Int16,
		DT_UInt16,

		DT_Int32,
		DT_UInt32,

		DT_Int64,
		DT_UInt64,

		DT_Float,
		DT_Double,

		DT_Bool,
		DT_Enum
	}
}
