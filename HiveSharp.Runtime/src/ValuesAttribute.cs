/*
 * Gives a parameter its allowed and recommended values, its minimum and maximum, and a regular
 * expression its text must match.
 */
using System;

namespace HiveSharp.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter)]
	public class ValuesAttribute : Attribute
	{
		#region Public properties

		public object[] Allowed { get; set; }
		public object[] Recommended { get; set; }
		public object Min { get; set; }
		public object Max { get; set; }
		public string Regex { get; set; }

		#endregion
	}
}
