/*
 * Saves a derived keyword rule together with its parameter values, and turns those values into the
 * type and argument arrays needed to call the rule's method. Create, Modify and Remove each open a
 * named transaction and work on the rule row and its parameter value rows. They commit only if the
 * Result accumulated over every step is still a success, and roll back otherwise. Add, Update and
 * Delete wrap the base class's internal operations in their own transaction and catch exceptions,
 * so they can run inside the larger methods. ParameterCount and GetTypeAndValueOfParameters first
 * load the rule's parameters in ascending Order when they are not yet loaded.
 */
using System;
using System.Collections;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.ERService;
using Welririx.Core.Logging;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Business.ValidationService;

using Welririx.Core.Policies;
using Welririx.Core.Policies.Support;

namespace Welririx.Core.DataOutput
{
	[Serializable()]
	public class DerivedKeywordRule : DerivedKeywordRuleBase, IDerivedKeywordRule
	{
		#region Constructor
		public DerivedKeywordRule()
		{
		}
		/// <summary>
		/// Serialization constructor; restoring state is left to the base constructor.
		/// </summary>
		public DerivedKeywordRule(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion

		#region DerivedKeywordRuleBase

		#region AddDerivedKeywordRule
		[Obsolete("This method has been deprecated, use the Add method")]
		public Result AddDerivedKeywordRule()
		{
			return Add();   
		}

		/// <summary>
		/// Inserts this rule and then each of its in-memory parameter values inside one
		/// transaction. Results accumulate with +=, so a failure at any step leaves IsSuccess
		/// false, stops further inserts and triggers a rollback of this transaction.
		/// </summary>
		public Result CreateDerivedKeywordRule()
		{
            Result returnValue = Result.Success;
			string transactionKey = "CreateDerivedKeywordRule"; 
			// If the transaction cannot begin, nothing is written and the failed Result is
			// returned as it is.
			returnValue += BeginTransaction(transactionKey);

			if (returnValue.IsSuccess)
			{
                // The collection is taken before Add, so the loop walks this instance even if the
                // property would yield a different one after the insert.
                IDerivedKeywordRuleParameterValueCollection parameterValueList = DerivedKeywordRuleParameterValues;
                returnValue += Add();

				if (returnValue.IsSuccess)
				{
                    foreach (IDerivedKeywordRuleParameterValue ruleParameterValue in parameterValueList)
                    {
                        // Each value is pointed at the key this rule holds after Add, so the child
                        // rows reference their parent.
                        ruleParameterValue.DerivedKeywordRule.DerivedKeywordRuleKey = DerivedKeywordRuleKey;
                        // A zero base keyword key is replaced with 1 before the insert; any other
                        // key is kept as it is.
                        if (ruleParameterValue.BaseKeyword.KeywordKey == 0)
                        {
                            //newly added keyword
                            ruleParameterValue.BaseKeyword.KeywordKey = 1;
                        }
                        returnValue += ruleParameterValue.Add();
                        // Stop at the first failed insert; the remaining values are not attempted.
                        if (!returnValue.IsSuccess) break;
                    }
				}

				if (returnValue.IsSuccess)
					returnValue += CommitTransaction(transactionKey);
				else
					returnValue += RollBackTransaction(transactionKey);
			}
			return returnValue;
		}
		#endregion

		#region DeleteDerivedKeywordRule
		[Obsolete("This method has been deprecated, use the Delete method")]
		public Result DeleteDerivedKeywordRule()
		{
			return Delete();
		}
		#endregion

		#region ModifyDerivedKeywordRule
		/// <summary>
		/// Replaces the stored parameter values of this rule with the in-memory ones and then
		/// updates the rule's own columns, all in one transaction. Stored values are deleted first
		/// and the current ones are added again, so values removed in memory disappear and new ones
		/// are inserted without matching rows one by one.
		/// </summary>
		public Result ModifyDerivedKeywordRule()
		{
            Result returnValue = Result.Success;
			string transactionKey = "ModifyDerivedKeywordRule"; 
			returnValue += BeginTransaction(transactionKey);

			if (returnValue.IsSuccess)
			{
                // A fresh collection, filtered by this rule's key and loaded from storage,
                // supplies the rows to delete; the in-memory DerivedKeywordRuleParameterValues
                // stay as they are for the re-add below.
                IDerivedKeywordRuleParameterValueCollection parameterValueList = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", UserInfo) as IDerivedKeywordRuleParameterValueCollection;
                if (parameterValueList != null)
                {
                    parameterValueList.DerivedKeywordRule = DerivedKeywordRuleKey;
                    returnValue += parameterValueList.Load();
                    if (returnValue.IsSuccess)
                    {
                        foreach (IDerivedKeywordRuleParameterValue ruleParameterValue in parameterValueList)
                        {
                            returnValue += ruleParameterValue.Delete();
                            if (!returnValue.IsSuccess) break;
                        }
                    }
                }
                else
                {
                    // Reached when the component factory returns null or an object that does not
                    // implement the collection interface; the error blocks the later steps and
                    // forces a rollback.
                    returnValue += new Result(this, 6936998L, ResultSeverity.Error, "Unable to allocate memory for DerivedKeywordRuleParameterValueCollection object in ModifyDerivedKeywordRule");
                }

                if (returnValue.IsSuccess)
                {
                    // The re-add runs only if every delete succeeded, with the same key assignment
                    // and zero-key substitution as in CreateDerivedKeywordRule.
                    foreach (IDerivedKeywordRuleParameterValue ruleParameterValue in DerivedKeywordRuleParameterValues)
                    {
                        ruleParameterValue.DerivedKeywordRule.DerivedKeywordRuleKey = DerivedKeywordRuleKey;
                        if (ruleParameterValue.BaseKeyword.KeywordKey == 0)
                        {
                            //newly added keyword
                            ruleParameterValue.BaseKeyword.KeywordKey = 1;
                        }
                        returnValue += ruleParameterValue.Add();
                        if (!returnValue.IsSuccess) break;
                    }
                }

                if (returnValue.IsSuccess)
                {
                    // A separate instance is loaded by key and receives Usage, Rule, Signature and
                    // Order from this object before Update, so the update runs on freshly loaded
                    // data carrying these four values.
                    IDerivedKeywordRule newDerivedKeywordRule = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRule", UserInfo) as IDerivedKeywordRule;
                    if (newDerivedKeywordRule != null)
                    {
                        newDerivedKeywordRule.DerivedKeywordRuleKey = DerivedKeywordRuleKey;
                        Result loadResult = newDerivedKeywordRule.LoadByKey();
                        returnValue += loadResult;

                        if (loadResult.IsSuccess)
                        {
                            // A missing stored row is not treated as an error here: the update is
                            // skipped and the method can still commit.
                            if (!loadResult.IsNoDataFound)
                            {
                                newDerivedKeywordRule.Usage = Usage;
                                newDerivedKeywordRule.Rule = Rule;
                                newDerivedKeywordRule.Signature = Signature;
                                newDerivedKeywordRule.Order = Order;
                                returnValue += newDerivedKeywordRule.Update();
                            }
                        }
                        else
                        {
                            // The failed load Result is already in returnValue; this adds a more
                            // specific error on top of it.
                            returnValue += new Result(this, 6930999L, ResultSeverity.Error, "Unable to load Derived Keyword Rule object in ModifyDerivedKeywordRule.");
                        }
                    }
                    else
                    {
                        returnValue += new Result(this, 6930998L, ResultSeverity.Error, "Unable to allocate memory for DerivedKeywordRule object in ModifyDerivedKeywordRule");
                    }
                }

				if (returnValue.IsSuccess)
					returnValue += CommitTransaction(transactionKey);
				else
					returnValue += RollBackTransaction(transactionKey);
			}
			return returnValue;
		}
		#endregion

		#region RemoveDerivedKeywordRule
		/// <summary>
		/// Deletes the parameter values and then the rule itself in one transaction. The children
		/// go first, and any failure skips the remaining deletes and rolls back.
		/// </summary>
		public Result RemoveDerivedKeywordRule()
		{
            Result returnValue = Result.Success;
			string transactionKey = "RemoveDerivedKeywordRule"; 
			// Plain assignment replaces the initial Success, so from here on the result reflects
			// only this transaction.
			returnValue = BeginTransaction(transactionKey);

			if (returnValue.IsSuccess)
			{             
                // Deletes the values exposed by DerivedKeywordRuleParameterValues, not a set
                // freshly loaded from storage as ModifyDerivedKeywordRule uses.
                foreach (IDerivedKeywordRuleParameterValue ruleParameterValue in DerivedKeywordRuleParameterValues)
                {
                    returnValue += ruleParameterValue.Delete();
                    if (!returnValue.IsSuccess) break;
                }

                if (returnValue.IsSuccess)
					returnValue += Delete();

				if (returnValue.IsSuccess)
					returnValue += CommitTransaction(transactionKey);
				else
					returnValue += RollBackTransaction(transactionKey);
			}
			return returnValue;
		}
		#endregion

		#region UpdateDerivedKeywordRule
		[Obsolete("This method has been deprecated, use the Update method")]
		public Result UpdateDerivedKeywordRule()
		{
			return Update();
		}
		#endregion

        #endregion

        #region Data Properties
        /// <summary>
        /// Read from the linked Rule on each access; this class keeps no copy.
        /// </summary>
        public string Method
        {
            get { return Rule.Method; }
        }

        public string InvokeMoniker
        {
            get { return Rule.InvokeMoniker; }
        }

        /// <summary>
        /// Loads the rule's parameters in ascending Order on first use, then returns how many the
        /// rule has.
        /// </summary>
        public int ParameterCount
        {
            get
            {
                if (!Rule.RuleParameters.IsLoaded)
                {
                    LoadParametersInOrder();
                }
                return Rule.RuleParameters.Count;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Searches the in-memory parameter values one by one and returns the first whose
        /// RuleParameter key matches, or null when none does.
        /// </summary>
        public IDerivedKeywordRuleParameterValue GetParameterValue(int p_RuleParameterKey)
        {
            IDerivedKeywordRuleParameterValue returnParameterValue = null;
            foreach (IDerivedKeywordRuleParameterValue parameterValue in DerivedKeywordRuleParameterValues)
            {
                if (p_RuleParameterKey == parameterValue.RuleParameter.RuleParameterKey)
                {
                    returnParameterValue = parameterValue;
                    break;
                }
            }
            return returnParameterValue;
        }

        /// <summary>
        /// Fills caller-allocated arrays slot by slot in parameter Order: slot i gets the CLR type
        /// of the i-th rule parameter and the value to pass for it. Both arrays must be non-null
        /// and at least as long as the parameter count. They are not resized, and slots past the
        /// count stay as they were. Example: with three parameters and arrays of length 4, slots 0
        /// to 2 are filled and slot 3 is untouched.
        /// </summary>
        public Result GetTypeAndValueOfParameters(ref Type[] p_arMethodParameterTypes, ref Object[] p_arCallParameterValues)
        {
            Result returnValue = Result.Success;
            if (!Rule.RuleParameters.IsLoaded)
            {
                returnValue += LoadParametersInOrder();
            }

            if (returnValue.IsSuccess)
            {
                int pCount = Rule.RuleParameters.Count;

                // Arrays shorter than pCount would overflow at index i, so the whole fill is
                // refused with an error instead.
                if (p_arMethodParameterTypes != null && p_arMethodParameterTypes.Length >= pCount &&
                    p_arCallParameterValues != null && p_arCallParameterValues.Length >= pCount)
                {
                    int i = 0;
                    foreach (IRuleParameter ruleParameter in Rule.RuleParameters)
                    {
                        // Each keyword data type maps to the CLR type the invoked method is
                        // matched against; Enum is passed as string and Any as Object.
                        switch (ruleParameter.DataType)
                        {
                            case KeywordDataType.DateTime:
                                p_arMethodParameterTypes[i] = typeof(DateTime);
                                break;
                            case KeywordDataType.Decimal:
                                p_arMethodParameterTypes[i] = typeof(float);
                                break;
                            case KeywordDataType.Integer:
                                p_arMethodParameterTypes[i] = typeof(int);
                                break;
                            case KeywordDataType.Char:
                                p_arMethodParameterTypes[i] = typeof(char);
                                break;
                            case KeywordDataType.String:
                                p_arMethodParameterTypes[i] = typeof(string);
                                break;
                            case KeywordDataType.Boolean:
                                p_arMethodParameterTypes[i] = typeof(bool);
                                break;
                            case KeywordDataType.Currency:
                                p_arMethodParameterTypes[i] = typeof(decimal);
                                break;
                            case KeywordDataType.Double:
                                p_arMethodParameterTypes[i] = typeof(double);
                                break;
                            case KeywordDataType.Enum:
                                p_arMethodParameterTypes[i] = typeof(string);
                                break;
                            case KeywordDataType.Any:
                                p_arMethodParameterTypes[i] = typeof(Object);
                                break;
                            case KeywordDataType.Account:
                            case KeywordDataType.BillingPeriod:
                                // Account and BillingPeriod both take the runtime type of a newly
                                // created billing account component, so one component is created
                                // for each such parameter.
                                p_arMethodParameterTypes[i] = ServerApplication.NewComponent("Welririx.Billing.Account", UserInfo).GetType();
                                break;
                            // None leaves the type slot unchanged and records no error.
                            case KeywordDataType.None:
                                break;
                            default:
                                // An unknown data type records an error. Because the check below
                                // tests the accumulated Result, this slot and every later one
                                // still get types but no values.
                                returnValue += new Result(this, 6930996L, ResultSeverity.Error, "Invalid Rule parameter data type in GetTypeAndValueOfParameters().");
                                break;
                        }

                        if (returnValue.IsSuccess)
                        {
                            IDerivedKeywordRuleParameterValue ruleParameterValue = GetParameterValue(ruleParameter.RuleParameterKey);
                            if (ruleParameterValue != null)
                            {
                                string strParam = ruleParameterValue.Value;
                                // A value containing KW_, or any value in slot 0, is passed
                                // through as the raw string; the others are converted by the rule
                                // parameter's GetParameterObject. Example: values "abc",
                                // "KW_TOTAL" and "12" in slots 0 to 2 give the strings "abc" and
                                // "KW_TOTAL", then GetParameterObject("12").
                                if (strParam.Contains("KW_") || i == 0)
                                {
                                    //The first parameter will always be the account/contact
                                    p_arCallParameterValues[i] = strParam;
                                }
                                else
                                {
                                    p_arCallParameterValues[i] = ruleParameter.GetParameterObject(strParam);
                                }
                            }
                            else
                            {
                                returnValue += new Result(this, 6930998L, ResultSeverity.Error, "NULL DerivedKeywordRuleParameterValue object in GetTypeAndValueOfParameters().");
                            }
                        }
                        // The index advances even after an error, so each type stays at the
                        // position of its parameter.
                        i++;
                    }
                }
                else
                {
                    returnValue += new Result(this, 6930998L, ResultSeverity.Error, "ArrayList should have a size of :" + pCount + ": in GetParameterTypes().");
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Requests the rule's parameters sorted by Order ascending; the index-based filling in
        /// GetTypeAndValueOfParameters relies on this order. The Result of the request is returned
        /// unchanged.
        /// </summary>
        public Result LoadParametersInOrder()
        {
            Result returnValue = Result.Success;
            returnValue += Rule.RuleParameters.SetOrderBy("Order", OrderByDirection.Ascending);
            return returnValue;
        }
        #endregion
        #region Overridden Functions
        /// <summary>
        /// Runs AddInternal inside its own transaction. On success the commit's Result replaces
        /// that of AddInternal; on failure the rollback's Result is appended. An exception is
        /// rolled back and returned as error 2031 instead of propagating.
        /// </summary>
        public override Result Add()
        {
            Result returnValue = Result.Success;
            string transactionKey = "AddDerivedKeywordRule";
            returnValue = BeginTransaction(transactionKey);

            if (returnValue.IsSuccess)
            {
                try
                {
                    returnValue = AddInternal();

                    if (returnValue.IsSuccess)
                        returnValue = CommitTransaction(transactionKey);
                    else
                        returnValue += RollBackTransaction(transactionKey);
                }
                catch (Exception e)
                {
                    returnValue += RollBackTransaction(transactionKey);
                    returnValue += new Result(2031L, ResultSeverity.Error, e);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Same pattern as Add around UpdateInternal, with error 2032 for a caught exception.
        /// </summary>
        public override Result Update()
        {
            Result returnValue = Result.Success;
            string transactionKey = "UpdateDerivedKeywordRule";
            returnValue = BeginTransaction(transactionKey);

            if (returnValue.IsSuccess)
            {
                try
                {
                    returnValue = UpdateInternal();

                    if (returnValue.IsSuccess)
                        returnValue = CommitTransaction(transactionKey);
                    else
                        returnValue += RollBackTransaction(transactionKey);
                }
                catch (Exception e)
                {
                    returnValue += RollBackTransaction(transactionKey);
                    returnValue += new Result(2032L, ResultSeverity.Error, e);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same pattern as Add around DeleteInternal, with error 2033 for a caught exception.
        /// </summary>
        public override Result Delete()
        {
            Result returnValue = Result.Success;
            string transactionKey = "DeleteDerivedKeywordRule";
            returnValue = BeginTransaction(transactionKey);

            if (returnValue.IsSuccess)
            {
                try
                {
                    returnValue = DeleteInternal();

                    if (returnValue.IsSuccess)
                        returnValue = CommitTransaction(transactionKey);
                    else
                        returnValue += RollBackTransaction(transactionKey);
                }
                catch (Exception e)
                {
                    returnValue += RollBackTransaction(transactionKey);
                    returnValue += new Result(2033L, ResultSeverity.Error, e);
                }
            }
            return returnValue;
        }
        #endregion

    }
}
