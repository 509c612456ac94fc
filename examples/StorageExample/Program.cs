// Example of the libraries: prints the module tree of a folder and what FindChildren finds.
// Usage: StorageExample <folder> [--find <term>]
using System;
using HiveSharp.Engine;
using HiveSharp.Engine.Storage;
using Utility.Configuration;

namespace HiveSharp.Examples
{
	static class Program
	{
		static void Main(string[] args)
		{
			var options = new CommandLineOptionProvider(args);
			var storage = new FileSystemStorage(options.GetStringOption(0));
			// The storage is initialized through a manager before RootFolder is read.
			Factory.CreateManager(new Settings()).InitializeCustomObject(storage);

			Print(storage.RootFolder, storage.Name, "");

			// Without --find, no search is done.
			var term = options.GetStringOption("--find");
			if (term != null)
				foreach (INamedObject found in storage.RootFolder.FindChildren(term))
					Console.WriteLine("Found: " + found.Name);
		}

		/// <summary>
		/// Prints the folder name in brackets, then each module with its title if it has one, then
		/// that module's Class.Method lines, and then recurses into sub-folders two spaces deeper.
		/// Example: a root module sample titled Sample module prints "  sample - Sample module" and
		/// then "    Greeter.Greet".
		/// </summary>
		static void Print(IStorageFolder folder, string name, string indent)
		{
			Console.WriteLine(indent + "[" + name + "]");
			foreach (var module in folder.ChildModules)
			{
				Console.WriteLine(indent + "  " + module.Name + (module.Title == null ? "" : " - " + module.Title));
				foreach (var cls in module.Classes)
					foreach (var method in cls.Methods)
						Console.WriteLine(indent + "    " + cls.Name + "." + method.Name);
			}
			foreach (var child in folder.ChildFolders)
				Print(child, child.Name, indent + "  ");
		}
	}
}
