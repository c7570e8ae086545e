using System;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
	public enum TableType
	{
		Table,
		System,
		Mod,
		PrimaryObject,
		Dynamic
	}

	/// <summary>
	/// The description of one database table, built by each component's static GetSchemaTable.
	/// </summary>
	[Serializable]
	public class SchemaTable
	{
		public string Name;
		public string Owner;
		public string CommonID;
		public string ProductFamily;
		public string Moniker;
		public bool HasNullRec;
		public TableType TableType;
		/// <summary>Columns by column name, in the order they were added; lookups ignore case.</summary>
		public SchemaColumnCollection Columns = new SchemaColumnCollection();
		public List<string> PrimaryKeyColl = new List<string>();
		public List<string> UniqueConstraintColl = new List<string>();

		/// <summary>Adds a column; a key column also gets its sequence, ZEQ_ and the table name.</summary>
		public SchemaColumn AddColumn(string name, string commonId, string dataType, int length, string defaultValue, string key = null)
		{
			SchemaColumn c = new SchemaColumn { Name = name, CommonID = commonId, DataType = dataType, Length = length, DefaultValue = defaultValue, ParentObject = this, Key = key };
			if (key == "PRIMARY")
			{
				c.RefTable = "ZEQ_" + Name;
				PrimaryKeyColl.Add(name);
			}
			Columns.Add(name, c);
			return c;
		}

		/// <summary>Adds a foreign key column to the key column of a parent table.</summary>
		public SchemaColumn AddForeignKey(string name, string commonId, SchemaTable parent)
		{
			SchemaColumn c = AddColumn(name, commonId, "I", 0, "1");
			c.FKey = parent.ProductFamily + "." + parent.Name;
			c.FKeyAsCommonID = parent.ProductFamily + "." + parent.CommonID;
			c.FKeyColName = parent.PrimaryKeyColl[0];
			return c;
		}

		/// <summary>The column whose CommonID is the given name (ignoring case), or null.</summary>
		public SchemaColumn ColumnByCommonID(string commonId)
		{
			foreach (SchemaColumn c in Columns.Values)
				if (string.Equals(c.CommonID, commonId, StringComparison.OrdinalIgnoreCase)) return c;
			return null;
		}
	}

	[Serializable]
	public class SchemaColumnCollection : Dictionary<string, SchemaColumn>
	{
		private readonly List<SchemaColumn> m_Ordered = new List<SchemaColumn>();

		public SchemaColumnCollection() : base(StringComparer.OrdinalIgnoreCase) { }

		public new void Add(string name, SchemaColumn column)
		{
			base.Add(name, column);
			m_Ordered.Add(column);
		}

		public new IEnumerable<SchemaColumn> Values
		{
			get { return m_Ordered; }
		}
	}

	[Serializable]
	public class SchemaColumn
	{
		public string Name;
		public string CommonID;
		/// <summary>V (varchar), T (timestamp), I (integer), N (text), and others of other modules.</summary>
		public string DataType;
		[NonSerialized] public SchemaTable ParentObject;
		public int Length;
		public int UseSearchOrder;
		public int ShowSearchOrder;
		public string DefaultValue;
		public bool HasCheckConstraint;
		public string Key;
		public string RefTable;
		public string FKey;
		public string FKeyAsCommonID;
		public string FKeyColName;
	}

	/// <summary>
	/// A column of a table (a key or ID column of a component).
	/// </summary>
	[Serializable]
	public class DBRef
	{
		public string Table;
		public string Column;

		public DBRef(string table, string column)
		{
			Table = table;
			Column = column;
		}
	}

	/// <summary>
	/// A component's foreign key column and the parent table and column it points at.
	/// </summary>
	[Serializable]
	public class DBParentLinkage
	{
		public string LocalColumn;
		public string ParentColumn;
		public string ParentTable;

		public DBParentLinkage(string localColumn, string parentColumn, string parentTable)
		{
			LocalColumn = localColumn;
			ParentColumn = parentColumn;
			ParentTable = parentTable;
		}
	}

	/// <summary>
	/// A foreign key relation between two tables.
	/// </summary>
	[Serializable]
	public class CRelation
	{
		public string Name;
		public string FromProdFamAndTable;
		public string FromKey;
		public string ToProdFamAndTable;
		public string ToKey;
		public string CommonID;
	}

	/// <summary>
	/// Foreign key relations by name.
	/// </summary>
	[Serializable]
	public class RelationPool : Dictionary<string, CRelation>
	{
	}
}
