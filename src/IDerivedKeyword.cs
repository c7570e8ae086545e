using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Members called through the generated DerivedKeywordBase.
	/// </summary>
	public interface IDerivedKeywordBase : IComponent
	{
		int DerivedKeywordKey { get; set; }
	}

	/// <summary>
	/// A derived keyword (DERIVEDKEYWORD): a chain of rules.
	/// </summary>
	public interface IDerivedKeyword : IDerivedKeywordBase
	{
		IDerivedKeywordRuleCollection DerivedKeywordRules { get; }
		Result LoadRulesInExecutionOrder();
	}

	/// <summary>
	/// Filter of the generated DerivedKeywordCollectionBase.
	/// </summary>
	public interface IDerivedKeywordCollectionBase : IComponentCollection
	{
		int Keyword { get; set; }
	}

	/// <summary>
	/// A collection of derived keywords.
	/// </summary>
	public interface IDerivedKeywordCollection : IDerivedKeywordCollectionBase
	{
	}
}
