/*
 * Public entry point that creates a manager, which falls back to default settings when none are
 * given.
 */
using System;

namespace HiveSharp.Engine
{
	public static class Factory
	{
		#region Public properties

		public static Version EngineVersion = new Version(1, 3, 1, 0);

		#endregion

		#region Public methods

		public static IManager CreateManager(Settings settings = null)
		{
			return new Manager(settings);
		}

		#endregion
	}
}
