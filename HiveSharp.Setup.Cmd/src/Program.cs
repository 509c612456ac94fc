/*
 * Adds and removes an "Open with HiveSharp" shell verb for .cs files in the registry's classes
 * root, as a setup step given a verb and an installation directory. Main checks the directory and
 * then calls the post-install or post-uninstall handler. Both handlers find the ProgID that .cs
 * maps to through GetProgID, which names one on install when .cs has none. Any exception ends in a
 * warning box and does not escape.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace HiveSharp.Setup.Cmd
{
	// This implements file association handling.
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				Options options = new Options(args);

				// An empty directory is refused before any registry write.
				if (String.IsNullOrEmpty(options.InstallDir))
				{
					throw new ApplicationException("Internal error: no installation directory provided");
				}

				// Any other verb value does nothing.
				if (options.ActionVerb == Options.Verb.PostInstall)
				{
					OnPostInstall(options);
				}
				else if (options.ActionVerb == Options.Verb.PostUninstall)
				{
					OnPostUninstall(options);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Oops, something went wrong.\r\n\r\n" + ex.Message, "Setup error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		static void OnPostInstall(Options options)
		{
			string progID = GetProgID(true);
			if (progID == null)
			{
				throw new ApplicationException("Failed to register the cs file type");
			}

			RegistryKey shellKey = Registry.ClassesRoot.CreateSubKey(progID + @"\shell\OpenWithHiveSharp");
			if (shellKey == null)
			{
				throw new ApplicationException("Failed to register the file type ID");
			}
			// The default value is the menu text, and the ampersand makes H its access key.
			shellKey.SetValue(null, "Open with &HiveSharp");
			shellKey.SetValue("Icon", System.IO.Path.Combine(options.InstallDir, "logo.ico"));

			RegistryKey commandKey = shellKey.CreateSubKey("command");
			if (commandKey == null)
			{
				throw new ApplicationException("Failed to register the file type handler");
			}
			// Both parts are quoted so that paths with spaces stay whole. Installing to C:\Hive
			// Sharp gives "C:\Hive Sharp\HiveSharpUI.exe" "%1", and the shell puts the chosen
			// file's path in place of %1.
			commandKey.SetValue(null, "\"" + System.IO.Path.Combine(options.InstallDir, "HiveSharpUI.exe") + "\" \"%1\"");
			commandKey.Close();
			shellKey.Close();
		}

		static void OnPostUninstall(Options options)
		{
			string progID = GetProgID(false);
			if (progID != null)
			{
				// Only the verb's subtree is removed, and the .cs mapping stays. Because of the
				// false argument, a verb that is already gone raises no error.
				Registry.ClassesRoot.DeleteSubKeyTree(progID + @"\shell\OpenWithHiveSharp", false);
			}
		}

		static readonly string extension = ".cs";

		/// <summary>
		/// Returns the default value of the .cs key. On uninstall the key is only opened, so a
		/// missing key gives null. On install the key is created and, if it has no default value,
		/// given HiveSharp_cs, so an existing ProgID is kept.
		/// </summary>
		static string GetProgID(bool createIfNeeded)
		{
			RegistryKey key = createIfNeeded? Registry.ClassesRoot.CreateSubKey(extension) : Registry.ClassesRoot.OpenSubKey(extension);
			if(key != null)
			{
				string progID = key.GetValue(null) as string;
				if(progID == null)
				{
					if(createIfNeeded)
					{
						progID = "HiveSharp_cs";
						key.SetValue(null, progID);
					}
				}
				key.Close();
				return progID;
			}
			return null;
		}
	}
}
