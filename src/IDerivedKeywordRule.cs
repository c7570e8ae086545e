using System.Collections;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Members called through the generated DerivedKeywordRuleBase.
	/// </summary>
	public interface IDerivedKeywordRuleBase : IComponent
	{
		int DerivedKeywordRuleKey { get; set; }
	}

	/// <summary>
	/// One rule of a derived keyword (DERIVEDKEYWORDRULE).
	/// </summary>
	public interface IDerivedKeywordRule : IDerivedKeywordRuleBase
	{
		IDerivedKeyword DerivedKeyword { get; set; }
		IKeywordRule Rule { get; set; }
		string Usage { get; set; }
		string Signature { get; set; }
		int Order { get; set; }
		string Method { get; }
		string InvokeMoniker { get; }
		int ParameterCount { get; }
		Result CreateDerivedKeywordRule();
		Result ModifyDerivedKeywordRule();
		Result RemoveDerivedKeywordRule();
		Result LoadParametersInOrder();
		Result GetTypeAndValueOfParameters(ref System.Type[] p_arMethodParameterTypes, ref object[] p_arCallParameterValues);
	}

	/// <summary>
	/// Filters of the generated DerivedKeywordRuleCollectionBase.
	/// </summary>
	public interface IDerivedKeywordRuleCollectionBase : IComponentCollection
	{
		int DerivedKeyword { get; set; }
		int Rule { get; set; }
	}

	/// <summary>
	/// The rules of a derived keyword.
	/// </summary>
	public interface IDerivedKeywordRuleCollection : IDerivedKeywordRuleCollectionBase
	{
		Result ManageDerivedKeywordRules(ArrayList p_arrListDeletedRule, ArrayList p_arrListEditedRule);
	}
}
