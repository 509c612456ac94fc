/*
 * Shows a method's parameters in a PropertyGrid as editable string properties, through a custom
 * type descriptor that takes the place of real properties. The constructor seeds one value per
 * parameter. GetProperties makes a ParameterDescriptor per parameter that reads and writes this
 * holder's dictionary, and each write raises ArgumentsChanged. GetArguments turns the current
 * values into arguments in the method's parameter order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HiveSharp.Engine;

namespace HiveSharp.UI.Model
{
  /// <summary>
  /// The object that the parameter grid shows: one row per parameter of the method, in the
  /// method's order. A row starts from the value last used for the method, else the parameter's
  /// default, else empty.
  /// </summary>
  internal class ParameterHolder : CustomTypeDescriptor
  {
    private IMethod _method;
    /// <summary>
    /// Filled in the constructor with an entry per parameter; descriptors and GetArguments look
    /// values up by the same parameter objects.
    /// </summary>
    private Dictionary<IParameter, string> _values = new Dictionary<IParameter, string>();

    public event Action<ParameterHolder> ArgumentsChanged;

    public ParameterHolder(UsageHistory history, IMethod method)
    {
      _method = method;

      // With no history, or no entry for this method, usage is null and every value falls back.
      // Passing false keeps the lookup from adding an empty entry.
      MethodUsage usage = history?.GetMethodUsage(method, false);
      // Example: with nothing remembered for Greet, count has no default and gets empty, while
      // name gets its default World.
      foreach (IParameter parameter in Parameters)
        _values[parameter] = usage?.GetLatestParameterValue(parameter)
          ?? (parameter.HasDefaultValue ? parameter.DefaultValue : null)
          ?? string.Empty;
    }

    /// <summary>
    /// A method without a parameter list counts as having none, which gives an empty grid and an
    /// empty argument list.
    /// </summary>
    private List<IParameter> Parameters => _method.Parameters ?? new List<IParameter>();

    public List<IArgument> GetArguments()
    {
      return Parameters.Select(parameter => (IArgument)new Argument(parameter, _values[parameter])).ToList();
    }

    public override PropertyDescriptorCollection GetProperties()
    {
      return GetProperties(null);
    }

    public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      return new PropertyDescriptorCollection(
        Parameters.Select(parameter => (PropertyDescriptor)new ParameterDescriptor(this, parameter)).ToArray());
    }

    /// <summary>
    /// The descriptors use their own holder reference, whatever component they are passed.
    /// </summary>
    public override object GetPropertyOwner(PropertyDescriptor pd)
    {
      return this;
    }

    /// <summary>
    /// One row of the grid, named by the parameter's title (else its name).
    /// </summary>
    private class ParameterDescriptor : PropertyDescriptor
    {
      private ParameterHolder _holder;
      private IParameter _parameter;

      /// <summary>
      /// The description attribute becomes the grid's help text, and a null description becomes
      /// empty.
      /// </summary>
      public ParameterDescriptor(ParameterHolder holder, IParameter parameter)
        : base(string.IsNullOrWhiteSpace(parameter.Title) ? parameter.Name : parameter.Title,
          new Attribute[] { new DescriptionAttribute(parameter.Description ?? string.Empty) })
      {
        _holder = holder;
        _parameter = parameter;
      }

      public override Type ComponentType => typeof(ParameterHolder);
      public override bool IsReadOnly => false;
      public override Type PropertyType => typeof(string);
      public override TypeConverter Converter => new ParameterTypeConverter(_parameter);

      /// <summary>
      /// There is no reset, and ShouldSerializeValue returning false keeps the grid from showing
      /// any value in bold.
      /// </summary>
      public override bool CanResetValue(object component) => false;
      public override void ResetValue(object component) { }
      public override bool ShouldSerializeValue(object component) => false;

      public override object GetValue(object component)
      {
        return _holder._values[_parameter];
      }

      public override void SetValue(object component, object value)
      {
        // A null or non-string value is stored as empty, so every stored value stays a string. The
        // event fires even when the value has not changed.
        _holder._values[_parameter] = (value as string) ?? string.Empty;
        _holder.ArgumentsChanged?.Invoke(_holder);
      }
    }
  }
}
