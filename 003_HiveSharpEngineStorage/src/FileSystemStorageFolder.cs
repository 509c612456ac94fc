using System;
using System.Collections.Generic;
using System.IO;

namespace HiveSharp.Engine.Storage
{
	internal class FileSystemStorageFolder : IStorageFolder, ITaggedObject, INamedObject
	{
		private Settings _settings;
		private string _rootPath;
		private string _relativePath;
		private List<IStorageFolder> _childFolders;
		private List<IModule> _childModules;

		public FileSystemStorageFolder(Settings settings, IStorageFolder parentFolder, string rootPath, string relativePath)
		{
			_settings = settings;
			_rootPath = rootPath;
			_relativePath = relativePath;
			ParentFolder = parentFolder;
			
			Name = Path.GetFileName(_relativePath);
			IsPublished = true;

		}

		public string Name { get; private set; }

		public string Title { get; private set; }

		public string Description { get; private set; }

		public List<string> Tags { get; private set; }

		public bool IsPublished { get; private set; }

		public IStorageFolder ParentFolder { get; private set; }

		public List<IStorageFolder> ChildFolders
		{
			get
			{
				LoadChildren();
				return _childFolders;
			}
		}

		public List<IModule> ChildModules
		{
			get
			{
				LoadChildren();
				return _childModules;
			}
		}

		public List<Object> FindChildren(string searchTerm)
		{
			LoadChildren();

			return null;
		}



		private void LoadChildren()
		{
			if ((_childFolders != null) || (_childModules != null))
				return;

			_childFolders = new List<IStorageFolder>();
			_childModules = new List<IModule>();
		}
	}
}
