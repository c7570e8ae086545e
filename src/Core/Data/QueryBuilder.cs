/*
 * Builds one parameterized SELECT around a single root table aliased T0. Resolve walks each
 * operative path segment by segment, adding a LEFT JOIN for each foreign-key step and an inner
 * JOIN for each child-collection step. Join gives each distinct path prefix one alias, so paths
 * sharing a prefix reuse its join. Parameter values pile up in Values as @p0, @p1 and so on.
 * Statement therefore runs Where and OrderBy before it assembles FROM, and Fill must be given this
 * same builder's Values.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Welririx.Core.Data
{
	/// <summary>
	/// Turns operatives into one parameterized SELECT over a root table (alias T0), joining the
	/// parent table of a foreign-key property and the child table of a collection property that a
	/// path walks through.
	/// </summary>
	internal class QueryBuilder
	{
		private readonly SchemaTable m_Root;
		/// <summary>
		/// Join clauses in the order they were first needed. Statement appends them after FROM.
		/// </summary>
		private readonly List<string> m_Joins = new List<string>();
		/// <summary>
		/// Keyed by the path after the entity, such as ".Keyword", ignoring case.
		/// </summary>
		private readonly Dictionary<string, string> m_Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public readonly List<object> Values = new List<object>();

		public QueryBuilder(SchemaTable root)
		{
			m_Root = root;
		}

		/// <summary>The root table: that of the first operative naming a known entity, else the default.</summary>
		public static SchemaTable RootOf(DBOperativeCollection ops, SchemaTable fallback)
		{
			if (ops != null)
				foreach (DBOperative op in ops)
				{
					// An operative whose first segment names no known entity is skipped.
					SchemaTable t = SchemaRegistry.Find(op.ProductFamily, op.Path.Split('.')[0]);
					if (t != null) return t;
				}
			return fallback;
		}

		/// <summary>
		/// Resolves a path to a column (null for a whole entity) and the alias of its table.
		/// </summary>
		private SchemaColumn Resolve(DBOperative op, out string alias, out SchemaTable table)
		{
			string[] segs = op.Path.Split('.');
			table = SchemaRegistry.Find(op.ProductFamily, segs[0]);
			// Compares table names, so a path may start with either the table name or the entity
			// common ID.
			if (table == null || !string.Equals(table.Name, m_Root.Name, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("'" + op.Path + "' is not a path of " + m_Root.CommonID);
			alias = "T0";
			string prefix = string.Empty;
			for (int i = 1; i < segs.Length; i++)
			{
				SchemaColumn col = table.ColumnByCommonID(segs[i]);
				if (col == null) table.Columns.TryGetValue(segs[i], out col);
				// Only the final segment may return a column. Earlier segments must lead to
				// another table.
				if (col != null && i == segs.Length - 1) return col;
				prefix += "." + segs[i];
				string joined;
				if (col != null && !string.IsNullOrEmpty(col.FKey))
				{
					SchemaTable parent = SchemaRegistry.FindQualified(col.FKey);
					// For "BOKeyword.Keyword.Name", "Keyword" is a foreign key, so this adds "LEFT
					// JOIN parent T1 ON T1.key = T0.fkcolumn", and "Name" then resolves on T1.
					joined = Join(prefix, "LEFT JOIN " + parent.Name + " {0} ON {0}." + col.FKeyColName + " = " + alias + "." + col.Name);
					table = parent;
				}
				else
				{
					// A segment that is not a foreign key is taken as a child collection. The
					// inner JOIN drops parents without children and repeats a parent once per
					// child.
					CRelation rel = SchemaRegistry.ChildRelation(table, segs[i]);
					if (rel == null) throw new ArgumentException("'" + segs[i] + "' is not a property of " + table.CommonID);
					SchemaTable child = SchemaRegistry.FindQualified(rel.FromProdFamAndTable);
					joined = Join(prefix, "JOIN " + child.Name + " {0} ON {0}." + rel.FromKey + " = " + alias + "." + rel.ToKey);
					table = child;
				}
				alias = joined;
			}
			// Reached when the path is just the entity or ends at a collection. The caller gets
			// the table through the out parameter.
			return null;
		}

		private string Join(string prefix, string format)
		{
			string alias;
			if (!m_Aliases.TryGetValue(prefix, out alias))
			{
				// Aliases run T1, T2, … in the order of their first join.
				alias = "T" + (m_Aliases.Count + 1);
				m_Aliases[prefix] = alias;
				m_Joins.Add(string.Format(format, alias));
			}
			return alias;
		}

		private string Parameter(object value, SchemaColumn col)
		{
			value = CDBProvider.ToDbValue(value);
			// "42" for an "I" column becomes 42, and malformed text throws. Non-text values for
			// "V" or "N" columns become invariant strings.
			if (value is string && col.DataType == "I") value = Converter.CastToInt(value);
			else if (!(value is string) && !(value is DBNull) && (col.DataType == "V" || col.DataType == "N")) value = Converter.CastToString(value);
			Values.Add(value);
			return "@p" + (Values.Count - 1);
		}

		/// <summary>The select list: each column named by its path after the entity.</summary>
		public string SelectList(DBOperativeCollection select)
		{
			List<string> items = new List<string>();
			if (select != null)
				foreach (DBOperative op in select)
				{
					string alias;
					SchemaTable t;
					SchemaColumn col = Resolve(op, out alias, out t);
					if (col != null)
					{
						// Names the column by its path without the entity, e.g. "Keyword.Name".
						items.Add(alias + "." + col.Name + " AS \"" + op.Path.Substring(op.Path.IndexOf('.') + 1) + "\"");
						continue;
					}
					foreach (SchemaColumn c in t.Columns.Values)
						items.Add(alias + "." + c.Name + " AS \"" + c.CommonID + "\"");
				}
			if (items.Count == 0)
				foreach (SchemaColumn c in m_Root.Columns.Values)
					items.Add("T0." + c.Name + " AS \"" + c.CommonID + "\"");
			return string.Join(", ", items);
		}

		public string Where(DBOperativeCollection where)
		{
			List<string> terms = new List<string>();
			// The null record (key 1) is a placeholder, not data.
			if (m_Root.HasNullRec) terms.Add("T0." + m_Root.PrimaryKeyColl[0] + " <> 1");
			if (where != null)
				foreach (DBOperative op in where)
				{
					if (!op.HasCondition) continue;
					string alias;
					// Paths here must end at a column, since col.Name is read.
					SchemaColumn col = Resolve(op, out alias, out _);
					string c = alias + "." + col.Name;
					switch (op.Operator)
					{
						case ComparisonOperator.Equal: terms.Add(c + " = " + Parameter(op.Value, col)); break;
						case ComparisonOperator.NotEqual: terms.Add(c + " <> " + Parameter(op.Value, col)); break;
						case ComparisonOperator.Like: terms.Add(c + " ILIKE " + Parameter(op.Value, col)); break;
						// "ab" becomes "ab%". Like passes its value as given.
						case ComparisonOperator.Beginswith: terms.Add(c + " ILIKE " + Parameter(Converter.CastToString(op.Value) + "%", col)); break;
						case ComparisonOperator.Contains: terms.Add(c + " ILIKE " + Parameter("%" + Converter.CastToString(op.Value) + "%", col)); break;
						// IsNull and IsNotNull ignore Value and bind no parameter.
						case ComparisonOperator.IsNull: terms.Add(c + " IS NULL"); break;
						case ComparisonOperator.IsNotNull: terms.Add(c + " IS NOT NULL"); break;
					}
				}
			return terms.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", terms);
		}

		public string OrderBy(DBOperativeCollection order, string fallback)
		{
			List<string> terms = new List<string>();
			if (order != null)
				foreach (DBOperative op in order)
				{
					string alias;
					SchemaColumn col = Resolve(op, out alias, out _);
					// Direction defaults to Ascending, so only Descending adds DESC.
					terms.Add(alias + "." + col.Name + (op.Direction == OrderByDirection.Descending ? " DESC" : string.Empty));
				}
			// The fallback is raw SQL text, used only when no order operatives are given.
			if (terms.Count == 0 && fallback != null) terms.Add(fallback);
			return terms.Count == 0 ? string.Empty : " ORDER BY " + string.Join(", ", terms);
		}

		/// <summary>Builds the whole statement; the where and order parts are built first, since they add the joins that the FROM clause lists.</summary>
		public string Statement(bool distinct, string selectList, DBOperativeCollection where, DBOperativeCollection order, string fallbackOrder)
		{
			string w = Where(where);
			string o = OrderBy(order, fallbackOrder);
			return "SELECT " + (distinct ? "DISTINCT " : string.Empty) + selectList + " FROM " + m_Root.Name + " T0 " + string.Join(" ", m_Joins) + w + o;
		}

		public DataTable Fill(CDBProvider provider, string sql)
		{
			return provider.Fill(sql, Values);
		}
	}
}
