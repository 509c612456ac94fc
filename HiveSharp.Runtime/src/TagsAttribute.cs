/*
 * Attaches a list of tag strings to an assembly, class or method.
 */
using System;

namespace HiveSharp.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method)]
	public class TagsAttribute : Attribute
	{
		#region Public properties

		public string[] Tags { get; set; }

		#endregion
	}
}
