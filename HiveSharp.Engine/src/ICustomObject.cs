/*
 * Contract for objects that a manager initializes with its engine settings.
 */
namespace HiveSharp.Engine
{
	public interface ICustomObject
	{
		bool Initialize(Settings engineSettings);
	}
}
