/*
 * Wraps rule parameter persistence in transactions and turns a parameter's string value into a
 * typed object. Add, Update and Delete each follow the same pattern: begin a transaction, call the
 * matching internal operation, then commit on success or roll back on failure. Each one returns a
 * Result instead of throwing. The obsolete methods just forward to these three. GetParameterObject
 * picks its conversion from the DataType property.
 */
using System;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Collections;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Delegates;
using Welririx.Core.Utils;
using Welririx.Core.Interfaces;
using Welririx.Core.Query;
using Welririx.Core.Attributes;
namespace Welririx.Core.DataOutput
{
/// <summary>
/// The class for the RuleParameter Object.
/// </summary>
[Serializable]
public class RuleParameter: RuleParameterBase, IRuleParameter
{
	#region Constructors
	public RuleParameter()
	{
	}
	public RuleParameter(SerializationInfo info, StreamingContext context): base(info, context)
	{
	}
	#endregion
	#region Instance Methods
		/// <summary>
		/// The deprecated Add, Delete and Update wrappers forward directly, so they get the same
		/// transaction handling.
		/// </summary>
		[Obsolete("This method has been deprecated, use the Add method")]

		public Result AddRuleParameter()
		{
			return Add();
		}
		[Obsolete("This method has been deprecated, use the Delete method")]

		public Result DeleteRuleParameter()
		{
			return Delete();
		}
		[Obsolete("This method has been deprecated, use the Update method")]

		public Result UpdateRuleParameter()
		{
			return Update();
		}
	#endregion
	/// <summary>
	/// Returns a boxed value whose type follows DataType, for example "12.50" with Money gives
	/// decimal 12.50. None or an unlisted type gives null, and the Convert calls throw on
	/// unparseable text.
	/// </summary>
	public object GetParameterObject(string p_sValue)
	{
		object retObj = null;
		switch(DataType)
		{
			case KeywordDataType.DateTime:
				retObj = Convert.ToDateTime(p_sValue);
				break;
			case KeywordDataType.Float:
				retObj = Convert.ToSingle(p_sValue);
				break;				
			case KeywordDataType.Long:
				retObj = Converter.CastToInt(p_sValue);
				break;
			case KeywordDataType.String:
				retObj = Converter.CastToString(p_sValue);
				break;
			case KeywordDataType.Boolean:
				retObj = Convert.ToBoolean(p_sValue);
				break;				
			case KeywordDataType.Money:
				retObj = Convert.ToDecimal(p_sValue);
				break;				
			case KeywordDataType.Double:
				retObj = Converter.CastToDouble(p_sValue);
				break;				
			case KeywordDataType.AnsiString:
				retObj = Converter.CastToString(p_sValue);
				break;				
			case KeywordDataType.Char:
				retObj = Convert.ToChar(p_sValue);
				break;				
			case KeywordDataType.None:
			default:
				break;
		}
		return retObj;
	}
	
	public override Result Add()
	{
		Result oResult = Result.Success;
		string sMethodName = "AddRuleParameter";

		// If BeginTransaction fails, its result is returned and AddInternal never runs.
		oResult = BeginTransaction(sMethodName);
		if(oResult.IsSuccess)
		{
			try
			{
				oResult = AddInternal();
				if (oResult.IsSuccess)
				{
					oResult = CommitTransaction(sMethodName);
				}
				else
				{
					// On failure the failing result is kept and the rollback's result is appended
					// with +=, unlike the commit path, which replaces it.
					oResult += RollBackTransaction(sMethodName);
				}
			}
			catch(Exception ex)
			{
				oResult += RollBackTransaction(sMethodName);
				// An exception produces a severe result that carries the exception, with code 2031
				// here, 2032 in Update and 2033 in Delete.
				oResult += new Result(2031, ResultSeverity.Severe, ex);
			}
		}
		return oResult;
	}
	
	public override Result Update()
	{
		Result oResult = Result.Success;
		// The same name is passed to begin, commit and rollback.
		string sMethodName = "UpdateRuleParameter";

		oResult = BeginTransaction(sMethodName);
		if(oResult.IsSuccess)
		{
			try
			{
				// Same begin, commit or roll back sequence as Add.
				oResult = UpdateInternal();
				if (oResult.IsSuccess)
				{
					oResult = CommitTransaction(sMethodName);
				}
				else
				{
					oResult += RollBackTransaction(sMethodName);
				}
			}
			catch(Exception ex)
			{
				oResult += RollBackTransaction(sMethodName);
				oResult += new Result(2032, ResultSeverity.Severe, ex);
			}
		}
		return oResult;
	}
	
	public override Result Delete()
	{
		Result oResult = Result.Success;
		string sMethodName = "DeleteRuleParameter";

		oResult = BeginTransaction(sMethodName);
		if(oResult.IsSuccess)
		{
			try
			{
				// Same begin, commit or roll back sequence as Add.
				oResult = DeleteInternal();
				if (oResult.IsSuccess)
				{
					oResult = CommitTransaction(sMethodName);
				}
				else
				{
					oResult += RollBackTransaction(sMethodName);
				}
			}
			catch(Exception ex)
			{
				oResult += RollBackTransaction(sMethodName);
				oResult += new Result(2033, ResultSeverity.Severe, ex);
			}
		}
		return oResult;
	}
} // End of the RuleParameter class.
} // End of namespace Welririx.Core.DataOutput
