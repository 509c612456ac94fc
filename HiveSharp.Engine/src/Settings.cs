/*
 * Engine options: AllowUnpublished, off by default, lets items without a publish attribute be
 * loaded too.
 */
namespace HiveSharp.Engine
{
	public class Settings
	{
		#region Public properties

		public bool AllowUnpublished { get; set; }

		#endregion

		#region Constructor

		public Settings(bool allowUnpublished = false)
		{
			AllowUnpublished = allowUnpublished;
		}

		#endregion
	}
}
