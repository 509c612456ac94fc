/*
 * Wraps a CLR type as an engine class by reading its publish attribute and building one method
 * wrapper per public static method. The owning module passes its settings and any attribute it
 * already found; otherwise the constructor reads the attribute itself and, unless unpublished
 * items are allowed, rejects a type without one. Methods lacking their own publish attribute are
 * skipped under the same rule. A type that yields no methods throws NotPublishedException, so the
 * caller can pass over it.
 */
using System;
using System.Collections.Generic;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal class CLRClass : IClass
	{
		#region IClass interface

		public string Name { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public List<string> Tags { get; private set; }
		public bool IsPublished { get; private set; }
		public IModule Owner { get; private set; }
		public List<IMethod> Methods { get; private set; }

		#endregion

		#region Private members

		private Settings _settings;
		private System.Type _type;

		#endregion

		#region Constructor

		public CLRClass(IModule owner, Settings settings, System.Type type, PublishAttribute publishAttribute = null)
		{
			Owner = owner;
			_settings = settings;
			if (_settings == null) _settings = new Settings();

			_type = type;
			if (_type == null)
				throw new ApplicationException(string.Format("No CLR type provided for the class"));

			if (publishAttribute == null)
				publishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(_type);

			if (publishAttribute == null)
				if (!_settings.AllowUnpublished)
					throw new ApplicationException(string.Format("No publish attribute provided for the class"));

			InterpretType(publishAttribute);
		}

		#endregion

		#region Private methods

		private void InterpretType(PublishAttribute publishAttribute)
		{
			IsPublished = (publishAttribute != null);

			Name = _type.Name;
			Title = (publishAttribute == null ? null : publishAttribute.Title);
			Description = (publishAttribute == null ? null : publishAttribute.Description);
			Tags = Helpers.GetTags(_type);

			var methodExists = false;

			// Only public static methods are scanned, so instance methods never appear, which lets
			// CLRMethod invoke them with no target.
			var methods = _type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			foreach (var method in methods)
			{
				var methodPublishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(method);
				if (methodPublishAttribute == null && !_settings.AllowUnpublished)
					continue;

				var m = new CLRMethod(this, _settings, method, methodPublishAttribute);
				// Methods stays null until the first accepted method is added.
				if (Methods == null)
					Methods = new List<IMethod>();
				Methods.Add(m);

				methodExists = true;
			}

			if (!methodExists)
				throw new NotPublishedException(NotPublishedException.Kind.NoPublishedMethods);
		}

		#endregion
	}
}
