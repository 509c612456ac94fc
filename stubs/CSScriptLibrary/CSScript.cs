// Stand-in for the CS-Script library (CSScriptLibrary.CSScript), which no package registry here serves.
// It holds only what HiveSharp.Engine calls: it compiles a script with the framework's CodeDom C#
// compiler and returns the loaded assembly.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CSScriptLibrary
{
	public class Settings
	{
		public bool InMemoryAssembly { get; set; }
	}

	public static class CSScript
	{
		public static Settings GlobalSettings = new Settings();
		public static bool CacheEnabled { get; set; }

		public static System.Reflection.Assembly Load(string scriptFile)
		{
			return Compile(File.ReadAllText(scriptFile), (provider, parameters) => provider.CompileAssemblyFromFile(parameters, scriptFile));
		}

		public static System.Reflection.Assembly LoadCode(string scriptText)
		{
			return Compile(scriptText, (provider, parameters) => provider.CompileAssemblyFromSource(parameters, scriptText));
		}

		private static System.Reflection.Assembly Compile(string scriptText, Func<CodeDomProvider, CompilerParameters, CompilerResults> compile)
		{
			var parameters = new CompilerParameters { GenerateInMemory = GlobalSettings.InMemoryAssembly };
			parameters.ReferencedAssemblies.Add("System.dll");
			parameters.ReferencedAssemblies.Add("System.Core.dll");

			// Each namespace that the script uses is looked for as an assembly beside the host
			foreach (Match match in Regex.Matches(scriptText, @"^\s*using\s+([\w.]+)\s*;", RegexOptions.Multiline))
			{
				var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, match.Groups[1].Value + ".dll");
				if (File.Exists(path) && !parameters.ReferencedAssemblies.Contains(path))
					parameters.ReferencedAssemblies.Add(path);
			}

			using (var provider = new Microsoft.CSharp.CSharpCodeProvider())
			{
				var results = compile(provider, parameters);
				var errors = results.Errors.Cast<CompilerError>().Where(error => !error.IsWarning).ToList();
				if (errors.Count > 0)
					throw new ApplicationException("Script compilation failed:" + Environment.NewLine
						+ string.Join(Environment.NewLine, errors.Select(error => error.ToString())));
				return results.CompiledAssembly;
			}
		}
	}
}
