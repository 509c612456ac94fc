/*
 * Represents one directory under a storage root, addressed by a path relative to that root, and
 * reads its contents only on first request. Subdirectories become child folders that load their
 * own contents later, and .cs files become modules through a manager built from the shared
 * settings. FindChildren searches these loaded children by name, title and tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

		/// <summary>
		/// Folders are listed before modules in the result, each in directory listing order.
		/// </summary>
		public List<Object> FindChildren(string searchTerm)
		{
			LoadChildren();

			var children = new List<Object>();
			children.AddRange(_childFolders.Where(folder => Matches(folder, searchTerm)));
			children.AddRange(_childModules.Where(module => Matches(module, searchTerm)));
			return children;
		}

		private static bool Matches(ITaggedObject obj, string searchTerm)
		{
			return Contains(obj.Name, searchTerm) || Contains(obj.Title, searchTerm)
				|| (obj.Tags != null && obj.Tags.Any(tag => Contains(tag, searchTerm)));
		}

		private static bool Contains(string text, string searchTerm)
		{
			// The match ignores case and looks for a substring. An empty search term matches any
			// non-null text, since IndexOf returns 0 for it.
			return (text != null) && (text.IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0);
		}

		/// <summary>
		/// The body runs only once. After the first call the lists exist, so later calls return at
		/// once, and only this directory's top level is read.
		/// </summary>
		private void LoadChildren()
		{
			if ((_childFolders != null) || (_childModules != null))
				return;

			_childFolders = new List<IStorageFolder>();
			_childModules = new List<IModule>();

			string relativePath = _relativePath ?? string.Empty;
			string path = Path.Combine(_rootPath, relativePath);
			foreach (string directory in Directory.GetDirectories(path))
				_childFolders.Add(new FileSystemStorageFolder(_settings, this, _rootPath, Path.Combine(relativePath, Path.GetFileName(directory))));

			IManager manager = Factory.CreateManager(_settings);
			foreach (string file in Directory.GetFiles(path, "*.cs"))
			{
				try
				{
					// A file that raises NotPublishedException is skipped. Any other exception
					// propagates out of the loop.
					_childModules.Add(manager.GetModule(file));
				}
				catch (NotPublishedException)
				{
					// A module that isn't published is left out, as a class with no published methods is
				}
			}
		}
	}
}
