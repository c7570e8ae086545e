namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// The kind of a keyword (KEYWORD.TYPE). The code names each kind in several ways; those
	/// names are aliases of one value.
	/// </summary>
	public enum KewordType
	{
		NONE = 0,

		/// <summary>A business-object property (BOKEYWORD).</summary>
		BusinessObject = 1,
		SharedType = BusinessObject,
		DataOutput = BusinessObject,
		BUSINESSOBJECTPROPERTY = BusinessObject,

		/// <summary>An agency-object property (AGENCYKEYWORD).</summary>
		AgencyObject = 2,
		AgencyType = AgencyObject,
		AGENCY = AgencyObject,
		APPLICATIONVARIABLE = AgencyObject,

		/// <summary>An agency variable.</summary>
		AgencyVariable = 3,
		ENVIRONMENTVARIABLE = AgencyVariable,

		/// <summary>A derived keyword (DERIVEDKEYWORD), computed by rules.</summary>
		DerivedType = 4,
		Dynamic = DerivedType,
		DERIVED = DerivedType,
	}

	/// <summary>
	/// The data type of a keyword, rule or rule parameter (DATATYPE). Zero is the null value;
	/// names that mean one type are aliases of one value.
	/// </summary>
	public enum KeywordDataType
	{
		None = 0,
		NONE = None,
		NULL = None,
		UNKNOWN = None,
		Default = None,

		String = 1,
		STRING = String,

		/// <summary>Passed as int.</summary>
		Integer = 2,
		Long = Integer,

		/// <summary>Passed as float.</summary>
		Decimal = 3,
		Float = Decimal,

		/// <summary>Passed as decimal.</summary>
		Currency = 4,
		Money = Currency,

		Double = 5,
		DateTime = 6,
		Boolean = 7,
		Char = 8,

		/// <summary>Passed as the name string.</summary>
		Enum = 9,
		AnsiString = Enum,

		Any = 10,
		Account = 11,
		BillingPeriod = 12,
		BUSINESSOBJECT = 13,
		BUSINESSOBJECTCOLLECTION = 14,
	}
}
