using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HiveSharp.Engine;

namespace HiveSharp.UI.Model
{
  internal class Executor
  {
    private IManager _manager;

    public Executor(IManager manager)
    {
      _manager = manager;
    }

    /// <summary>
    /// With inProcess false, which is the only path ExecutionForm uses, the method runs in a
    /// separate HiveSharp.exe from the application's base directory.
    /// </summary>
    public bool ExecuteMethod(IMethod method, List<IArgument> arguments, bool inProcess = false)
    {
      // If we want to execute in-process then perform
      // the execution now and return the result directly.
      if (inProcess)
        return method.Execute(arguments);

      // Generate the command line to execute
      StringBuilder cmdLine = new StringBuilder();
      cmdLine.Append($"X --U --K --M \"{method.Owner.Owner.Script}\" --C {method.Owner.Name} --E {method.Name}");

      // Append the invocation arguments
      foreach (IArgument arg in arguments)
      {
        // Windows takes a backslash literally unless it comes before a quote, so there only the backslashes
        // before a quote or the closing quote are doubled, and each quote is escaped: C:\x\"y becomes C:\x\\\"y.
        // Elsewhere Mono splits the line as a shell does, so every backslash is doubled before the quotes are
        // escaped: C:\x"y becomes C:\\x\"y.
        string argVal = Environment.OSVersion.Platform == PlatformID.Win32NT
          ? Regex.Replace(Regex.Replace(arg.Value, @"(\\*)""", @"$1$1\"""), @"(\\+)\z", "$1$1")
          : arg.Value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        cmdLine.Append($" -{arg.Parameter.Name} \"{argVal}\"");
      }

      // Try and start the process
      try
      {
        // Setup the main cmdline for the HiveSharp execution
        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HiveSharp.exe"), cmdLine.ToString())?.Dispose();
        // True means only that the process started. The method's own result is not awaited.
        return true;
      }
      catch (Exception)
      {
      }

      // Any failure to start the process is reported as false, and the caller then shows a
      // warning.
      return false;
    }
  }
}
