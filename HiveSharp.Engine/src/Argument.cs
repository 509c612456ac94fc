/*
 * Pairs a parameter with a raw string value; the pair counts as valid only when a parameter is set
 * and that parameter accepts the value.
 */
namespace HiveSharp.Engine
{
	public class Argument : IArgument
	{
		#region IArgument interface

		public IParameter Parameter { get; set; }
		public string Value { get; set; }
		
		public bool IsValid
		{
			get
			{
				return ((Parameter != null) && Parameter.IsValidValue(Value));
			}
		}

		#endregion

		#region Constructor

		public Argument() { }

		public Argument(IParameter parameter, string value)
		{
			Parameter = parameter;
			Value = value;
		}

		#endregion
	}
}
