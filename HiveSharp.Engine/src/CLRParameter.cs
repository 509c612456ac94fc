/*
 * Describes one method parameter from reflection and validates string values against it.
 * Construction maps the CLR type to a DataType and fills allowed values for bool and enum types. A
 * Values attribute can then replace the allowed and recommended values and add min, max and a
 * regex, and a declared default is kept as a string. IsValidValue applies these checks in turn;
 * bound checks go through VerifyBoundaries, called by reflection with the parameter's CLR type as
 * its type argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HiveSharp.Runtime;

namespace HiveSharp.Engine
{
	internal class CLRParameter : IParameter
	{
		#region IParameter interface

		public string Name { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public IMethod Owner { get; private set; }
		public DataType Type { get; private set; }
		public Type CLRType { get; private set; }
		public List<string> AllowedValues { get; private set; }
		public List<string> RecommendedValues { get; private set; }
		public string MinValue { get; private set; }
		public string MaxValue { get; private set; }
		public string Regex { get; private set; }
		public bool HasDefaultValue { get; private set; }
		public string DefaultValue { get; private set; }

		public bool IsValidValue(string value)
		{
			if (Helpers.IsEmptyDataType(Type))
				return false;

			// For value types a null or unparsable string is rejected at once.
			if (CLRType.IsValueType)
			{
				if (value == null)
					return false;

				var val = Serialization.FromString(value, Type, CLRType);
				if (val == null)
					return false;
			}

			// A null or empty allowed list sets no limit; otherwise the exact string must appear,
			// so for bool only "True" or "False" pass, not "true".
			if (AllowedValues != null)
				if (AllowedValues.Count > 0)
					if (!AllowedValues.Contains(value))
						return false;

			if (!string.IsNullOrEmpty(Regex))
			{
				if (value == null)
					return false;

				if (!System.Text.RegularExpressions.Regex.IsMatch(value, Regex))
					return false;
			}

			// Any failure while building or running the generic bound check, such as a type that
			// is not IComparable or a value that does not parse, makes the value invalid.
			if (MinValue != null || MaxValue != null)
			{
				try
				{
					var memberInfo = typeof(CLRParameter).GetMethod("VerifyBoundaries").MakeGenericMethod(CLRType);
					if (memberInfo == null)
						return false;

					var retVal = memberInfo.Invoke(this, new object[] { value });
					if (!((bool)retVal))
						return false;
				}
				catch (Exception e)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Parses the value and each bound that is set and compares them through IComparable, so
		/// both bounds are inclusive: with MinValue "1" and MaxValue "10" on an int, "10" passes
		/// and "11" fails.
		/// </summary>
		public bool VerifyBoundaries<T>(string value) where T : IComparable
		{
			T val = (T)Serialization.FromString(value, Type, CLRType);
			
			if (MinValue != null)
			{
				T min = (T)Serialization.FromString(MinValue, Type, CLRType);
				if (val.CompareTo(min) < 0)
					return false;
			}

			if (MaxValue != null)
			{
				T max = (T)Serialization.FromString(MaxValue, Type, CLRType);
				if (val.CompareTo(max) > 0)
					return false;
			}

			return true;
		}

		#endregion

		#region Private members

		private Settings _settings;
		private System.Reflection.ParameterInfo _parameter;

		#endregion

		#region Constructor

		public CLRParameter(IMethod owner, Settings settings, System.Reflection.ParameterInfo parameter)
		{
			Owner = owner;
			_settings = settings;
			if (_settings == null) _settings = new Settings();

			_parameter = parameter;
			if (_parameter == null)
				throw new ApplicationException(string.Format("No CLR type provided for the parameter"));

			InterpretParameter();
		}

		#endregion

		#region Private methods

		private void InterpretParameter()
		{
			Name = _parameter.Name;
			var publishAttribute = Helpers.GetCustomAttribute<PublishAttribute>(_parameter);
			if (publishAttribute != null)
			{
				Title = publishAttribute.Title;
				Description = publishAttribute.Description;
			}

			Type = Helpers.DataTypeFromCLRType(_parameter.ParameterType);
			CLRType = _parameter.ParameterType;
			// Void or unmapped types, such as nullable types or custom classes, stop construction
			// here.
			if (Helpers.IsEmptyDataType(Type))
				throw new ApplicationException(string.Format("Unknown parameter data type {0}", _parameter.ParameterType.ToString()));

			/// If we're not using values then we should set the DataType
			/// and simple constraints (if they are set)

			if (Type == DataType.DT_Bool)
				AllowedValues = new List<string> { bool.TrueString, bool.FalseString };
			else
				if (Type == DataType.DT_Enum)
					if (CLRType != null)
					{
						var values = CLRType.GetEnumValues();
						AllowedValues = new List<string>(values.Length);
						foreach (var value in values)
							AllowedValues.Add(value.ToString());
					}

			// The rest of the properties need Values set

			var valuesAttribute = Helpers.GetCustomAttribute<ValuesAttribute>(_parameter);
			// A Values attribute replaces the bool or enum list set above, with null when its
			// allowed list is null.
			if (valuesAttribute != null)
			{
				AllowedValues = Serialization.ToStrings(valuesAttribute.Allowed, Type);
				RecommendedValues = Serialization.ToStrings(valuesAttribute.Recommended, Type);

				MinValue = Serialization.ToString(valuesAttribute.Min, Type);
				MaxValue = Serialization.ToString(valuesAttribute.Max, Type);

				Regex = valuesAttribute.Regex;
			}

			// Reflection reports DBNull.Value as the default of a parameter declared without one,
			// which separates optional parameters from mandatory ones.
			HasDefaultValue = (_parameter.DefaultValue != System.DBNull.Value);
			if (HasDefaultValue)
				DefaultValue = Serialization.ToString(_parameter.DefaultValue, Type);
		}
		
		#endregion
	}
}
