using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Generated base of the agency keyword.
	/// </summary>
	public interface IAgencyKeywordBase : IComponent
	{
	}

	/// <summary>
	/// An agency-object property keyword (AGENCYKEYWORD).
	/// </summary>
	public interface IAgencyKeyword : IAgencyKeywordBase
	{
		int AgencyKeywordKey { get; set; }
		string ProductFamily { get; set; }
		string AgencyObject { get; set; }
		string Property { get; set; }
	}

	/// <summary>
	/// Filter of the generated AgencyKeywordCollectionBase.
	/// </summary>
	public interface IAgencyKeywordCollectionBase : IComponentCollection
	{
		int Keyword { get; set; }
	}

	/// <summary>
	/// A collection of agency keywords.
	/// </summary>
	public interface IAgencyKeywordCollection : IAgencyKeywordCollectionBase
	{
	}
}
