using System;
using Welririx.Core.Business;

namespace Welririx.Core.AgencyVariables
{
	/// <summary>
	/// The type of an agency variable's value.
	/// </summary>
	public enum VariableType
	{
		Integer = 1,
		Float = 2,
		DateTime = 3,
		String = 4,
	}

	/// <summary>
	/// An agency variable: a named value set by the agency.
	/// </summary>
	public interface IAgencyVariables : IComponent
	{
		int VariableKey { get; set; }
		VariableType Type { get; }
		int ValueAsInt { get; }
		double ValueAsFloat { get; }
		DateTime ValueAsDateTime { get; }
		string ValueAsString { get; }
	}
}
