/*
 * Contract for a folder in a storage tree, holding child folders, modules and a search over its
 * children.
 */
using System.Collections.Generic;

namespace HiveSharp.Engine
{
	public interface IStorageFolder : ITaggedObject, INamedObject
	{
		IStorageFolder ParentFolder { get; }
		List<IStorageFolder> ChildFolders { get; }
		List<IModule> ChildModules { get; }
		List<object> FindChildren(string searchTerm);
	}
}
