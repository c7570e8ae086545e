/*
 * Keeps a component's column values in the public fields of a derived type T, found by reflection
 * with a case-insensitive name match, next to one null flag and one dirty flag per column. The
 * flags sit in arrays indexed by the subclass's GetColumnIndex. SetValue writes only the field, so
 * callers set the null and dirty flags themselves. A name whose index is below zero reads as null
 * and clean, and the flag setters ignore it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Welririx.Core.Business
{
	/// <summary>
	/// A component's column values, with a null flag and a dirty flag per column.
	/// </summary>
	public interface IComponentData
	{
		int GetColumnIndex(string name);
		IEnumerable<string> ColumnNames { get; }
		Type GetColumnType(string name);
		object GetValue(string name);
		void SetValue(string name, object value);
		bool IsNull(string name);
		bool IsDirty(string name);
		void SetNull(string name);
		void SetNotNull(string name);
		void SetDirty(string name);
		void ClearDirty();
		void ResetFlags();
	}

	/// <summary>
	/// Reads and writes the public fields of T by column name. Every column starts null and clean.
	/// </summary>
	[Serializable]
	public abstract class ComponentData<T> : IComponentData where T : ComponentData<T>
	{
		/// <summary>
		/// Both arrays have the constructor's columnCount entries, so GetColumnIndex must return
		/// indices below that count.
		/// </summary>
		private readonly bool[] m_Null;
		private readonly bool[] m_Dirty;

		protected ComponentData(int columnCount)
		{
			m_Null = new bool[columnCount];
			m_Dirty = new bool[columnCount];
			ResetFlags();
		}

		public abstract int GetColumnIndex(string name);

		protected abstract void Copy(T from, T to);

		public IEnumerable<string> ColumnNames
		{
			get
			{
				// Yields field names as declared, which can differ in case from the names callers
				// pass in.
				foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
					yield return f.Name;
			}
		}

		private static FieldInfo Field(string name)
		{
			return typeof(T).GetField(name.ToUpperInvariant(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
		}

		public Type GetColumnType(string name)
		{
			FieldInfo f = Field(name);
			return f == null ? null : f.FieldType;
		}

		public object GetValue(string name)
		{
			FieldInfo f = Field(name);
			return f == null ? null : f.GetValue(this);
		}

		/// <summary>Stores a value converted to the field's type; null or DBNull stores the NullDefault.</summary>
		public void SetValue(string name, object value)
		{
			FieldInfo f = Field(name);
			if (f == null) return;
			Type t = f.FieldType;
			// For example, a null for an int field stores 0 and a DBNull for a string field stores
			// NullDefault.StringDefault.
			if (value == null || value is DBNull)
				value = t == typeof(string) ? NullDefault.StringDefault : t == typeof(DateTime) ? NullDefault.DateTimeDefault : (t.IsValueType ? Activator.CreateInstance(t) : null);
			else if (!t.IsInstanceOfType(value))
				value = t.IsEnum ? Enum.ToObject(t, value) : Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
			f.SetValue(this, value);
		}

		public bool IsNull(string name)
		{
			int i = GetColumnIndex(name);
			// A name with no index counts as null, so Filter skips it.
			return i < 0 || m_Null[i];
		}

		public bool IsDirty(string name)
		{
			int i = GetColumnIndex(name);
			return i >= 0 && m_Dirty[i];
		}

		public void SetNull(string name)
		{
			int i = GetColumnIndex(name);
			if (i >= 0) m_Null[i] = true;
		}

		public void SetNotNull(string name)
		{
			int i = GetColumnIndex(name);
			if (i >= 0) m_Null[i] = false;
		}

		public void SetDirty(string name)
		{
			int i = GetColumnIndex(name);
			if (i >= 0) m_Dirty[i] = true;
		}

		public void ClearDirty()
		{
			Array.Clear(m_Dirty, 0, m_Dirty.Length);
		}

		public void ResetFlags()
		{
			for (int i = 0; i < m_Null.Length; i++) m_Null[i] = true;
			ClearDirty();
		}
	}
}
