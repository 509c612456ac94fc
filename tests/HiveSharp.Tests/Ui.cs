using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace HiveSharp.Tests
{
	// Runs window code on a UI thread of its own and answers the modal windows that it opens
	static class Ui
	{
		public static void Run(Action action)
		{
			Exception error = null;
			var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				throw new Exception("Failed on the UI thread", error);
		}

		// Waits for the window with this caption, lets answer act on it, closes it if it is still
		// shown, and gives its message box text
		public static Task<string> Answer(string caption, Action<Form> answer = null)
		{
			return Task.Run(() =>
			{
				for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(100))
				{
					Form form = null;
					try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible); }
					catch (InvalidOperationException) { }
					if (form == null)
						continue;
					var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
					form.Invoke((Action)(() =>
					{
						answer?.Invoke(form);
						if (form.Visible)
							form.Close();
					}));
					return text;
				}
				return null;
			});
		}
	}
}
