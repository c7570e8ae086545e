using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
	/// <summary>
	/// The rows of the element's table that match the collection's filter: the columns set on the
	/// collection's own data store (the parent's key, set by GetChild). It loads lazily, on first
	/// use, when a filter is set.
	/// </summary>
	[Serializable]
	public abstract class ComponentCollection : Component, IComponentCollection
	{
		private readonly List<IComponent> m_Items = new List<IComponent>();
		private readonly List<string> m_OrderBy = new List<string>();

		protected ComponentCollection() { }

		protected ComponentCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>The full type name of the element component.</summary>
		protected abstract string ChildMoniker { get; }

		/// <summary>The product family of the collection's table.</summary>
		public string TablesProductFamily
		{
			get { return Schema.ProductFamily; }
		}

		protected override bool CanAutoLoad(string columnName)
		{
			return false;
		}

		#region Items

		public int Count
		{
			get { EnsureLoaded(); return m_Items.Count; }
		}

		public IComponent this[int index]
		{
			get { EnsureLoaded(); return m_Items[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			EnsureLoaded();
			return new List<IComponent>(m_Items).GetEnumerator();
		}

		/// <summary>
		/// Adds a component after the stored rows, which load first when a filter is set. A
		/// component whose parent link is unset joins the parent that the filter names.
		/// </summary>
		public Result Add(IComponent component)
		{
			EnsureLoaded();
			m_Items.Add(component);
			Dictionary<string, object> filter = Filter();
			Result r = Result.Success;
			foreach (DBParentLinkage link in ParentLinkages)
			{
				object key = component.GetDataValue(link.LocalColumn);
				if (filter.ContainsKey(link.LocalColumn) && (IsEmptyValue(key) || Equals(key, 1)))
					r += component.SetDataValue(link.LocalColumn, filter[link.LocalColumn]);
			}
			return r;
		}

		/// <summary>Takes a component out of the list; the stored row stays.</summary>
		public Result Remove(IComponent component)
		{
			EnsureLoaded();
			m_Items.Remove(component);
			return Result.Success;
		}

		public override Result Clear()
		{
			m_Items.Clear();
			IsLoaded = false;
			return Result.Success;
		}

		/// <summary>A changed filter selects other rows: they load on next use.</summary>
		protected override void OnColumnChanged(string columnName)
		{
			m_Items.Clear();
			IsLoaded = false;
		}

		private void EnsureLoaded()
		{
			if (!IsLoaded && m_Items.Count == 0 && Filter().Count > 0) Load();
		}

		#endregion

		#region Loading

		/// <summary>The columns of the collection's data store that are set, with their values.</summary>
		private Dictionary<string, object> Filter()
		{
			Dictionary<string, object> filter = new Dictionary<string, object>();
			IComponentData d = UnderlyingDataStore;
			foreach (string col in d.ColumnNames)
				if (!d.IsNull(col)) filter[col] = d.GetValue(col);
			return filter;
		}

		/// <summary>Loads the rows that match the filter; all rows when no filter is set.</summary>
		public override Result Load()
		{
			List<string> terms = new List<string>();
			List<object> values = new List<object>();
			if (Schema.HasNullRec) terms.Add(KeyColumnName + " <> 1");
			foreach (KeyValuePair<string, object> f in Filter())
			{
				terms.Add(f.Key + " = @p" + values.Count);
				values.Add(f.Value);
			}
			string sql = "SELECT * FROM " + m_sTableName + (terms.Count > 0 ? " WHERE " + string.Join(" AND ", terms) : string.Empty)
				+ " ORDER BY " + (m_OrderBy.Count > 0 ? string.Join(", ", m_OrderBy) + ", " : string.Empty) + KeyColumnName;
			try
			{
				return LoadSql(sql, values);
			}
			catch (Exception ex)
			{
				return new Result(this, 2034, ResultSeverity.Error, LoadLocalString("Component_ErrorLoad", MonikerName, ex.Message), ex);
			}
		}

		#region Paging

		private string m_sLastSql;
		private List<object> m_LastValues;
		private int m_iPage;

		public bool IsPagingEnabled { get; set; }
		public int PageSize { get; set; }
		public bool HasMoreRecords { get; private set; }

		/// <summary>Runs a load from its first page.</summary>
		protected override Result LoadSql(string sql, List<object> values)
		{
			m_sLastSql = sql;
			m_LastValues = values;
			m_iPage = 0;
			return LoadPage();
		}

		/// <summary>Replaces the loaded page with the next one.</summary>
		public Result PageNext()
		{
			if (!HasMoreRecords) return Result.NoDataFound;
			m_iPage++;
			return LoadPage();
		}

		private Result LoadPage()
		{
			bool paged = IsPagingEnabled && PageSize > 0;
			List<object> values = new List<object>(m_LastValues);
			string sql = m_sLastSql;
			if (paged)
			{
				values.Add(PageSize + 1);
				values.Add(PageSize * m_iPage);
				sql += " LIMIT @p" + (values.Count - 2) + " OFFSET @p" + (values.Count - 1);
			}
			DataTable table = Provider.Fill(sql, values);
			HasMoreRecords = paged && table.Rows.Count > PageSize;
			if (HasMoreRecords) table.Rows.RemoveAt(PageSize);
			return TakeRows(table);
		}

		#endregion

		public override Result LoadByKey()
		{
			return Load();
		}

		/// <summary>Replaces the items with one element per row.</summary>
		protected override Result TakeRows(DataTable table)
		{
			m_Items.Clear();
			foreach (DataRow row in table.Rows)
			{
				Component c = ServerApplication.NewComponent(ChildMoniker, UserInfo) as Component;
				if (c == null)
					return new Result(this, ComponentErrorList.Component_ErrorUnknownMoniker, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownMoniker", ChildMoniker));
				c.FillFrom(row);
				m_Items.Add(c);
			}
			IsLoaded = true;
			Result r = Result.Success;
			r.IsNoDataFound = m_Items.Count == 0;
			return r;
		}

		/// <summary>
		/// Orders the collection by properties: pairs of a property's common ID and an
		/// OrderByDirection. A collection with a filter reloads in the new order.
		/// </summary>
		public Result SetOrderBy(params object[] args)
		{
			m_OrderBy.Clear();
			for (int i = 0; i < args.Length; i++)
			{
				SchemaColumn col = Schema.ColumnByCommonID(Converter.CastToString(args[i]));
				if (col == null)
					return new Result(this, ComponentErrorList.Component_ErrorUnknownColumn, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownColumn", Converter.CastToString(args[i]), MonikerName));
				bool descending = i + 1 < args.Length && args[i + 1] is OrderByDirection && (OrderByDirection)args[++i] == OrderByDirection.Descending;
				m_OrderBy.Add(col.Name + (descending ? " DESC" : string.Empty));
			}
			IsLoaded = false;
			return Filter().Count > 0 ? Load() : Result.Success;
		}

		#endregion
	}
}
