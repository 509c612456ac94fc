/*
 * Reads the setup program's arguments once, in the constructor: the first positional argument
 * picks an action verb, and an install directory comes from either of two named switches, else
 * null.
 */
using Utility.Configuration;

namespace HiveSharp.Setup.Cmd
{
	// These are the command-line options available for the setup application
	internal class Options
	{
		public Options(string[] args)
		{
			_cmdLine = new CommandLineOptionProvider(args);
			_options = new CombinedOptionProvider(new IOptionProvider[] { _cmdLine });

			ActionVerb = ParseVerb(_cmdLine.GetStringOption(0, string.Empty));
			InstallDir = _cmdLine.GetStringOption("--installDir", "--d", null);
		}

		public Verb ActionVerb
		{
			get;
			private set;
		}

		public string InstallDir
		{
			get;
			private set;
		}

		private Verb ParseVerb(string strVerb)
		{
			if (strVerb == null)
				strVerb = string.Empty;

			// The comparison ignores case, so "I" and "PostInstall" both give PostInstall; any
			// other text, including an empty or missing argument, gives None.
			if (string.Compare(strVerb, "postinstall", true) == 0 || string.Compare(strVerb, "i", true) == 0)
			{
				return Verb.PostInstall;
			}
			else if (string.Compare(strVerb, "postuninstall", true) == 0 || string.Compare(strVerb, "u", true) == 0)
			{
				return Verb.PostUninstall;
			}

			return Verb.None;
		}

		private CommandLineOptionProvider _cmdLine;
		private IOptionProvider _options;

		public enum Verb
		{
			None,
			PostInstall,
			PostUninstall
		}
	}
}
