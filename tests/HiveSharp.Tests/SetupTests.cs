/*
 * Runs the setup program under Mono with its registry redirected to a temporary folder, then
 * checks the keys it writes and removes. Each key is stored as a lower-case folder path holding a
 * values.xml file, which Value reads. The empty name means a key's default value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace HiveSharp.Tests
{
	public class SetupTests
	{
		readonly string _registry = Path.Combine(Path.GetTempPath(), "hs-registry-" + Guid.NewGuid().ToString("N"));

		void Setup(params string[] args)
		{
			// The program path is quoted, but the arguments are joined as given, so a value with
			// spaces must carry its own quotes.
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HiveSharpSetupCmd.exe") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
			start.EnvironmentVariables["MONO_REGISTRY_PATH"] = _registry;
			// The test fails if the program has not exited within a minute.
			using (Process process = Process.Start(start))
				Assert.True(process.WaitForExit(60000));
		}

		string Value(string key, string name = "")
		{
			string file = Path.Combine(_registry, "ClassesRoot", key.ToLowerInvariant(), "values.xml");
			// A missing key or value gives null, not an exception.
			return File.Exists(file) ? XElement.Load(file).Elements("value").SingleOrDefault(v => (string)v.Attribute("name") == name)?.Value : null;
		}

		[Fact]
		public void PostInstallRegistersTheVerbAndPostUninstallRemovesIt()
		{
			// The quoted directory arrives as one argument with a space in it and appears
			// unchanged in the icon and command paths.
			Setup("postinstall", "--installDir", "\"/opt/Hive Sharp\"");
			Assert.Equal("HiveSharp_cs", Value(".cs"));
			Assert.Equal("Open with &HiveSharp", Value("HiveSharp_cs/shell/OpenWithHiveSharp"));
			Assert.Equal("/opt/Hive Sharp/logo.ico", Value("HiveSharp_cs/shell/OpenWithHiveSharp", "Icon"));
			Assert.Equal("\"/opt/Hive Sharp/HiveSharpUI.exe\" \"%1\"", Value("HiveSharp_cs/shell/OpenWithHiveSharp/command"));

			// The short forms u and --d are used here. Afterwards the verb is gone, but .cs still
			// names HiveSharp_cs.
			Setup("u", "--d", "\"/opt/Hive Sharp\"");
			Assert.False(Directory.Exists(Path.Combine(_registry, "ClassesRoot", "hivesharp_cs", "shell", "openwithhivesharp")));
			Assert.Equal("HiveSharp_cs", Value(".cs"));
		}

		[Fact]
		public void AnExistingProgIdIsKept()
		{
			// A ProgID that is already in place is kept, and the verb is added under it.
			Directory.CreateDirectory(Path.Combine(_registry, "ClassesRoot", ".cs"));
			File.WriteAllText(Path.Combine(_registry, "ClassesRoot", ".cs", "values.xml"), "<values><value name=\"\" type=\"string\">VSFile</value></values>");
			Setup("i", "--d", "/opt/hs");
			Assert.Equal("VSFile", Value(".cs"));
			Assert.Equal("\"/opt/hs/HiveSharpUI.exe\" \"%1\"", Value("VSFile/shell/OpenWithHiveSharp/command"));
		}

		[Fact]
		public void NoInstallationDirectoryGivesTheSetupErrorWarning()
		{
			// Main is private, so it is called through reflection on a UI thread while Answer
			// waits for the warning box and reads its text.
			MethodInfo main = Assembly.Load("HiveSharpSetupCmd").GetType("HiveSharp.Setup.Cmd.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			var warning = Ui.Answer("Setup error");
			Ui.Run(() => main.Invoke(null, new object[] { new[] { "postinstall" } }));
			Assert.Contains("no installation directory provided", warning.Result);
		}
	}
}
