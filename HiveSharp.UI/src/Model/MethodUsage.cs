/*
 * Reads and writes the last values of one method's parameters inside that method's XML element, as
 * one Parameter child per parameter name with the value as its text. Changes go into the history's
 * element tree and are stored only when that tree is saved.
 */
using System.Linq;
using System.Xml.Linq;
using HiveSharp.Engine;

namespace HiveSharp.UI.Model
{
  /// <summary>
  /// One method's entry in the UsageHistory: the latest value used for each of its parameters.
  /// </summary>
  internal class MethodUsage
  {
    private XElement _element;

    public MethodUsage(XElement element)
    {
      _element = element;
    }

    public string GetLatestParameterValue(IParameter parameter)
    {
      // Casting a missing element to string gives null, which lets callers fall back to a default.
      return (string)FindParameter(parameter);
    }

    public void SetLatestParameterValue(IParameter parameter, string value)
    {
      XElement element = FindParameter(parameter);
      if (element == null)
      {
        element = new XElement("Parameter", new XAttribute("Name", parameter.Name));
        _element.Add(element);
      }
      element.Value = value ?? string.Empty;
    }

    private XElement FindParameter(IParameter parameter)
    {
      return _element.Elements("Parameter").FirstOrDefault(e => (string)e.Attribute("Name") == parameter.Name);
    }
  }
}
