using System.Collections;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	public interface IReadOnlyComponent
	{
		bool IsLoaded { get; }
	}

	/// <summary>
	/// A business object over one row of its table.
	/// </summary>
	public interface IComponent : IReadOnlyComponent
	{
		IAccessUser UserInfo { get; }
		/// <summary>The full CLR type name, which is also the moniker NewComponent takes.</summary>
		string MonikerName { get; }
		object PrimaryKey { get; }
		bool IsEffective { get; }
		bool IsNullRec { get; }
		Result Add();
		Result Update();
		Result Delete();
		Result Load();
		Result Load(DBOperativeCollection where);
		Result LoadByKey();
		Result LoadByID();
		Result Clear();
		Result CheckInDatabase();
		Result CheckRequiredIDs();
		object GetDataValue(string name);
		Result SetDataValue(string name, object value);
		object GetProperty(string name);
		Result SetProperty(string name, object value);
		/// <summary>Loads the agency object of that moniker whose foreign key points at this component.</summary>
		Result LoadPersonalizedComponent(string moniker, ref IEnhancedComponent component);
		ComponentChildren Children { get; }
	}

	/// <summary>
	/// The rows of a table that match the collection's filter, as components.
	/// </summary>
	public interface IComponentCollection : IComponent, IEnumerable
	{
		int Count { get; }
		IComponent this[int index] { get; }
		Result Add(IComponent component);
		Result Remove(IComponent component);
		Result Load(DBOperativeCollection select, DBOperativeCollection where);
		Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order);
		Result SetOrderBy(params object[] args);
		/// <summary>When set with a PageSize, a load reads one page at a time.</summary>
		bool IsPagingEnabled { get; set; }
		int PageSize { get; set; }
		bool HasMoreRecords { get; }
		Result PageNext();
	}
}

namespace Welririx.Core.Business
{
	/// <summary>
	/// An agency (personalized) object: the agency's own record linked to a business object.
	/// </summary>
	public interface IEnhancedComponent : IComponent
	{
	}
}
