/*
 * Tests the command-line and combined option providers: lookup by name with an alias, lookup by
 * position, defaults, and integer parsing.
 */
using Utility.Configuration;
using Xunit;

namespace HiveSharp.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void CommandLineOptionsByNameAliasAndIndex()
		{
			var options = new CommandLineOptionProvider(new[] { "postinstall", "--D", "/opt/hs", "--count", "x", "--n", "7" });
			// The alias --d finds --D, so names match regardless of case.
			Assert.Equal("/opt/hs", options.GetStringOption("--installDir", "--d"));
			Assert.True(options.IsOptionSet("--installdir", "--d"));
			Assert.False(options.IsOptionSet("--module", "--m"));
			Assert.Equal("fallback", options.GetStringOption("--module", "--m", "fallback"));
			Assert.Equal("postinstall", options.GetStringOption(0));
			// Index 7 is past the last of the seven arguments and gives null.
			Assert.Null(options.GetStringOption(7));
			Assert.Equal(7, options.GetIntOption("--number", "--n"));
			// --count holds x, which is not an integer, so the default 5 comes back; position 0
			// holds postinstall and does the same.
			Assert.Equal(5, options.GetIntOption("--count", null, 5));
			Assert.Equal(5, options.GetIntOption(0, 5));
			// Position 6 holds the value 7.
			Assert.Equal(7, options.GetIntOption(6));
		}

		[Fact]
		public void CombinedProvidersAskEachInTurn()
		{
			// The first provider that has a name wins: --a gives 1 and --z gives 0 from the first
			// provider, and --b comes from the second.
			var options = new CombinedOptionProvider(new CommandLineOptionProvider(new[] { "--a", "1", "--z", "0" }), new CommandLineOptionProvider(new[] { "--b", "2", "--a", "3", "--z", "5" }));
			Assert.Equal("1", options.GetStringOption("--a"));
			Assert.Equal("2", options.GetStringOption("--x", "--b"));
			Assert.Equal(2, options.GetIntOption("--b"));
			Assert.Equal(9, options.GetIntOption("--c", null, 9));
			Assert.Equal(0, options.GetIntOption("--z", null, 9));
			Assert.True(options.IsOptionSet("--b"));
			Assert.Equal("none", options.GetStringOption("--c", null, "none"));
		}
	}
}
