/*
 * Compiles a C# script with CS-Script, from a file path or from source text, into an in-memory
 * assembly and exposes its published classes. The constructor loads the assembly and then
 * interprets it. The assembly needs a publish attribute unless unpublished items are allowed, and
 * each qualifying class type is wrapped as a CLRClass. Classes with no usable methods are skipped,
 * and a module left with no classes throws NotPublishedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal class CSSModule : IModule
	{
		#region IModule interface

		public string Name { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public List<string> Tags { get; private set; }
		public bool IsPublished { get; private set; }
		public string Script { get; private set; }

		public List<IClass> Classes { get; private set; }

		#endregion

		#region Private members

		private Settings _settings;
		private System.Reflection.Assembly _assembly;

		#endregion

		#region Constructor

		public CSSModule(Settings settings, string script, string name = null, bool isPath = true)
		{
			_settings = settings;
			if (_settings == null) _settings = new Settings();

			Script = script;
			_assembly = LoadAssembly(script, isPath);
			if (_assembly == null)
				throw new ApplicationException(string.Format("Failed to compile and load assembly from {0}", isPath ? '"' + script + '"' : "string"));

			// Without an explicit name, a path-based module takes the file name without its
			// extension, so "scripts/tools.cs" gives "tools"; code loaded from a string keeps the
			// given name, which may be null.
			InterpretAssembly(string.IsNullOrEmpty(name) && isPath ? System.IO.Path.GetFileNameWithoutExtension(script) : name);
		}

		#endregion

		#region Private methods

		private System.Reflection.Assembly LoadAssembly(string script, bool isPath)
		{
			// These are static CS-Script settings, so setting them here also applies them to every
			// later CS-Script call in the process.
			CSScriptLibrary.CSScript.GlobalSettings.InMemoryAssembly = true;
			CSScriptLibrary.CSScript.CacheEnabled = false;

			if (isPath)
				return CSScriptLibrary.CSScript.Load(script);
			return CSScriptLibrary.CSScript.LoadCode(script);
		}

		private void InterpretAssembly(string name)
		{
			Name = name;
			var publishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(_assembly);
			IsPublished = (publishAttribute != null);
			if ((!IsPublished) && (!_settings.AllowUnpublished))
				throw new NotPublishedException(NotPublishedException.Kind.AssemblyNotPublished);
			Title = publishAttribute == null ? null : publishAttribute.Title;
			Description = publishAttribute == null ? null : publishAttribute.Description;
			Tags = Helpers.GetTags(_assembly);

			var classExists = false;

			var types = _assembly.GetTypes();
			foreach (var type in types)
			{
				var classPublishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(type);
				if (classPublishAttribute == null && !_settings.AllowUnpublished)
					continue;

				if (type.IsClass == false)
					continue;

				CLRClass c = null;

				try
				{
					c = new CLRClass(this, _settings, type, classPublishAttribute);
				}
				catch (NotPublishedException e)
				{
					// Only the no-published-methods case is skipped; any other
					// NotPublishedException from the class propagates and aborts the whole module.
					if (e.ErrorKind == NotPublishedException.Kind.NoPublishedMethods)
						/// This class isn't published or doesn't have
						/// any publish methods but this is not an
						/// error at this stage so we're trying to
						/// find another class
						continue;
					else
						throw;
				}

				if (c != null)
				{
					if (Classes == null)
						Classes = new List<IClass>();
					Classes.Add(c);

					classExists = true;
				}
			}

			if (!classExists)
				throw new NotPublishedException(NotPublishedException.Kind.NoPublishedClasses);
		}

		#endregion
	}
}
