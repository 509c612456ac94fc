/*
 * Writes C# script text to files for the tests, by default each into a new temporary folder so
 * that tests share no files. Test parallelization is off for the whole assembly, so tests that
 * change environment variables or move files never run alongside others. The sample holds a
 * published class with published methods and an unpublished one, an unpublished class, and
 * parameters that use all five Values settings.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HiveSharp.Tests
{
	// Writes script modules for the tests into a temporary folder
	static class Scripts
	{
		/// <summary>
		/// Greet gives n-1 dots for count n, because joining n empty strings puts n-1 spaces
		/// between them and each space becomes a dot.
		/// </summary>
		public const string Sample = @"using System;
using System.IO;
using HiveSharp.Runtime;
[assembly: Publish(Title = ""Sample module"", Description = ""Samples"")]
[assembly: Tags(Tags = new[] { ""demo"" })]
public enum Shade { Light, Dark }
[Publish(Title = ""Greeter"", Description = ""Greets"")]
[Tags(Tags = new[] { ""people"" })]
public class Greeter
{
	[Publish(Title = ""Greet"", Description = ""Says hello"")]
	public static string Greet([Publish(Title = ""Times"", Description = ""How often"")][Values(Min = 1, Max = 3)] int count, bool loud, Shade shade,
		[Values(Regex = ""^[A-Z]"", Recommended = new object[] { ""World"", ""Moon"" })] string name = ""World"")
	{
		return string.Join("" "", new string[count]).Replace("" "", ""."") + name + (loud ? ""!"" : """") + shade;
	}
	[Publish]
	public static void Save(string path, [Values(Allowed = new object[] { ""a"", ""b"" })] string text) { File.WriteAllText(path, text); }
	public static void Hidden() { }
}
public class Plain { public static int Twice(int n) { return 2 * n; } }
";

		/// <summary>
		/// Pass folder to put several modules side by side. The file name also becomes the module's
		/// name.
		/// </summary>
		public static string Write(string code, string name = "sample.cs", string folder = null)
		{
			folder = folder ?? Path.Combine(Path.GetTempPath(), "hs-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, name);
			File.WriteAllText(path, code);
			return path;
		}
	}
}
