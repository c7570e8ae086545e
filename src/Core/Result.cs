using System;
using System.Collections.Generic;
using System.Text;

namespace Welririx.Core
{
	/// <summary>
	/// Severity of one result entry. Warning and Information entries do not fail a result.
	/// </summary>
	public enum ResultSeverity
	{
		Success = 0,
		SEVERITY_INFORMATION = 1,
		Warning = 2,
		Error = 3,
		Severe = 4,
		Critical = 5,
		Failure = 6,
		SEVERITY_FATAL = 7
	}

	/// <summary>
	/// Codes the framework itself reports.
	/// </summary>
	public static class ResultCode
	{
		/// <summary>GetChild did not find the child and created a new, empty one.</summary>
		public const long ComponentEmpty = 30;
	}

	/// <summary>
	/// One entry of a Result.
	/// </summary>
	[Serializable]
	public class ResultEntry
	{
		public long Code;
		public ResultSeverity Severity;
		public string Message;
		public Exception Exception;
		[NonSerialized] public object Source;

		public bool IsFailure
		{
			get { return Severity >= ResultSeverity.Error; }
		}
	}

	/// <summary>
	/// Thrown by Result.Assert on a failed result.
	/// </summary>
	public class ResultException : Exception
	{
		public Result Result { get; private set; }

		public ResultException(Result result) : base(result.Description, result.FirstException)
		{
			Result = result;
		}
	}

	/// <summary>
	/// The outcome of an operation: a list of entries (code, severity, message, exception, source).
	/// </summary>
	[Serializable]
	public class Result
	{
		private readonly List<ResultEntry> m_Entries = new List<ResultEntry>();

		/// <summary>Set by a load or select that found no row; the result stays successful.</summary>
		public bool IsNoDataFound { get; set; }

		/// <summary>A fresh successful result holding one entry with code 0.</summary>
		public static Result Success
		{
			get { return new Result(0, ResultSeverity.Success, string.Empty); }
		}

		/// <summary>A successful result flagged as having found no data.</summary>
		public static Result NoDataFound
		{
			get { Result r = Success; r.IsNoDataFound = true; return r; }
		}

		private Result() { }

		public Result(long code, string message) : this(null, code, ResultSeverity.Error, message, null) { }
		public Result(long code, ResultSeverity severity, string message) : this(null, code, severity, message, null) { }
		public Result(long code, ResultSeverity severity, Exception ex) : this(null, code, severity, ex == null ? null : ex.Message, ex) { }
		public Result(object source, long code, ResultSeverity severity, string message) : this(source, code, severity, message, null) { }

		public Result(object source, long code, ResultSeverity severity, string message, Exception ex)
		{
			m_Entries.Add(new ResultEntry { Source = source, Code = code, Severity = severity, Message = message, Exception = ex });
		}

		public ResultEntry this[int index]
		{
			get { return m_Entries[index]; }
		}

		public int Count
		{
			get { return m_Entries.Count; }
		}

		public bool IsSuccess
		{
			get { return !m_Entries.Exists(e => e.IsFailure); }
		}

		public bool HasFailed
		{
			get { return !IsSuccess; }
		}

		/// <summary>The code of the first failing entry, else of the first entry.</summary>
		public long Code
		{
			get
			{
				ResultEntry e = m_Entries.Find(x => x.IsFailure);
				return e != null ? e.Code : m_Entries[0].Code;
			}
		}

		public string Description
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (ResultEntry e in m_Entries)
				{
					if (string.IsNullOrEmpty(e.Message)) continue;
					if (sb.Length > 0) sb.Append(Environment.NewLine);
					sb.Append(e.Message);
				}
				return sb.ToString();
			}
		}

		internal Exception FirstException
		{
			get
			{
				ResultEntry e = m_Entries.Find(x => x.Exception != null);
				return e == null ? null : e.Exception;
			}
		}

		/// <summary>Merges the entries of another result into this one and returns this.</summary>
		public Result Add(Result other)
		{
			if (other == null || ReferenceEquals(other, this)) return this;
			IsNoDataFound |= other.IsNoDataFound;
			foreach (ResultEntry e in other.m_Entries)
			{
				if (IsPlaceholder(e) && m_Entries.Count > 0) continue;
				m_Entries.Add(e);
			}
			// A plain success entry gives way to the real entries merged after it.
			if (m_Entries.Count > 1) m_Entries.RemoveAll(IsPlaceholder);
			return this;
		}

		public static Result operator +(Result a, Result b)
		{
			Result r = new Result();
			r.Add(a ?? Success);
			r.Add(b);
			return r;
		}

		/// <summary>Throws a ResultException when the result has failed.</summary>
		public Result Assert()
		{
			if (!IsSuccess) throw new ResultException(this);
			return this;
		}

		public override string ToString()
		{
			return Description;
		}

		private static bool IsPlaceholder(ResultEntry e)
		{
			return e.Code == 0 && e.Severity == ResultSeverity.Success && string.IsNullOrEmpty(e.Message);
		}
	}
}
