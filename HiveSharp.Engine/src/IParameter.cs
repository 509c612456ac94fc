/*
 * Contract for a method parameter: its types, value constraints held as strings, an optional
 * default, and a check that a string value meets them.
 */
using System;
using System.Collections.Generic;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	public interface IParameter : INamedObject
	{
		IMethod Owner { get; }
		DataType Type { get; }
		Type CLRType { get; }
		List<string> AllowedValues { get; }
		List<string> RecommendedValues { get; }
		string MinValue { get; }
		string MaxValue { get; }
		string Regex { get; }
		bool HasDefaultValue { get; }
		string DefaultValue { get; }

		bool IsValidValue(string value);
	}
}
