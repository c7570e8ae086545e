using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Security;

namespace Welririx.Core.Business
{
	/// <summary>
	/// Holds the GetChild forms that hand the child out through an out parameter; Component holds
	/// the ref forms (C# allows no two overloads that differ only by ref and out).
	/// </summary>
	[Serializable]
	public abstract class ReadOnlyComponent : IXmlSerializable
	{
		protected ReadOnlyComponent() { }

		protected ReadOnlyComponent(SerializationInfo info, StreamingContext context) { }

		protected Result GetChild(string moniker, string childName, out IComponent child)
		{
			child = null;
			return GetChildCore(moniker, childName, ref child, false);
		}

		protected Result GetChild(string moniker, string childName, out IComponent child, bool isParentReference)
		{
			child = null;
			return GetChildCore(moniker, childName, ref child, isParentReference);
		}

		internal abstract Result GetChildCore(string moniker, string childName, ref IComponent child, bool isParentReference);

		internal abstract IComponentData DataStore { get; }

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>Writes one element per column that is not null.</summary>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			IComponentData d = DataStore;
			foreach (string col in d.ColumnNames)
				if (!d.IsNull(col)) writer.WriteElementString(col, Converter.CastToString(d.GetValue(col)));
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			IComponentData d = DataStore;
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (empty) return;
			while (reader.NodeType == XmlNodeType.Element)
			{
				string col = reader.LocalName;
				d.SetValue(col, reader.ReadElementContentAsString());
				d.SetNotNull(col);
			}
			reader.ReadEndElement();
		}
	}

	/// <summary>
	/// A business object over one row of its table, with null and dirty flags per column, child
	/// components, and Add, Update and Delete through parameterized SQL in the user's transaction.
	/// </summary>
	[Serializable]
	public abstract class Component : ReadOnlyComponent, IComponent
	{
		protected string m_sTableName;
		private readonly List<DBRef> m_KeyColumns = new List<DBRef>();
		private readonly List<DBRef> m_IDColumns = new List<DBRef>();
		private readonly List<DBParentLinkage> m_ParentLinkages = new List<DBParentLinkage>();
		private readonly Dictionary<string, IComponent> m_Children = new Dictionary<string, IComponent>();
		private readonly Dictionary<string, object> m_ChildKeys = new Dictionary<string, object>();
		[NonSerialized] private IAccessUser m_User;
		private bool m_bLoading;
		private object m_oLoadedKey;

		protected Component() { }

		protected Component(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#region State

		public List<DBRef> KeyColumns { get { return m_KeyColumns; } }
		public List<DBRef> IDColumns { get { return m_IDColumns; } }
		public List<DBParentLinkage> ParentLinkages { get { return m_ParentLinkages; } }

		/// <summary>False once the key or an ID column changed since the row was loaded or stored.</summary>
		public bool IsValid { get; protected set; }
		/// <summary>True while the fields hold a stored row; a key change resets it.</summary>
		public bool IsLoaded { get; protected set; }

		/// <summary>The component's user; the process's current user unless NewComponent gave one.</summary>
		public IAccessUser UserInfo
		{
			get { return m_User ?? UserSecurityService.CurrentUser; }
			set { m_User = value; }
		}

		protected CDBProvider Provider
		{
			get { return UserInfo.GetProvider(); }
		}

		public string MonikerName
		{
			get { return GetType().FullName; }
		}

		protected string KeyColumnName
		{
			get { return m_KeyColumns.Count > 0 ? m_KeyColumns[0].Column : null; }
		}

		public object PrimaryKey
		{
			get { return KeyColumnName == null ? null : UnderlyingDataStore.GetValue(KeyColumnName); }
		}

		public virtual bool IsEffective
		{
			get { return true; }
		}

		/// <summary>True for the table's placeholder row, key 1.</summary>
		public bool IsNullRec
		{
			get { return Equals(PrimaryKey, 1); }
		}

		public abstract string SystemLicense { get; }
		public abstract IComponentData UnderlyingDataStore { get; }
		internal override IComponentData DataStore { get { return UnderlyingDataStore; } }

		public static bool IsEmptyValue(object value)
		{
			if (value == null || value is DBNull) return true;
			if (value is string) return (string)value == NullDefault.StringDefault;
			if (value is int) return (int)value == NullDefault.IntDefault;
			if (value is long) return (long)value == NullDefault.IntDefault;
			if (value is DateTime) return (DateTime)value == NullDefault.DateTimeDefault;
			if (value is double) return (double)value == NullDefault.DoubleDefault;
			if (value is decimal) return (decimal)value == NullDefault.DecimalDefault;
			return false;
		}

		public bool IsNull(string columnName)
		{
			return UnderlyingDataStore.IsNull(columnName);
		}

		public bool IsDirty(string columnName)
		{
			return UnderlyingDataStore.IsDirty(columnName);
		}

		#endregion

		#region Generated-code hooks

		public virtual void SetDefaultValues() { }

		protected abstract Result GetTheSchemaTable(out SchemaTable oTable);

		public SchemaTable Schema
		{
			get { SchemaTable t; GetTheSchemaTable(out t); return t; }
		}

		protected virtual Result CheckAllRequired()
		{
			return Result.Success;
		}

		protected virtual Result CheckChildrenInDatabase()
		{
			return Result.Success;
		}

		/// <summary>Appends columns of component superclasses that map to other tables; none here.</summary>
		public Result AppendParentClassColumnsToSchema(ref SchemaTable oTable)
		{
			return Result.Success;
		}

		public virtual object GetDataValue(string name)
		{
			return null;
		}

		public virtual Result SetDataValue(string name, object value)
		{
			return new Result(this, ComponentErrorList.Component_ErrorUnknownColumn, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownColumn", name, MonikerName));
		}

		/// <summary>
		/// True when a column is read or written before the row of a newly set key was looked up.
		/// </summary>
		protected virtual bool CanAutoLoad(string columnName)
		{
			return !m_bLoading && !IsLoaded && !IsEmptyValue(PrimaryKey) && !Equals(m_oLoadedKey, PrimaryKey);
		}

		protected void InternalOnPropertyChanged(string columnName, object newValue)
		{
			if (m_bLoading) return;
			UnderlyingDataStore.SetDirty(columnName);
			OnColumnChanged(columnName);
		}

		/// <summary>Called after a column's value was changed by a setter.</summary>
		protected virtual void OnColumnChanged(string columnName) { }

		/// <summary>Reads a column, loading the row of a newly set key first.</summary>
		protected T GetColumn<T>(string column)
		{
			if (CanAutoLoad(column)) LoadByKey();
			return (T)UnderlyingDataStore.GetValue(column);
		}

		/// <summary>Writes a column with its dirty and null flags; a key column resets the loaded row.</summary>
		protected void SetColumn(string column, object value)
		{
			bool isKey = column == KeyColumnName;
			if (!isKey && CanAutoLoad(column)) LoadByKey();
			IComponentData d = UnderlyingDataStore;
			if (Equals(d.GetValue(column), value)) return;
			d.SetValue(column, value);
			if (IsEmptyValue(value)) d.SetNull(column); else d.SetNotNull(column);
			if (isKey)
			{
				IsValid = false;
				IsLoaded = false;
			}
			InternalOnPropertyChanged(column, value);
		}

		protected void NotifyParent() { }

		public string LoadLocalString(string key, params string[] args)
		{
			return ServerApplication.Strings.Format(key, args);
		}

		public object GetProperty(string name)
		{
			PropertyInfo p = FindProperty(name);
			return p == null ? null : p.GetValue(this);
		}

		/// <summary>Sets a property by name; an enum property takes any enum or integer value.</summary>
		public Result SetProperty(string name, object value)
		{
			PropertyInfo p = FindProperty(name);
			if (p == null || !p.CanWrite)
				return new Result(this, ComponentErrorList.Component_ErrorUnknownColumn, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownColumn", name, MonikerName));
			if (value != null && p.PropertyType.IsEnum && !p.PropertyType.IsInstanceOfType(value))
				value = Enum.ToObject(p.PropertyType, Convert.ToInt32(value));
			p.SetValue(this, value);
			return Result.Success;
		}

		private PropertyInfo FindProperty(string name)
		{
			foreach (PropertyInfo p in GetType().GetProperties())
				if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0) return p;
			return null;
		}

		#endregion

		#region Children

		protected Result GetChild(string moniker, string childName, ref IComponent child)
		{
			return GetChildCore(moniker, childName, ref child, false);
		}

		protected Result GetChild(string moniker, string childName, ref IComponent child, bool isParentReference)
		{
			return GetChildCore(moniker, childName, ref child, isParentReference);
		}

		/// <summary>
		/// Hands out the cached child of that name. A parent reference is made anew when this
		/// component's foreign key no longer matches it. A new child gives code 30 (ComponentEmpty).
		/// </summary>
		internal override Result GetChildCore(string moniker, string childName, ref IComponent child, bool isParentReference)
		{
			object fk = isParentReference ? ForeignKeyOf(childName) : null;
			IComponent cached;
			if (m_Children.TryGetValue(childName, out cached)
				&& (!isParentReference || Equals(m_ChildKeys[childName], fk) || Equals(cached.PrimaryKey, fk)))
			{
				m_ChildKeys[childName] = fk;
				child = cached;
				return Result.Success;
			}
			child = ServerApplication.NewComponent(moniker, UserInfo);
			if (child == null)
				return new Result(this, ComponentErrorList.Component_ErrorUnknownMoniker, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownMoniker", moniker));
			m_Children[childName] = child;
			m_ChildKeys[childName] = fk;
			return new Result(this, ResultCode.ComponentEmpty, ResultSeverity.SEVERITY_INFORMATION, string.Empty);
		}

		/// <summary>
		/// The parent component that a foreign key column refers to (the null record while unset),
		/// as the generated reference properties hand it out.
		/// </summary>
		protected IComponent GetReference(string moniker, string childName, string fkColumn)
		{
			IComponentData d = UnderlyingDataStore;
			if (CanAutoLoad(fkColumn)) LoadByKey();
			if (Equals(d.GetValue(fkColumn), NullDefault.IntDefault))
			{
				d.SetValue(fkColumn, 1);
				d.SetNotNull(fkColumn);
			}
			IComponent child = null;
			Result r = GetChild(moniker, childName, ref child, true);
			Component c = child as Component;
			if (c == null) return child;
			if (r[0].Code == ResultCode.ComponentEmpty)
				c.SetColumn(c.KeyColumnName, d.GetValue(fkColumn));
			else
				SetColumn(fkColumn, c.PrimaryKey);
			return child;
		}

		/// <summary>Points a foreign key at a parent component; null points it at the null record.</summary>
		protected void SetReference(string moniker, string childName, string fkColumn, IComponent value)
		{
			if (value == null || IsEmptyValue(value.PrimaryKey))
			{
				RemoveChild(moniker, childName);
				SetColumn(fkColumn, 1);
			}
			else
			{
				SetChild(moniker, childName, value);
				SetColumn(fkColumn, value.PrimaryKey);
			}
		}

		/// <summary>The child collection of the rows whose foreign key column holds this component's key.</summary>
		protected IComponentCollection GetCollection(string moniker, string childName, string fkColumn)
		{
			IComponent child = null;
			Result r = GetChild(moniker, childName, ref child);
			Component c = child as Component;
			if (c != null && r[0].Code == ResultCode.ComponentEmpty) c.SetColumn(fkColumn, PrimaryKey);
			return child as IComponentCollection;
		}

		private object ForeignKeyOf(string childName)
		{
			SchemaColumn col = Schema.ColumnByCommonID(childName);
			return col == null ? null : UnderlyingDataStore.GetValue(col.Name);
		}

		/// <summary>Registers or replaces a child; the caller then copies its key into the foreign key.</summary>
		protected Result SetChild(string moniker, string childName, IComponent child)
		{
			m_Children[childName] = child;
			m_ChildKeys[childName] = child.PrimaryKey;
			return Result.Success;
		}

		protected Result RemoveChild(string moniker, string childName)
		{
			m_Children.Remove(childName);
			m_ChildKeys.Remove(childName);
			return Result.Success;
		}

		public ComponentChildren Children
		{
			get { return new ComponentChildren(m_Children, m_ChildKeys); }
		}

		/// <summary>
		/// Creates the agency object of that moniker and loads the record (or, for a collection,
		/// the records) whose foreign key refers to this component's key.
		/// </summary>
		public Result LoadPersonalizedComponent(string moniker, ref IEnhancedComponent component)
		{
			component = ServerApplication.NewComponent(moniker, UserInfo) as IEnhancedComponent;
			Component c = component as Component;
			if (c == null)
				return new Result(this, ComponentErrorList.Component_ErrorUnknownMoniker, ResultSeverity.Error, LoadLocalString("Component_ErrorUnknownMoniker", moniker));
			SchemaTable mine = Schema;
			foreach (SchemaColumn col in c.Schema.Columns.Values)
			{
				if (!string.Equals(col.FKey, mine.ProductFamily + "." + mine.Name, StringComparison.OrdinalIgnoreCase)) continue;
				DBOperativeCollection where = new DBOperativeCollection();
				where.Add(new IDOperativeByCommonID(c.Schema.ProductFamily, c.Schema.CommonID + "." + col.CommonID, ComparisonOperator.Equal, PrimaryKey));
				return c.Load(null, where, null);
			}
			return new Result(this, 2035, ResultSeverity.Error, LoadLocalString("Component_ErrorNoLink", moniker, MonikerName));
		}

		private void DropChildCollections()
		{
			foreach (KeyValuePair<string, IComponent> c in new List<KeyValuePair<string, IComponent>>(m_Children))
				if (c.Value is IComponentCollection) RemoveChild(null, c.Key);
		}

		#endregion

		#region Loading

		public virtual Result Load()
		{
			return LoadByKey();
		}

		public Result Load(DBOperativeCollection where)
		{
			return Load(null, where, null);
		}

		public Result Load(DBOperativeCollection select, DBOperativeCollection where)
		{
			return Load(select, where, null);
		}

		/// <summary>
		/// Loads the rows of this component's table that meet the conditions, in the order given
		/// (else by key): a component takes the first, a collection all of them.
		/// </summary>
		public Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order)
		{
			try
			{
				QueryBuilder q = new QueryBuilder(Schema);
				return LoadSql(q.Statement(true, "T0.*", where, order, "T0." + KeyColumnName), q.Values);
			}
			catch (Exception ex)
			{
				return new Result(this, 2034, ResultSeverity.Error, LoadLocalString("Component_ErrorLoad", MonikerName, ex.Message), ex);
			}
		}

		protected virtual Result LoadSql(string sql, List<object> values)
		{
			return TakeRows(Provider.Fill(sql, values));
		}

		internal Result MapRows(DataTable table)
		{
			return TakeRows(table);
		}

		protected virtual Result TakeRows(DataTable table)
		{
			if (table.Rows.Count == 0) return Result.NoDataFound;
			FillFrom(table.Rows[0]);
			return Result.Success;
		}

		/// <summary>Loads the row of the key currently set; a missing row gives IsNoDataFound.</summary>
		public virtual Result LoadByKey()
		{
			if (IsEmptyValue(PrimaryKey)) return Result.NoDataFound;
			return LoadWhere(KeyColumnName + " = @p0", new object[] { PrimaryKey });
		}

		/// <summary>Loads the row of the ID columns' current values (KEYWORD.NAME, for example), ignoring case.</summary>
		public virtual Result LoadByID()
		{
			if (m_IDColumns.Count == 0) return LoadByKey();
			List<string> terms = new List<string>();
			List<object> values = new List<object>();
			foreach (DBRef r in m_IDColumns)
			{
				object value = UnderlyingDataStore.GetValue(r.Column);
				if (IsEmptyValue(value)) return Result.NoDataFound;
				// IDs are names: they match without regard to case, as the product's SQL Server did.
				terms.Add(value is string ? "UPPER(" + r.Column + ") = UPPER(@p" + values.Count + ")" : r.Column + " = @p" + values.Count);
				values.Add(value);
			}
			return LoadWhere(string.Join(" AND ", terms), values);
		}

		private Result LoadWhere(string where, IList<object> values)
		{
			m_bLoading = true;
			m_oLoadedKey = PrimaryKey;
			try
			{
				DataTable t = Provider.Fill("SELECT * FROM " + m_sTableName + " WHERE " + where, values);
				if (t.Rows.Count == 0)
				{
					IsLoaded = false;
					return Result.NoDataFound;
				}
				FillFrom(t.Rows[0]);
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(this, 2034, ResultSeverity.Error, LoadLocalString("Component_ErrorLoad", MonikerName, ex.Message), ex);
			}
			finally
			{
				m_bLoading = false;
			}
		}

		/// <summary>Takes the values of a row; its columns are then not null and clean.</summary>
		internal void FillFrom(DataRow row)
		{
			object oldKey = PrimaryKey;
			IComponentData d = UnderlyingDataStore;
			m_bLoading = true;
			try
			{
				foreach (DataColumn c in row.Table.Columns)
				{
					if (d.GetColumnIndex(c.ColumnName) < 0) continue;
					d.SetValue(c.ColumnName, row[c]);
					if (row[c] is DBNull) d.SetNull(c.ColumnName); else d.SetNotNull(c.ColumnName);
				}
				d.ClearDirty();
			}
			finally
			{
				m_bLoading = false;
			}
			IsLoaded = true;
			IsValid = true;
			m_oLoadedKey = PrimaryKey;
			if (!Equals(oldKey, PrimaryKey)) DropChildCollections();
		}

		/// <summary>Resets every field, flag and child, so the instance can load another row.</summary>
		public virtual Result Clear()
		{
			SetDefaultValues();
			UnderlyingDataStore.ResetFlags();
			m_Children.Clear();
			m_ChildKeys.Clear();
			IsLoaded = false;
			IsValid = false;
			m_oLoadedKey = null;
			return Result.Success;
		}

		public Result CheckRequiredIDs()
		{
			if (!IsEmptyValue(PrimaryKey)) return Result.Success;
			return new Result(this, ComponentErrorList.Component_ErrorRequiredID, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", KeyColumnName, MonikerName));
		}

		/// <summary>Succeeds when the row of the current key exists.</summary>
		public Result CheckInDatabase()
		{
			Result r = CheckRequiredIDs();
			if (!r.IsSuccess) return r;
			if (Provider.ExecuteScalar("SELECT 1 FROM " + m_sTableName + " WHERE " + KeyColumnName + " = @p0", PrimaryKey) != null)
				return r;
			return new Result(this, ComponentErrorList.Component_ErrorRecordNotFound, ResultSeverity.Error, LoadLocalString("Component_ErrorRecordNotFound", MonikerName, Converter.CastToString(PrimaryKey)));
		}

		#endregion

		#region Add, Update, Delete

		public virtual Result Add()
		{
			return InTransaction("Add", AddInternal);
		}

		public virtual Result Update()
		{
			return InTransaction("Update", UpdateInternal);
		}

		public virtual Result Delete()
		{
			return InTransaction("Delete", DeleteInternal);
		}

		private Result InTransaction(string name, Func<Result> work)
		{
			Result r = BeginTransaction(name);
			if (!r.IsSuccess) return r;
			try
			{
				r = work();
			}
			catch (Exception ex)
			{
				r = new Result(this, 2031, ResultSeverity.Error, ex.Message, ex);
			}
			return r.IsSuccess ? r + CommitTransaction(name) : r + RollBackTransaction(name);
		}

		private Result Validate()
		{
			Result r = CheckAllRequired();
			return r.IsSuccess ? r + CheckChildrenInDatabase() : r;
		}

		private void Stamp(bool adding)
		{
			IComponentData d = UnderlyingDataStore;
			DateTime now = ServerApplication.GetDateNow();
			string user = UserInfo == null ? NullDefault.StringDefault : UserInfo.Name;
			foreach (KeyValuePair<string, object> v in new Dictionary<string, object> { { "MODBY", user }, { "MODDTTM", now }, { "ADDBY", user }, { "ADDDTTM", now } })
			{
				if ((!adding && v.Key.StartsWith("ADD")) || d.GetColumnIndex(v.Key) < 0) continue;
				d.SetValue(v.Key, v.Value);
				d.SetNotNull(v.Key);
				d.SetDirty(v.Key);
			}
		}

		/// <summary>
		/// Inserts the row. A new key comes from the key column's sequence unless the caller set
		/// the key of a row that isn't stored; columns left null take the table's defaults.
		/// </summary>
		protected Result AddInternal()
		{
			Result r = Validate();
			if (!r.IsSuccess) return r;
			IComponentData d = UnderlyingDataStore;
			string pk = KeyColumnName;
			if (IsEmptyValue(PrimaryKey) || IsLoaded)
			{
				SchemaColumn col;
				Schema.Columns.TryGetValue(pk, out col);
				d.SetValue(pk, Provider.ExecuteScalar("SELECT nextval(CAST(@p0 AS regclass))", col.RefTable));
			}
			d.SetNotNull(pk);
			Stamp(true);
			List<string> names = new List<string>();
			List<string> marks = new List<string>();
			List<object> values = new List<object>();
			foreach (SchemaColumn c in Schema.Columns.Values)
			{
				if (d.GetColumnIndex(c.Name) < 0 || d.IsNull(c.Name)) continue;
				names.Add(c.Name);
				marks.Add("@p" + values.Count);
				values.Add(d.GetValue(c.Name));
			}
			using (IDbCommand cmd = Provider.CreateCommand("INSERT INTO " + m_sTableName + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")", values))
				cmd.ExecuteNonQuery();
			d.ClearDirty();
			IsLoaded = true;
			IsValid = true;
			m_oLoadedKey = PrimaryKey;
			return r;
		}

		/// <summary>Writes the dirty columns of the row of the current key.</summary>
		protected Result UpdateInternal()
		{
			Result r = Validate();
			if (!r.IsSuccess) return r;
			r += CheckRequiredIDs();
			if (!r.IsSuccess) return r;
			IComponentData d = UnderlyingDataStore;
			Stamp(false);
			List<string> sets = new List<string>();
			List<object> values = new List<object>();
			foreach (SchemaColumn c in Schema.Columns.Values)
			{
				if (c.Name == KeyColumnName || !d.IsDirty(c.Name)) continue;
				sets.Add(c.Name + " = @p" + values.Count);
				values.Add(d.GetValue(c.Name));
			}
			if (sets.Count == 0) return r;
			values.Add(PrimaryKey);
			int rows;
			using (IDbCommand cmd = Provider.CreateCommand("UPDATE " + m_sTableName + " SET " + string.Join(", ", sets) + " WHERE " + KeyColumnName + " = @p" + (values.Count - 1), values))
				rows = cmd.ExecuteNonQuery();
			if (rows == 0)
				return r + new Result(this, ComponentErrorList.Component_ErrorRecordNotFound, ResultSeverity.Error, LoadLocalString("Component_ErrorRecordNotFound", MonikerName, Converter.CastToString(PrimaryKey)));
			d.ClearDirty();
			return r;
		}

		/// <summary>Deletes the row of the current key; a missing row gives IsNoDataFound.</summary>
		protected Result DeleteInternal()
		{
			Result r = CheckRequiredIDs();
			if (!r.IsSuccess) return r;
			if (Provider.ExecuteNonQuery("DELETE FROM " + m_sTableName + " WHERE " + KeyColumnName + " = @p0", PrimaryKey) == 0)
				r.IsNoDataFound = true;
			IsLoaded = false;
			return r;
		}

		#endregion

		#region Transactions

		public Result BeginTransaction(string name)
		{
			return Provider.BeginTransaction(name);
		}

		public Result CommitTransaction(string name)
		{
			return Provider.CommitTransaction(name);
		}

		public Result RollBackTransaction(string name)
		{
			return Provider.RollBackTransaction(name);
		}

		#endregion
	}
}
