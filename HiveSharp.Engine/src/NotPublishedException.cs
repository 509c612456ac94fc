/*
 * Signals at which level, the assembly, its classes or a class's methods, nothing published was
 * found, so callers can skip or rethrow by ErrorKind.
 */
using System;

namespace HiveSharp.Engine
{
	public class NotPublishedException : ApplicationException
	{
		#region Public definitions

		public enum Kind
		{
			AssemblyNotPublished,
			NoPublishedClasses,
			NoPublishedMethods
		}

		#endregion

		#region Public properties

		public Kind ErrorKind { get; private set; }

		#endregion

		#region Constructor

		public NotPublishedException(Kind errorKind)
		{
			ErrorKind = errorKind;
		}

		#endregion
	}
}
