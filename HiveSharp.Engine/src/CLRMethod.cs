/*
 * Wraps a public static CLR method. The constructor reads its name, publish attribute, tags,
 * return type and one parameter wrapper per declared parameter. The execute calls turn string
 * arguments into typed values and invoke the method with no target. Arguments are matched to
 * parameters by reference to the parameter object, so they must be built from this method's own
 * Parameters list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal class CLRMethod : IMethod
	{
		#region IMethod interface

		public string Name { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public List<string> Tags { get; private set; }
		public bool IsPublished { get; private set; }
		public IClass Owner { get; private set; }
		public List<IParameter> Parameters { get; private set; }
		public DataType ReturnType { get; private set; }
		public System.Type CLRReturnType { get; private set; }

		/// <summary>
		/// Returns the method's own result when it returns bool; for any other return type,
		/// including void, a call that does not throw counts as success.
		/// </summary>
		public bool Execute(IEnumerable<IArgument> arguments)
		{
			var returnValue = ExecuteWithReturn(arguments);
			if (ReturnType == DataType.DT_Bool)
				return (((bool)returnValue) == true);
			return true;
		}

		public object ExecuteWithReturn(IEnumerable<IArgument> arguments)
		{
			List<object> list = null;

			if (Parameters != null)
				if (Parameters.Count > 0)
				{
					list = new List<object>();

					// Each parameter, in declared order, takes the first argument that refers to
					// it, else its default. The value is parsed, turned back into a string and
					// checked against the parameter's constraints, so a missing mandatory argument
					// or a rejected value throws before the method runs.
					foreach (var parameter in Parameters)
					{
						var argument = (arguments == null ? null : arguments.FirstOrDefault(arg => arg.Parameter == parameter));
						if (argument == null)
							if (!parameter.HasDefaultValue)
								throw new ApplicationException(string.Format("No argument supplied for mandatory parameter {0}", parameter.Name));
						var value = Serialization.FromString(argument == null ? parameter.DefaultValue : argument.Value, parameter.Type, parameter.CLRType);
						if (!parameter.IsValidValue(Serialization.ToString(value, parameter.Type)))
							throw new ApplicationException(string.Format("Invalid value supplied for parameter {0}", parameter.Name));
						list.Add(value);
					}
				}
			
			// With no parameters the argument array is null, which reflection accepts for a
			// parameterless method; the null target suits a static method.
			return this._method.Invoke(null, list == null ? null : list.ToArray());
		}

		#endregion

		#region Private members

		private Settings _settings;
		private System.Reflection.MethodInfo _method;

		#endregion

		#region Constructor

		public CLRMethod(IClass owner, Settings settings, System.Reflection.MethodInfo method, PublishAttribute publishAttribute)
		{
			Owner = owner;
			_settings = settings;
			if (_settings == null) _settings = new Settings();

			_method = method;
			if (_method == null)
				throw new ApplicationException(string.Format("No CLR method provided for the method"));

			if (publishAttribute == null)
				publishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(method);

			if (publishAttribute == null)
				if (!_settings.AllowUnpublished)
					throw new ApplicationException(string.Format("No publish attribute provided for the method"));
						
			InterpretMethod(publishAttribute);
		}

		#endregion

		#region Private methods

		private void InterpretMethod(PublishAttribute publishAttribute)
		{
			IsPublished = (publishAttribute != null);

			Name = _method.Name;
			Title = (publishAttribute == null ? null : publishAttribute.Title);
			Description = (publishAttribute == null ? null : publishAttribute.Description);
			Tags = Helpers.GetTags(_method);

			ReturnType = Helpers.DataTypeFromCLRType(_method.ReturnType);
			CLRReturnType = _method.ReturnType;

			var parameters = _method.GetParameters();
			foreach (var parameter in parameters)
			{
				var p = new CLRParameter(this, _settings, parameter);
				if (Parameters == null)
					Parameters = new List<IParameter>();
				Parameters.Add(p);
			}
		}

		#endregion
	}
}
