using System;

namespace Welririx.Core.Business
{
	/// <summary>
	/// The values a field holds while its column is null.
	/// </summary>
	public static class NullDefault
	{
		public const int IntDefault = 0;
		public const string StringDefault = "";
		public const double DoubleDefault = 0;
		public const decimal DecimalDefault = 0m;
		public static readonly DateTime DateTimeDefault = DateTime.MinValue;
	}

	/// <summary>
	/// Result codes of the component framework.
	/// </summary>
	public static class ComponentErrorList
	{
		public const long Component_ErrorInvalidValue = 28011;
		public const long Component_ErrorUnknownColumn = 28012;
		public const long Component_ErrorRecordNotFound = 28013;
		public const long Component_ErrorRequiredID = 28014;
		public const long Component_ErrorUnknownMoniker = 28015;
	}
}
