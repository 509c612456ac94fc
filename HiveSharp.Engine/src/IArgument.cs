/*
 * Contract for a parameter paired with the raw string value supplied for it.
 */
namespace HiveSharp.Engine
{
	public interface IArgument
	{
		IParameter Parameter { get; set; }
		string Value { get; set; }
		bool IsValid { get; }
	}
}
