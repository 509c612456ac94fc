/*
 * Common identity for engine objects: a name plus an optional title and description.
 */
namespace HiveSharp.Engine
{
	public interface INamedObject
	{
		string Name { get; }
		string Title { get; }
		string Description { get; }
	}
}
