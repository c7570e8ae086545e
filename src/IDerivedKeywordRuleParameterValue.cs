using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Generated base of the rule parameter value.
	/// </summary>
	public interface IDerivedKeywordRuleParameterValueBase : IComponent
	{
	}

	/// <summary>
	/// The value of one rule parameter in a derived keyword rule (DERIVEDKEYWORDRULEPARAMETERVAL).
	/// </summary>
	public interface IDerivedKeywordRuleParameterValue : IDerivedKeywordRuleParameterValueBase
	{
		IDerivedKeywordRule DerivedKeywordRule { get; set; }
		IKeywordSetup BaseKeyword { get; set; }
		IRuleParameter RuleParameter { get; set; }
		string Value { get; set; }
	}

	/// <summary>
	/// Filters of the generated DerivedKeywordRuleParameterValueCollectionBase.
	/// </summary>
	public interface IDerivedKeywordRuleParameterValueCollectionBase : IComponentCollection
	{
		int BaseKeyword { get; set; }
		int DerivedKeywordRule { get; set; }
		int RuleParameter { get; set; }
	}

	/// <summary>
	/// A collection of rule parameter values.
	/// </summary>
	public interface IDerivedKeywordRuleParameterValueCollection : IDerivedKeywordRuleParameterValueCollectionBase
	{
		Result GetDerivedKeywordsByParameterValue(string strKeywordName);
	}
}
