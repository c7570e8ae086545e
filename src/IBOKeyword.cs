using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Generated base of the business-object keyword.
	/// </summary>
	public interface IBOKeywordBase : IComponent
	{
	}

	/// <summary>
	/// A business-object property keyword (BOKEYWORD).
	/// </summary>
	public interface IBOKeyword : IBOKeywordBase
	{
		int BOKeywordKey { get; set; }
		string ProductFamily { get; set; }
		string BusinessObject { get; set; }
		string Property { get; set; }
	}

	/// <summary>
	/// Filter of the generated BOKeywordCollectionBase.
	/// </summary>
	public interface IBOKeywordCollectionBase : IComponentCollection
	{
		int Keyword { get; set; }
	}

	/// <summary>
	/// A collection of business-object keywords.
	/// </summary>
	public interface IBOKeywordCollection : IBOKeywordCollectionBase
	{
	}
}
