/*
 * Contract for a class inside a module, listing its exposed methods.
 */
using System.Collections.Generic;

namespace HiveSharp.Engine
{
	public interface IClass : ITaggedObject, INamedObject
	{
		IModule Owner { get; }
		List<IMethod> Methods { get; }
	}
}
