/*
 * Wraps a directory on disk as a storage. The constructor only checks and keeps the root path, and
 * RootFolder stays unset until Initialize runs and builds the top folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace HiveSharp.Engine.Storage
{
	public class FileSystemStorage : IStorage, ITaggedObject, INamedObject, ICustomObject
	{
		private Settings _settings;
		private string _rootPath;

		public FileSystemStorage(string rootPath)
		{
			if (string.IsNullOrEmpty(rootPath))
				throw new ApplicationException("Invalid root path");

			_rootPath = rootPath;
		}

		public string Name { get; private set; }

		public string Title { get; private set; }

		public string Description { get; private set; }

		public List<string> Tags { get; private set; }

		public bool IsPublished { get; private set; }

		public IStorageFolder RootFolder { get; private set; }

		public bool Initialize(Settings engineSettings)
		{
			_settings = engineSettings;
			// A null settings argument is replaced by new Settings(false), so every folder in the
			// tree gets a settings object.
			if( _settings == null)
				_settings = new Settings(false);

			Name = Path.GetFileName(_rootPath);
			IsPublished = true;
			// The root folder has no parent and a null relative path, and it reads the directory
			// only when its children are first asked for.
			RootFolder = new FileSystemStorageFolder(_settings, null, _rootPath, null);
			return true;
		}
	}
}
