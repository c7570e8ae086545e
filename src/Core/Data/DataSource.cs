using System;
using System.Collections.Generic;
using System.Data;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
	/// <summary>
	/// The entities a query may read, the first being its default root.
	/// </summary>
	[Serializable]
	public class CDBSchema
	{
		public readonly List<SchemaTable> Tables = new List<SchemaTable>();
	}

	/// <summary>
	/// Builds a CDBSchema from entity common IDs; a path such as "BOKeyword.Keyword" adds the
	/// parent entity that the foreign key names too.
	/// </summary>
	public class SchemaLoader
	{
		public SchemaLoader(CDBProvider provider)
		{
		}

		public Result GenerateSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			schema = null;
			return AddToSchemaByCommonID(productFamily, commonId, ref schema);
		}

		public Result AddToSchemaByCommonID(string productFamily, string commonId, ref CDBSchema schema)
		{
			if (schema == null) schema = new CDBSchema();
			string[] segs = commonId.Split('.');
			SchemaTable t = SchemaRegistry.Find(productFamily, segs[0]);
			for (int i = 0; ; i++)
			{
				if (t == null)
					return new Result(this, 2036, ResultSeverity.Error, ServerApplication.Strings.Format("Schema_ErrorUnknownEntity", productFamily, commonId));
				if (!schema.Tables.Contains(t)) schema.Tables.Add(t);
				if (i + 1 >= segs.Length) return Result.Success;
				SchemaColumn c = t.ColumnByCommonID(segs[i + 1]);
				t = c == null || string.IsNullOrEmpty(c.FKey) ? null : SchemaRegistry.FindQualified(c.FKey);
			}
		}
	}

	/// <summary>
	/// Runs selects built from operatives, and raw SQL, on a provider.
	/// </summary>
	public class DataSource
	{
		private CDBSchema m_Schema;
		private CDBProvider m_Provider;

		public Result Init(CDBSchema schema, CDBProvider provider)
		{
			m_Schema = schema;
			m_Provider = provider;
			return Result.Success;
		}

		/// <summary>Runs the SQL as given into a new table of the data set.</summary>
		public Result ExecSQL(string sql, ref DataSet ds)
		{
			try
			{
				return AddTable(m_Provider.Fill(sql, null), ref ds);
			}
			catch (Exception ex)
			{
				return new Result(this, 2037, ResultSeverity.Error, ex.Message, ex);
			}
		}

		public Result Select(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order, ref DataSet ds)
		{
			DataTable table;
			Result r = Query(select, where, order, 0, 0, out table);
			return r.IsSuccess ? r + AddTable(table, ref ds) : r;
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, ref DataSetPager pager)
		{
			return Select_AsSingleTable(select, where, null, ref pager);
		}

		/// <summary>One flat table, joined across the paths; a pager with a page size gets that page.</summary>
		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order, ref DataSetPager pager)
		{
			if (pager == null) pager = new DataSetPager();
			DataTable table;
			Result r = Query(select, where, order, pager.PageSize, pager.PageIndex, out table);
			if (r.IsSuccess) pager.Table = table;
			return r;
		}

		private Result Query(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order, int pageSize, int pageIndex, out DataTable table)
		{
			table = null;
			try
			{
				SchemaTable root = QueryBuilder.RootOf(select, null) ?? QueryBuilder.RootOf(where, null)
					?? (m_Schema != null && m_Schema.Tables.Count > 0 ? m_Schema.Tables[0] : null);
				if (root == null)
					return new Result(this, 2036, ResultSeverity.Error, ServerApplication.Strings.Format("Schema_ErrorUnknownEntity", string.Empty, string.Empty));
				QueryBuilder q = new QueryBuilder(root);
				string sql = q.Statement(select != null && select.IsDistinctSelection, q.SelectList(select), where, order, null);
				if (pageSize > 0)
				{
					q.Values.Add(pageSize);
					q.Values.Add(pageSize * pageIndex);
					sql += " LIMIT @p" + (q.Values.Count - 2) + " OFFSET @p" + (q.Values.Count - 1);
				}
				table = q.Fill(m_Provider, sql);
				table.TableName = root.CommonID;
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(this, 2037, ResultSeverity.Error, ex.Message, ex);
			}
		}

		private static Result AddTable(DataTable table, ref DataSet ds)
		{
			if (ds == null) ds = new DataSet();
			ds.Tables.Add(table);
			Result r = Result.Success;
			r.IsNoDataFound = table.Rows.Count == 0;
			return r;
		}
	}
}

namespace Welririx.Core.Data.Paging
{
	/// <summary>
	/// One page of a single-table select. PageSize 0 takes every row.
	/// </summary>
	[Serializable]
	public class DataSetPager
	{
		public int PageSize { get; set; }
		public int PageIndex { get; set; }
		public DataTable Table { get; set; }
	}
}
