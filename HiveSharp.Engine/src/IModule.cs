/*
 * Contract for a loaded script module and the classes it exposes.
 */
using System.Collections.Generic;

namespace HiveSharp.Engine
{
	public interface IModule : ITaggedObject, INamedObject
	{
		string Script { get; }

		List<IClass> Classes { get; }
	}
}
