/*
 * Starts the window, passing the command-line arguments as its options.
 */
using System;
using System.Windows.Forms;
using HiveSharp.UI.Model;

namespace HiveSharp.UI
{
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      Application.Run(new ExecutionForm(new Options(args)));
    }
  }
}
