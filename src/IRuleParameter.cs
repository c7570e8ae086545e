using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Members called through the generated RuleParameterBase.
	/// </summary>
	public interface IRuleParameterBase : IComponent
	{
		int RuleParameterKey { get; set; }
	}

	/// <summary>
	/// One parameter of a keyword rule (RULEPARAMETER).
	/// </summary>
	public interface IRuleParameter : IRuleParameterBase
	{
		IKeywordRule Rule { get; set; }
		string DisplayName { get; set; }
		KeywordDataType DataType { get; set; }
		string Comments { get; set; }
		int Order { get; set; }
		object GetParameterObject(string p_sValue);
	}

	/// <summary>
	/// Filter of the generated RuleParameterCollectionBase.
	/// </summary>
	public interface IRuleParameterCollectionBase : IComponentCollection
	{
		int Rule { get; set; }
	}

	/// <summary>
	/// The parameters of one rule.
	/// </summary>
	public interface IRuleParameterCollection : IRuleParameterCollectionBase
	{
	}
}
