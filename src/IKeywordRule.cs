using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Members called through the generated KeywordRuleBase.
	/// </summary>
	public interface IKeywordRuleBase : IComponent
	{
		int RuleKey { get; set; }
	}

	/// <summary>
	/// A keyword rule (RULES): a method invoked on a business object.
	/// </summary>
	public interface IKeywordRule : IKeywordRuleBase
	{
		string Name { get; set; }
		string ProductFamily { get; set; }
		string BusinessObject { get; set; }
		string Method { get; set; }
		/// <summary>ProductFamily and BusinessObject joined by a dot.</summary>
		string InvokeMoniker { get; }
		IRuleParameterCollection RuleParameters { get; }
	}

	/// <summary>
	/// Generated base of the rule collection.
	/// </summary>
	public interface IKeywordRuleCollectionBase : IComponentCollection
	{
	}

	/// <summary>
	/// A collection of keyword rules.
	/// </summary>
	public interface IKeywordRuleCollection : IKeywordRuleCollectionBase
	{
		Result CheckForDuplicateRule(IKeywordRule p_objRule, out bool p_bIsSameRuleExist);
	}
}
