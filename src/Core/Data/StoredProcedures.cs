using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
	public enum DBStatementType
	{
		Text,
		StoredProc
	}

	/// <summary>
	/// A named value for a statement or a stored procedure (a PostgreSQL function).
	/// </summary>
	[Serializable]
	public class DBParameter
	{
		public enum ParameterDestination
		{
			Data
		}

		public string Name;
		public object Value;
		public ParameterDestination Destination;

		public DBParameter(string name, object value) : this(name, value, ParameterDestination.Data) { }

		public DBParameter(string name, object value, ParameterDestination destination)
		{
			Name = name;
			Value = value;
			Destination = destination;
		}

		internal void AddTo(IDbCommand cmd)
		{
			((NpgsqlCommand)cmd).Parameters.AddWithValue(Name.TrimStart('@'), CDBProvider.ToDbValue(Value));
		}
	}

	[Serializable]
	public class DBParameterCollection : List<DBParameter>
	{
	}

	/// <summary>
	/// A statement's text, its kind and its parameters.
	/// </summary>
	[Serializable]
	public class DBStmtAndAll
	{
		public string Text;
		public DBStatementType StatementType;
		public readonly DBParameterCollection Parameters = new DBParameterCollection();

		public DBStmtAndAll(string text, DBStatementType type)
		{
			Text = text;
			StatementType = type;
		}
	}

	public static class DataServices
	{
		/// <summary>Runs a statement that returns no rows, inside the provider's open transaction.</summary>
		public static Result ExecSqlNonSelect(CDBProvider provider, DBStmtAndAll stmt, out int recordsAffected)
		{
			recordsAffected = 0;
			try
			{
				using (IDbCommand cmd = provider.CreateCommand(stmt.Text))
				{
					if (stmt.StatementType == DBStatementType.StoredProc) cmd.CommandType = CommandType.StoredProcedure;
					foreach (DBParameter p in stmt.Parameters) p.AddTo(cmd);
					recordsAffected = cmd.ExecuteNonQuery();
				}
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(stmt, 2038, ResultSeverity.Error, ex.Message, ex);
			}
		}
	}
}

namespace Welririx.Core.Data.Engine
{
	/// <summary>
	/// Runs commands of a provider and reads their rows.
	/// </summary>
	public interface IDataEngine
	{
		Result CreateDataReader(IDbCommand cmd, DBParameterCollection parameters, out IDataReader reader);
	}

	public class DataFactory
	{
		private static readonly DataFactory s_Instance = new DataFactory();

		public static DataFactory GetInstance()
		{
			return s_Instance;
		}

		public Result GetEngine(CDBProvider provider, out IDataEngine engine)
		{
			engine = new PostgresEngine();
			return Result.Success;
		}

		private class PostgresEngine : IDataEngine
		{
			public Result CreateDataReader(IDbCommand cmd, DBParameterCollection parameters, out IDataReader reader)
			{
				reader = null;
				try
				{
					foreach (DBParameter p in parameters) p.AddTo(cmd);
					reader = cmd.ExecuteReader();
					return Result.Success;
				}
				catch (Exception ex)
				{
					return new Result(cmd, 2038, ResultSeverity.Error, ex.Message, ex);
				}
			}
		}
	}
}

namespace Welririx.Core.Data.Mapping
{
	public static class DataReaderMapper
	{
		/// <summary>
		/// Maps the reader's rows onto a component by column name: every row becomes a child of a
		/// collection; a single component takes the first row.
		/// </summary>
		public static Result MapToComponent(IDataReader reader, IComponent component)
		{
			DataTable table = new DataTable();
			table.Load(reader);
			return ((Component)component).MapRows(table);
		}
	}
}
