/*
 * Contract for a callable method with typed parameters and return type, invoked with string-valued
 * arguments.
 */
using System;
using System.Collections.Generic;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	public interface IMethod : ITaggedObject, INamedObject
	{
		IClass Owner { get; }
		List<IParameter> Parameters { get; }
		DataType ReturnType { get; }
		Type CLRReturnType { get; }

		bool Execute(IEnumerable<IArgument> arguments);
		object ExecuteWithReturn(IEnumerable<IArgument> arguments);
	}
}
