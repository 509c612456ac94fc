/*
 * Resolves names to engine objects by compiling the named script on every call: a class or method
 * lookup loads the whole module again and then picks the first item whose name matches. Lookups
 * return null when nothing matches, but a script that fails to load or publishes nothing throws
 * from the module constructor.
 */
using System.Linq;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal class Manager : IManager
	{
		#region Properties

		public Settings EngineSettings { get; private set; }

		#endregion

		#region Public methods

		public IModule GetModule(string module)
		{
			return new CSSModule(EngineSettings, module);
		}

		public IClass GetClass(string module, string cls)
		{
			var m = this.GetModule(module);
			if (m != null)
				if (m.Classes != null)
					return m.Classes.FirstOrDefault(class_ => class_.Name == cls);

			return null;
		}

		public IMethod GetMethod(string module, string cls, string method)
		{
			var c = this.GetClass(module, cls);
			if (c != null)
				if (c.Methods != null)
					return c.Methods.FirstOrDefault(m => m.Name == method);

			return null;
		}

		public bool InitializeCustomObject(ICustomObject customObject)
		{
			if (customObject == null)
				return false;

			return customObject.Initialize(EngineSettings);
		}

		#endregion

		#region Constructor

		public Manager(Settings settings)
		{
			EngineSettings = settings;
			if (EngineSettings == null)
				EngineSettings = new Settings();
		}

		#endregion
	}
}
