/*
 * Tests the file-system storage, covering folder and module listing and name search, on the tree
 * that Root writes and initializes through a default manager.
 */
using System.IO;
using System.Linq;
using HiveSharp.Engine;
using HiveSharp.Engine.Storage;
using Xunit;

namespace HiveSharp.Tests
{
	public class StorageTests
	{
		// A folder with a published module, an unpublished one and a sub-folder with another module
		static IStorageFolder Root()
		{
			string folder = Path.GetDirectoryName(Scripts.Write(Scripts.Sample));
			Scripts.Write("public class Plain { public static void Run() { } }", "plain.cs", folder);
			Scripts.Write("using HiveSharp.Runtime;\n[assembly: Publish(Title = \"Tools\")]\n[assembly: Tags(Tags = new[] { \"Utility\" })]\n[Publish] public class Files { [Publish] public static void Count() { } }",
				"tools.cs", Path.Combine(folder, "nested"));
			var storage = new FileSystemStorage(folder);
			Assert.True(Factory.CreateManager().InitializeCustomObject(storage));
			return storage.RootFolder;
		}

		[Fact]
		public void ListsChildFoldersAndPublishedModules()
		{
			IStorageFolder root = Root();
			// plain.cs is not listed, because the default manager leaves out a module without an
			// assembly Publish.
			Assert.Equal(new[] { "sample" }, root.ChildModules.Select(m => m.Name));
			IStorageFolder nested = root.ChildFolders.Single();
			Assert.Equal("nested", nested.Name);
			// A sub-folder links back to the same root instance.
			Assert.Same(root, nested.ParentFolder);
			Assert.Equal("Tools", nested.ChildModules.Single().Title);
			Assert.Empty(nested.ChildFolders);
		}

		[Fact]
		public void FindChildrenMatchesNameTitleAndTagsIgnoringCase()
		{
			IStorageFolder root = Root();
			// Matching is by substring and ignores case. NEST finds the folder nested, module
			// finds sample through its title Sample module, and utility finds tools through its
			// tag Utility.
			Assert.Equal(new[] { "nested" }, root.FindChildren("NEST").Cast<INamedObject>().Select(c => c.Name));
			Assert.Equal(new[] { "sample" }, root.FindChildren("module").Cast<INamedObject>().Select(c => c.Name));
			Assert.Equal(new[] { "tools" }, root.ChildFolders[0].FindChildren("utility").Cast<INamedObject>().Select(c => c.Name));
			Assert.Empty(root.FindChildren("nothing"));
		}
	}
}
