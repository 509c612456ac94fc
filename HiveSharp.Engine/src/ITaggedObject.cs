/*
 * Adds tags and a published flag to a named engine object.
 */
using System.Collections.Generic;

namespace HiveSharp.Engine
{
	public interface ITaggedObject : INamedObject
	{
		List<string> Tags { get; }
		bool IsPublished { get; }
	}
}
