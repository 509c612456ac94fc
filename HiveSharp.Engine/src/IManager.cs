/*
 * Contract for looking up modules, classes and methods by name and for initializing custom
 * objects.
 */
namespace HiveSharp.Engine
{
	public interface IManager
	{
		IModule GetModule(string module);
		IClass GetClass(string module, string cls);
		IMethod GetMethod(string module, string cls, string method);

		bool InitializeCustomObject(ICustomObject customObject);
	}
}
