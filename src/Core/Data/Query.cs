using System;
using System.Collections.Generic;
using System.Reflection;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
	public enum ComparisonOperator
	{
		Equal,
		Equals = Equal,
		EqualTo = Equal,
		NotEqual,
		NotEqualTo = NotEqual,
		Like,
		Beginswith,
		Contains,
		IsNull,
		IsNotNull
	}

	/// <summary>
	/// One term of a select list, a condition or an ordering: a common-ID path such as
	/// "KeywordRule.Name", "BOKeyword.Keyword.Name" or "KeywordRule.RuleParameters.Order" within a
	/// product family, or a whole entity.
	/// </summary>
	[Serializable]
	public abstract class DBOperative
	{
		public string ProductFamily;
		public string Path;
		public ComparisonOperator Operator;
		public object Value;
		public bool HasCondition;
		public OrderByDirection Direction;

		protected DBOperative(string productFamily, string path)
		{
			ProductFamily = productFamily;
			Path = path;
		}
	}

	[Serializable]
	public class DBOperativeCollection : List<DBOperative>
	{
		/// <summary>Selects each distinct row once.</summary>
		public bool IsDistinctSelection { get; set; }
	}

	/// <summary>
	/// Selects every column of a table, named by its table name or its entity common ID.
	/// </summary>
	[Serializable]
	public class IDOperative : DBOperative
	{
		public IDOperative(string productFamily, string tableOrEntity) : base(productFamily, tableOrEntity) { }
	}

	/// <summary>
	/// A common-ID path: selected, compared with a value, or ordered by.
	/// </summary>
	[Serializable]
	public class IDOperativeByCommonID : DBOperative
	{
		public IDOperativeByCommonID(string productFamily, string commonId) : base(productFamily, commonId) { }

		public IDOperativeByCommonID(string productFamily, string commonId, ComparisonOperator op, object value) : base(productFamily, commonId)
		{
			Operator = op;
			Value = value;
			HasCondition = true;
		}

		public IDOperativeByCommonID(string productFamily, string commonId, OrderByDirection direction) : base(productFamily, commonId)
		{
			Direction = direction;
		}
	}

	/// <summary>
	/// A common-ID path compared for equality with a value.
	/// </summary>
	[Serializable]
	public class IDOperativeByValue : IDOperativeByCommonID
	{
		public IDOperativeByValue(string productFamily, string commonId, object value) : base(productFamily, commonId, ComparisonOperator.Equal, value) { }
	}

	/// <summary>
	/// Every component's table and foreign-key relations, taken from the static GetSchemaTable and
	/// GetFKRelationships of the component classes in the loaded assemblies.
	/// </summary>
	public static class SchemaRegistry
	{
		private static readonly object s_Sync = new object();
		private static Dictionary<string, SchemaTable> s_Tables;
		private static List<CRelation> s_Relations;

		private static void Build()
		{
			lock (s_Sync)
			{
				if (s_Tables != null) return;
				Dictionary<string, SchemaTable> tables = new Dictionary<string, SchemaTable>(StringComparer.OrdinalIgnoreCase);
				RelationPool pool = new RelationPool();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (a.IsDynamic) continue;
					Type[] types;
					try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
					{
						if (t == null || !typeof(IComponent).IsAssignableFrom(t) || t.ContainsGenericParameters) continue;
						MethodInfo schemaMethod = t.GetMethod("GetSchemaTable", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
						if (schemaMethod != null)
						{
							object[] args = new object[1];
							schemaMethod.Invoke(null, args);
							SchemaTable st = (SchemaTable)args[0];
							if (st != null && !tables.ContainsKey(st.ProductFamily + "." + st.Name))
							{
								tables[st.ProductFamily + "." + st.Name] = st;
								tables[st.ProductFamily + "." + st.CommonID] = st;
							}
						}
						MethodInfo relationsMethod = t.GetMethod("GetFKRelationships", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
						if (relationsMethod != null) relationsMethod.Invoke(null, new object[] { pool });
					}
				}
				s_Relations = new List<CRelation>(pool.Values);
				s_Tables = tables;
			}
		}

		/// <summary>The table of a product family by its name or its entity common ID, or null.</summary>
		public static SchemaTable Find(string productFamily, string tableOrEntity)
		{
			Build();
			SchemaTable t;
			return s_Tables.TryGetValue(productFamily + "." + tableOrEntity, out t) ? t : null;
		}

		/// <summary>The table that a "Family.TABLE" foreign-key reference names.</summary>
		public static SchemaTable FindQualified(string familyAndTable)
		{
			int dot = familyAndTable.LastIndexOf('.');
			return Find(familyAndTable.Substring(0, dot), familyAndTable.Substring(dot + 1));
		}

		/// <summary>The relation whose parent is the table and whose common ID names the child collection.</summary>
		public static CRelation ChildRelation(SchemaTable parent, string collectionCommonId)
		{
			Build();
			string to = parent.ProductFamily + "." + parent.Name;
			return s_Relations.Find(r => string.Equals(r.ToProdFamAndTable, to, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(r.CommonID, collectionCommonId, StringComparison.OrdinalIgnoreCase));
		}
	}
}
