using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HiveSharp.Engine;

namespace HiveSharp.UI.Model
{
  /// <summary>
  /// The arguments last used for each method, kept in a plain XML file in the user's
  /// application-data folder. A method is keyed by its module's full script path, its class name
  /// and its own name.
  /// </summary>
  internal class UsageHistory : IDisposable
  {
    private XElement _root;

    private static string FilePath => Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HiveSharp", "UsageHistory.xml");

    private UsageHistory(XElement root)
    {
      _root = root;
    }

    public static UsageHistory Load()
    {
      // Nothing stored yet gives an empty history
      return new UsageHistory(File.Exists(FilePath) ? XElement.Load(FilePath) : new XElement("UsageHistory"));
    }

    public MethodUsage GetMethodUsage(IMethod method, bool create)
    {
      string module = Path.GetFullPath(method.Owner.Owner.Script);
      XElement element = _root.Elements("Method").FirstOrDefault(e =>
        (string)e.Attribute("Module") == module
        && (string)e.Attribute("Class") == method.Owner.Name
        && (string)e.Attribute("Name") == method.Name);

      if (element == null)
      {
        if (!create)
          return null;

        element = new XElement("Method",
          new XAttribute("Module", module),
          new XAttribute("Class", method.Owner.Name),
          new XAttribute("Name", method.Name));
        _root.Add(element);
      }

      return new MethodUsage(element);
    }

    public void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
      _root.Save(FilePath);
    }

    public void Dispose()
    {
      Save();
    }
  }
}
