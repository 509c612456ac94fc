/*
 * Contract for a named, tagged store that is reached through a root folder.
 */
namespace HiveSharp.Engine
{
	public interface IStorage : ITaggedObject, INamedObject, ICustomObject
	{
		IStorageFolder RootFolder { get; }
	}
}
