using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace Welririx.Core.Data
{
	/// <summary>
	/// A user's database provider: one PostgreSQL connection, and the named, nested transactions
	/// open on it. Every component of the same user shares them.
	/// </summary>
	public class CDBProvider
	{
		private readonly string m_sConnectionString;
		private NpgsqlConnection m_Connection;
		private NpgsqlTransaction m_Transaction;
		private readonly List<string> m_Scopes = new List<string>();

		static CDBProvider()
		{
			// CommandType.StoredProcedure commands call PostgreSQL functions.
			AppContext.SetSwitch("Npgsql.EnableStoredProcedureCompatMode", true);
		}

		public CDBProvider(string connectionString)
		{
			m_sConnectionString = connectionString;
		}

		/// <summary>The open connection, opened on first use.</summary>
		public IDbConnection Connection
		{
			get { return OpenConnection(); }
		}

		public int TransactionDepth
		{
			get { return m_Scopes.Count; }
		}

		private NpgsqlConnection OpenConnection()
		{
			if (m_Connection == null) m_Connection = new NpgsqlConnection(m_sConnectionString);
			if (m_Connection.State != ConnectionState.Open) m_Connection.Open();
			return m_Connection;
		}

		/// <summary>A command on this connection, inside the open transaction if there is one.</summary>
		public IDbCommand CreateCommand(string text)
		{
			return new NpgsqlCommand(text, OpenConnection(), m_Transaction);
		}

		/// <summary>A command whose values are bound as parameters @p0, @p1, ... in order.</summary>
		public IDbCommand CreateCommand(string text, IList<object> values)
		{
			NpgsqlCommand cmd = (NpgsqlCommand)CreateCommand(text);
			for (int i = 0; values != null && i < values.Count; i++)
				cmd.Parameters.AddWithValue("p" + i, ToDbValue(values[i]));
			return cmd;
		}

		public static object ToDbValue(object value)
		{
			if (value == null) return DBNull.Value;
			if (value is Enum) return Convert.ToInt32(value);
			return value;
		}

		public int ExecuteNonQuery(string text, params object[] values)
		{
			using (IDbCommand cmd = CreateCommand(text, values)) return cmd.ExecuteNonQuery();
		}

		public object ExecuteScalar(string text, params object[] values)
		{
			using (IDbCommand cmd = CreateCommand(text, values)) return cmd.ExecuteScalar();
		}

		public DataTable Fill(string text, IList<object> values)
		{
			DataTable table = new DataTable();
			using (IDbCommand cmd = CreateCommand(text, values))
			using (IDataReader reader = cmd.ExecuteReader())
				table.Load(reader);
			return table;
		}

		/// <summary>
		/// Begins a transaction, or a save point when one is already open.
		/// </summary>
		public Result BeginTransaction(string name)
		{
			try
			{
				if (m_Scopes.Count == 0)
					m_Transaction = OpenConnection().BeginTransaction();
				else
					m_Transaction.Save(SavePointName(m_Scopes.Count));
				m_Scopes.Add(name);
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(this, 2030, ResultSeverity.Error, "BeginTransaction " + name + ": " + ex.Message, ex);
			}
		}

		/// <summary>
		/// Commits the innermost scope: only the outermost commit makes the work final.
		/// </summary>
		public Result CommitTransaction(string name)
		{
			return EndScope(name, true);
		}

		/// <summary>
		/// Rolls back the innermost scope: to its save point, or the whole transaction when outermost.
		/// </summary>
		public Result RollBackTransaction(string name)
		{
			return EndScope(name, false);
		}

		private Result EndScope(string name, bool commit)
		{
			if (m_Scopes.Count == 0)
				return new Result(this, 2030, ResultSeverity.Error, "No open transaction for " + name);
			try
			{
				int depth = m_Scopes.Count - 1;
				m_Scopes.RemoveAt(depth);
				if (depth > 0)
				{
					if (commit) m_Transaction.Release(SavePointName(depth));
					else m_Transaction.Rollback(SavePointName(depth));
					return Result.Success;
				}
				NpgsqlTransaction tx = m_Transaction;
				m_Transaction = null;
				if (commit) tx.Commit(); else tx.Rollback();
				tx.Dispose();
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(this, 2030, ResultSeverity.Error, (commit ? "Commit " : "RollBack ") + name + ": " + ex.Message, ex);
			}
		}

		private static string SavePointName(int depth)
		{
			return "SP_" + depth;
		}
	}
}
