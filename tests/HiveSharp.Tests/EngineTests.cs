/*
 * Tests the script engine on the sample module from Scripts: loading published metadata, publish
 * rules under each Settings, parameter values and types, validation, and execution with string
 * arguments. Greet loads Greeter.Greet from a fresh copy of the sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiveSharp.Engine;
using Xunit;

namespace HiveSharp.Tests
{
	public class EngineTests
	{
		static IMethod Greet(Settings settings = null)
		{
			return Factory.CreateManager(settings).GetMethod(Scripts.Write(Scripts.Sample), "Greeter", "Greet");
		}

		/// <summary>
		/// Values are paired with the leading parameters in order. Passing fewer values than
		/// parameters leaves the trailing ones to their defaults, or to the mandatory-parameter
		/// error.
		/// </summary>
		static object Run(IMethod method, params string[] values)
		{
			return method.ExecuteWithReturn(method.Parameters.Take(values.Length).Select((p, i) => (IArgument)new Argument(p, values[i])).ToList());
		}

		[Fact]
		public void LoadsAModuleWithItsPublishedMetadata()
		{
			IManager manager = Factory.CreateManager(new Settings());
			string path = Scripts.Write(Scripts.Sample);
			IModule module = manager.GetModule(path);
			// The module name is the file name without its extension. Title and description come
			// from the assembly's Publish attribute, and the tags from its Tags attribute.
			Assert.Equal(new[] { "sample", "Sample module", "Samples", "demo" }, new[] { module.Name, module.Title, module.Description, module.Tags.Single() });
			Assert.Equal(new[] { "Greeter" }, module.Classes.Select(c => c.Name));
			IClass cls = manager.GetClass(path, "Greeter");
			// Hidden has no Publish, so a default Settings leaves it out.
			Assert.Equal(new[] { "Greet", "Save" }, cls.Methods.Select(m => m.Name));
			Assert.Equal("people", cls.Tags.Single());
			IParameter count = manager.GetMethod(path, "Greeter", "Greet").Parameters[0];
			// The parameter's Publish gives its title and description, and the Values Min and Max
			// come back as strings.
			Assert.Equal(new[] { "count", "Times", "How often", "1", "3" }, new[] { count.Name, count.Title, count.Description, count.MinValue, count.MaxValue });
			Assert.Equal(DataType.DT_Int32, count.Type);
		}

		[Fact]
		public void ExecutesAMethodWithStringArguments()
		{
			// Traced: count 2 joins two empty strings with one space, which becomes one dot. name
			// defaults to World, loud adds !, and shade Dark is appended, giving .World!Dark.
			Assert.Equal(".World!Dark", Run(Greet(), "2", "True", "Dark"));
		}

		[Fact]
		public void PublishRulesFollowTheSettings()
		{
			var unpublished = Scripts.Write("public class Plain { public static int Twice(int n) { return 2 * n; } }");
			// Settings(false) refuses a module without an assembly Publish. Settings(true) loads
			// it, with everything marked unpublished.
			var error = Assert.Throws<NotPublishedException>(() => Factory.CreateManager(new Settings(false)).GetModule(unpublished));
			Assert.Equal(NotPublishedException.Kind.AssemblyNotPublished, error.ErrorKind);
			IModule module = Factory.CreateManager(new Settings(true)).GetModule(unpublished);
			Assert.False(module.IsPublished || module.Classes[0].IsPublished || module.Classes[0].Methods[0].IsPublished);

			// A published assembly whose only published class has no published method has no classes
			var noMethods = Scripts.Write("using HiveSharp.Runtime;\n[assembly: Publish]\n[Publish] public class A { public static void M() { } }\npublic class B { [Publish] public static void N() { } }");
			// B's published method N does not bring B in, since B itself lacks Publish.
			error = Assert.Throws<NotPublishedException>(() => Factory.CreateManager().GetModule(noMethods));
			Assert.Equal(NotPublishedException.Kind.NoPublishedClasses, error.ErrorKind);

			// Unpublished classes and methods join when allowed
			IModule all = Factory.CreateManager(new Settings(true)).GetModule(Scripts.Write(Scripts.Sample));
			Assert.Contains("Plain", all.Classes.Select(c => c.Name));
			Assert.Contains("Hidden", all.Classes.Single(c => c.Name == "Greeter").Methods.Select(m => m.Name));
		}

		[Fact]
		public void ParametersReadTheirValuesAndTypes()
		{
			List<IParameter> parameters = Greet().Parameters;
			// A bool parameter offers True and False, and an enum offers its member names in
			// declaration order.
			Assert.Equal(new[] { "True", "False" }, parameters[1].AllowedValues);
			Assert.Equal(new[] { "Light", "Dark" }, parameters[2].AllowedValues);
			Assert.Equal(new[] { "World", "Moon" }, parameters[3].RecommendedValues);
			// name's C# default World becomes its default value; count has none.
			Assert.True(parameters[3].HasDefaultValue);
			Assert.Equal("World", parameters[3].DefaultValue);
			Assert.False(parameters[0].HasDefaultValue);
		}

		[Fact]
		public void ValidatesValues()
		{
			List<IParameter> parameters = Greet().Parameters;
			Assert.True(parameters[0].IsValidValue("3"));
			// count is bounded by Min 1 and Max 3: 3 passes, 4 and 0 fail, and non-numeric text or
			// null fails too.
			Assert.False(parameters[0].IsValidValue("4"));
			Assert.False(parameters[0].IsValidValue("0"));
			Assert.False(parameters[0].IsValidValue("two"));
			Assert.False(parameters[0].IsValidValue(null));
			Assert.False(parameters[1].IsValidValue("yes"));
			Assert.False(parameters[2].IsValidValue("Grey"));
			Assert.True(parameters[3].IsValidValue("Moon"));
			// The regex ^[A-Z] needs a capital first letter, so moon fails.
			Assert.False(parameters[3].IsValidValue("moon"));
		}

		[Fact]
		public void ExecutionAppliesDefaultsAndRejectsBadArguments()
		{
			IMethod method = Greet();
			// Count 3 gives two dots and Moon replaces the default, giving ..Moon!Light. With
			// count 1 (no dots), loud False and name left out, the result is WorldLight.
			Assert.Equal("..Moon!Light", Run(method, "3", "True", "Light", "Moon"));
			Assert.Equal("WorldLight", Run(method, "1", "False", "Light"));
			// A bad value is reported with its parameter's name. Leaving out shade, which has no
			// default, is an error.
			Assert.Contains("Invalid value supplied for parameter count", Assert.Throws<ApplicationException>(() => Run(method, "5", "True", "Light")).Message);
			Assert.Contains("Invalid value supplied for parameter name", Assert.Throws<ApplicationException>(() => Run(method, "1", "True", "Light", "moon")).Message);
			Assert.Contains("mandatory parameter shade", Assert.Throws<ApplicationException>(() => Run(method, "1", "True")).Message);
		}

		[Fact]
		public void AScriptThatDoesNotCompileReportsTheCompilerErrors()
		{
			// The compiler's error codes reach the exception message.
			var error = Assert.ThrowsAny<Exception>(() => Factory.CreateManager().GetModule(Scripts.Write("public class {")));
			Assert.Contains("CS1001", error.Message);
		}
	}
}
