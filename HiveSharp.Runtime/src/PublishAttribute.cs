/*
 * Marks an assembly, class, method or parameter as published, with an optional title and
 * description.
 */
using System;

namespace HiveSharp.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Parameter)]
	public class PublishAttribute : Attribute
	{
		#region Public properties

		public string Title { get; set; }
		public string Description { get; set; }

		#endregion
	}
}
