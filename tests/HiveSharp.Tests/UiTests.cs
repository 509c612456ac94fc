/*
 * Drives the execution window on a UI thread of its own. It covers opening modules from the
 * command line and the Open button, listing classes and methods, filling the parameter grid,
 * running a method through HiveSharp.exe, and remembering arguments. Each test writes a fresh copy
 * of the sample and points the application-data folder there, so the history starts empty. The
 * helpers find controls by name, select list items by the name of their tagged object, and read
 * and set grid rows through the descriptors the grid shows.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HiveSharp.Engine;
using HiveSharp.UI;
using HiveSharp.UI.Model;
using Xunit;

namespace HiveSharp.Tests
{
	public class UiTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own module folder.
		/// </summary>
		readonly string _module = Scripts.Write(Scripts.Sample);

		public UiTests()
		{
			// The usage history goes to a fresh application-data folder, and the file dialog's fallback
			// folder (used when its remembered folder is gone) exists
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetDirectoryName(_module));
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetDirectoryName(_module));
		}

		static T Find<T>(Form form, string name) where T : Control
		{
			// Single fails the test if the name matches no control or more than one.
			return (T)form.Controls.Find(name, true).Single();
		}

		static ExecutionForm Open(params string[] args)
		{
			var form = new ExecutionForm(new Options(args));
			form.Show();
			// DoEvents handles the messages queued by Show before the test looks at the controls.
			Application.DoEvents();
			return form;
		}

		static void Pick(Form form, string list, string name)
		{
			// Each item's Tag holds the named engine object shown on that row.
			Find<ListView>(form, list).Items.Cast<ListViewItem>().Single(i => ((INamedObject)i.Tag).Name == name).Selected = true;
			Application.DoEvents();
		}

		static PropertyDescriptorCollection Rows(Form form)
		{
			// TypeDescriptor asks the holder for its custom properties, which are the same rows
			// the grid shows.
			return TypeDescriptor.GetProperties(Find<PropertyGrid>(form, "prpParams").SelectedObject);
		}

		static string[] Values(Form form)
		{
			object holder = Find<PropertyGrid>(form, "prpParams").SelectedObject;
			return Rows(form).Cast<PropertyDescriptor>().Select(row => (string)row.GetValue(holder)).ToArray();
		}

		static void Set(Form form, string row, string value)
		{
			// Setting through the descriptor is what a grid edit does, so ArgumentsChanged fires.
			Rows(form)[row].SetValue(Find<PropertyGrid>(form, "prpParams").SelectedObject, value);
		}

		[Fact]
		public void StartsWithNoModule()
		{
			Ui.Run(() =>
			{
				ExecutionForm form = Open();
				Assert.Equal("HiveSharp 1.3", form.Text);
				// With no module open, both lists and Execute start disabled.
				Assert.False(Find<ListView>(form, "lstCls").Enabled || Find<ListView>(form, "lstMethod").Enabled || Find<Button>(form, "btnExecute").Enabled);
				form.Close();
			});
		}

		[Fact]
		public void OpensTheModuleGivenOnTheCommandLine()
		{
			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				Assert.Equal("HiveSharp 1.3 - sample.cs", form.Text);
				Assert.Equal(_module, Find<TextBox>(form, "txtModule").Text);
				ListView classes = Find<ListView>(form, "lstCls");
				Assert.True(classes.Enabled);
				Assert.Equal(new[] { "Greeter", "Greets", "Greeter", "Yes" }, classes.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				// The unpublished Plain shows an empty second column, No, and image 1 instead of
				// 0.
				Assert.Equal(new[] { "Plain", "", "Plain", "No" }, classes.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				Assert.Equal(new[] { 0, 1 }, classes.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
				form.Close();
			});
			// Options also takes the module from --m or --module. A path that does not exist gives
			// null.
			Assert.Equal(_module, new Options(new[] { "--m", _module }).Module);
			Assert.Equal(_module, new Options(new[] { "--module", _module }).Module);
			Assert.Null(new Options(new[] { _module + ".missing" }).Module);
		}

		[Fact]
		public void OpenButtonOpensAModuleAndKeepsThePreviousOneOnFailure()
		{
			string other = Scripts.Write(Scripts.Sample, "other.cs");
			string broken = Scripts.Write("public class {", "broken.cs");
			string empty = Scripts.Write("public class Empty { }", "empty.cs");
			string failure = null, noTypes = null;
			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				// open queues an answer for the next file dialog, typing the path into its
				// editable combo box and pressing Open. It has to be called before the click,
				// because the modal dialog blocks the click until it closes.
				Action<string> open = path => Ui.Answer("Select a module to open", dialog =>
				{
					dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
					dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
				});
				open(other);
				Find<Button>(form, "btnOpen").PerformClick();
				Assert.Equal("HiveSharp 1.3 - other.cs", form.Text);

				// The watch for the warning box also starts before the click, for the same reason.
				var warning = Ui.Answer("Failed to open module");
				open(broken);
				Find<Button>(form, "btnOpen").PerformClick();
				failure = warning.Result;

				warning = Ui.Answer("Failed to open module");
				open(empty);
				Find<Button>(form, "btnOpen").PerformClick();
				noTypes = warning.Result;
				// After both failures the window still shows other.cs with its two classes.
				Assert.Equal("HiveSharp 1.3 - other.cs", form.Text);
				Assert.Equal(other, Find<TextBox>(form, "txtModule").Text);
				Assert.Equal(2, Find<ListView>(form, "lstCls").Items.Count);
				form.Close();
			});
			Assert.Contains("Failed to open module 'broken.cs'", failure);
			Assert.Contains("CS1001", failure);
			// A module that compiles, but whose only class has no methods, is reported as well.
			Assert.Contains("There are no scriptable types in this module.", noTypes);
		}

		[Fact]
		public void PickingAClassAndAMethodFillsTheParameterGrid()
		{
			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				Pick(form, "lstCls", "Greeter");
				// Hidden is listed even though it has no Publish.
				Assert.Equal(new[] { "Greet", "Save", "Hidden" }, Find<ListView>(form, "lstMethod").Items.Cast<ListViewItem>().Select(i => i.Text));
				Pick(form, "lstMethod", "Greet");
				PropertyDescriptorCollection rows = Rows(form);
				// A row is named by its parameter's title, else its name, so count shows as Times.
				Assert.Equal(new[] { "Times", "loud", "shade", "name" }, rows.Cast<PropertyDescriptor>().Select(r => r.Name));
				Assert.Equal("How often", rows[0].Description);
				// Nothing is remembered yet, so only name starts from a default.
				Assert.Equal(new[] { "", "", "", "World" }, Values(form));
				// shade can take only its enum values, while name's recommended values still allow
				// typed text.
				Assert.True(rows["shade"].Converter.GetStandardValuesExclusive());
				Assert.Equal(new[] { "Light", "Dark" }, rows["shade"].Converter.GetStandardValues().Cast<string>());
				Assert.False(rows["name"].Converter.GetStandardValuesExclusive());
				Assert.Equal(new[] { "World", "Moon" }, rows["name"].Converter.GetStandardValues().Cast<string>());
				form.Close();
			});
		}

		[Fact]
		public void ExecuteRunsTheMethodInHiveSharpExeAndRemembersTheArguments()
		{
			string output = Path.Combine(Path.GetDirectoryName(_module), "out.txt");
			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				Pick(form, "lstCls", "Greeter");
				Pick(form, "lstMethod", "Save");
				Button execute = Find<Button>(form, "btnExecute");
				Set(form, "path", output);
				// c is not among text's allowed values a and b, so Execute stays disabled until b
				// is set.
				Set(form, "text", "c");
				Assert.False(execute.Enabled);
				Set(form, "text", "b");
				Assert.True(execute.Enabled);
				execute.PerformClick();
				form.Close();
			});
			// The method runs in another program, so the test waits up to 30 seconds (300 tries of
			// 100 ms) for the file.
			for (int i = 0; i < 300 && !File.Exists(output); i++)
				Thread.Sleep(100);
			Assert.Equal("b", File.ReadAllText(output));

			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				Pick(form, "lstCls", "Greeter");
				Pick(form, "lstMethod", "Save");
				// A new window restores both arguments from the history file saved when the first
				// window closed.
				Assert.Equal(new[] { output, "b" }, Values(form));
				form.Close();
			});
		}

		[Fact]
		public void AFailedLaunchGivesAWarning()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HiveSharp.exe");
			// Moving the program away makes the launch fail, and finally moves it back so that
			// later tests find it.
			File.Move(exe, exe + ".away");
			try
			{
				var warning = Ui.Answer("Failed to execute method");
				Ui.Run(() =>
				{
					ExecutionForm form = Open(_module);
					Pick(form, "lstCls", "Plain");
					Pick(form, "lstMethod", "Twice");
					Set(form, "n", "4");
					Find<Button>(form, "btnExecute").PerformClick();
					form.Close();
				});
				Assert.Equal("Failed to execute method Plain.Twice", warning.Result);
				// No history entry is stored for a failed launch. Settings(true) is needed to load
				// the unpublished Plain class.
				Assert.Null(UsageHistory.Load().GetMethodUsage(Factory.CreateManager(new Settings(true)).GetMethod(_module, "Plain", "Twice"), false));
			}
			finally
			{
				File.Move(exe + ".away", exe);
			}
		}

		[Fact]
		public void ResizingKeepsTheColumnProportionsAndClosingFlushesTheHistory()
		{
			Ui.Run(() =>
			{
				ExecutionForm form = Open(_module);
				form.Width += 200;
				Application.DoEvents();
				foreach (string name in new[] { "lstCls", "lstMethod" })
				{
					ListView list = Find<ListView>(form, name);
					// The last column keeps 60 pixels, and the rest get 30, 50 and 20 percent of
					// the list width less 90. Example: a 590-pixel list leaves 500, giving 150,
					// 250, 100 and 60.
					int width = list.Width - 90;
					Assert.Equal(new[] { width * 30 / 100, width * 50 / 100, width * 20 / 100, 60 }, list.Columns.Cast<ColumnHeader>().Select(c => c.Width));
				}
				form.Close();
			});
			// Closing the window saved the history under the redirected folder.
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(_module), "HiveSharp", "UsageHistory.xml")));
		}

		[Fact]
		public void HolderStartsFromHistoryThenDefaultThenEmptyAndReportsChanges()
		{
			IMethod method = Factory.CreateManager().GetMethod(_module, "Greeter", "Greet");
			UsageHistory history = UsageHistory.Load();
			Assert.Null(history.GetMethodUsage(method, false));
			history.GetMethodUsage(method, true).SetLatestParameterValue(method.Parameters[0], "2");
			// Dispose saves the file, so the entry outlives this history object.
			history.Dispose();

			// Another load of the same module finds the entry through the file
			method = Factory.CreateManager().GetMethod(_module, "Greeter", "Greet");
			var holder = new ParameterHolder(UsageHistory.Load(), method);
			// count comes from the history, name from its default, and the rest are empty. The
			// arguments keep the method's parameter order.
			Assert.Equal(new[] { "2", "", "", "World" }, holder.GetArguments().Select(a => a.Value));
			Assert.Equal(method.Parameters, holder.GetArguments().Select(a => a.Parameter));

			ParameterHolder changed = null;
			holder.ArgumentsChanged += h => changed = h;
			PropertyDescriptor loud = TypeDescriptor.GetProperties(holder)["loud"];
			// Setting a row raises ArgumentsChanged with the holder, and GetArguments shows the
			// new value at once.
			loud.SetValue(holder, "True");
			Assert.Same(holder, changed);
			Assert.Equal("True", holder.GetArguments()[1].Value);
			Assert.True(holder.GetArguments()[1].IsValid);
		}
	}
}
