// Stand-in for the HiveSharp.exe console program, which is not part of this repository. It does only
// what the window's Executor asks of it: X --U --K --M "<script>" --C <class> --E <method> -<parameter> "<value>" ...
using System;
using System.Collections.Generic;
using HiveSharp.Engine;
using Utility.Configuration;

namespace HiveSharp.Console
{
	static class Program
	{
		static int Main(string[] args)
		{
			var options = new CommandLineOptionProvider(args);
			if (options.GetStringOption(0) != "X")
			{
				System.Console.WriteLine("Usage: HiveSharp X [--U] [--K] --M <script> --C <class> --E <method> [-<parameter> <value> ...]");
				return 1;
			}

			var result = 0;
			try
			{
				var manager = Factory.CreateManager(new Settings(options.IsOptionSet("--U")));
				var method = manager.GetMethod(options.GetStringOption("--M"), options.GetStringOption("--C"), options.GetStringOption("--E"));
				if (method == null)
					throw new ApplicationException("Method not found");

				var arguments = new List<IArgument>();
				foreach (var parameter in method.Parameters ?? new List<IParameter>())
					if (options.IsOptionSet("-" + parameter.Name))
						arguments.Add(new Argument(parameter, options.GetStringOption("-" + parameter.Name)));

				System.Console.WriteLine(method.ExecuteWithReturn(arguments));
			}
			catch (Exception e)
			{
				System.Console.WriteLine((e.InnerException ?? e).Message);
				result = 1;
			}

			if (options.IsOptionSet("--K"))
				System.Console.ReadLine();
			return result;
		}
	}
}
