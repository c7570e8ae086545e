using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Members called through the generated KeywordSetupBase.
	/// </summary>
	public interface IKeywordSetupBase : IComponent
	{
		int KeywordKey { get; set; }
	}

	/// <summary>
	/// A keyword (KEYWORD row).
	/// </summary>
	public interface IKeywordSetup : IKeywordSetupBase
	{
		string Name { get; set; }
		KewordType Type { get; set; }
		KeywordDataType DataType { get; set; }
		string Comments { get; set; }
		/// <summary>Key of the detail row that the Type points at.</summary>
		int DetailsKey { get; set; }
		IBOKeywordCollection BOKeywords { get; }
		IAgencyKeywordCollection AgencyKeywords { get; }
		IDerivedKeywordCollection DerivedKeywords { get; }
		/// <summary>The derived keyword rules that take this keyword as a parameter value.</summary>
		IDerivedKeywordRuleCollection UseAsDerivedKeywordParameter { get; }
		Result IsDuplicate(int p_iKeywordKey, string p_sKeywordName, out bool p_bDuplicate);
		Result GetAgencyVariableKeywordValue(ref string p_sValue);
	}

	/// <summary>
	/// Generated base of the keyword collection.
	/// </summary>
	public interface IKeywordSetupCollectionBase : IComponentCollection
	{
	}

	/// <summary>
	/// A collection of keywords.
	/// </summary>
	public interface IKeywordSetupCollection : IKeywordSetupCollectionBase
	{
	}
}
