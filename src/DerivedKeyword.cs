using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.UserServices;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Home of the DerivedKeyword component.
	/// Derived Keyword table holds the name and category information about the Derived Keywords.
	/// </summary>
	[Serializable()]
	public class DerivedKeyword : DerivedKeywordBase, IDerivedKeyword
	{
		/// <summary>
		/// Default Constructor used for serialization and by client/server configuration applications.
		/// </summary> 
		public DerivedKeyword() 
		{
		}

		/// <summary>
		/// Method to support Serialiazation of keys.
		/// This method should not be used in code. This is only for the .Net framework.
		///  It should only be used by a remoting formatter during serialization.
		/// Use the alternative constructor that takes a user info if your are creating this object from within code.
		/// </summary>
		public DerivedKeyword(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		}
		#region Public Methods

		/// <summary>
		/// Add the Derived Keyword.
		/// </summary>
		/// <remarks>
		/// <pre>
		/// DerivedKeyword.AddDerivedKeyword gets called in the Derived Keyword Attribute-Rule screen when
		///  1. 'New' option is chosen from the Derived Keyword Category treeview
		/// </pre>
		/// </remarks>
		/// <returns>A result object.</returns>
        [Obsolete("This method has been deprecated, use the Add method")]
		public Result AddDerivedKeyword()
		{
			return Add();
		}

		/// <summary>
		/// Create the Derived Keyword along with its rules.
		/// </summary>
		/// <remarks>
		/// <pre>
		/// DerivedKeyword.CreateDerivedKeyword gets called in the Derived Keyword Attribute-Rule screen when
		///  1. 'Save' option is chosen from the Derived Keyword Category treeview
		/// </pre>
		/// </remarks>
		/// <returns>A result object.</returns>
		public Result CreateDerivedKeyword(string p_sDerivedKeywordName)
		{
			//define the variables
			Result resReturn = Result.Success;
			// The same text names the transaction in Begin, Commit and RollBack, so all three
			// calls must pass this one value.
			string sFunction = "CreateDerivedKeyword";
			bool bIsDuplicate = false;
			//check if the keyword name is unique
			resReturn += Keyword.IsDuplicate(1, p_sDerivedKeywordName, out bIsDuplicate);
			if(resReturn.IsSuccess)
			{
				if(!bIsDuplicate)
				{
					//begin the transaction
					resReturn += BeginTransaction(sFunction);
					if(resReturn.IsSuccess)
					{
						//Keyword is empty, so create the instance and save.
                        IDerivedKeywordRuleCollection oRuleColl = DerivedKeywordRules;
						// Placeholder details key so the keyword row can be added before the
						// derived keyword exists; it is replaced with the real key once Add has
						// run.
						Keyword.DetailsKey = 1;
						Keyword.Name = p_sDerivedKeywordName;
						Keyword.Type = KewordType.Dynamic;
						resReturn += Keyword.Add();
						if(resReturn.IsSuccess)
						{
							// Add opens its own named transaction inside the one begun above.
							resReturn += Add();
						}

						if(resReturn.IsSuccess)
						{
							// DerivedKeywordKey is only known after Add, so the keyword is written
							// twice: first with the placeholder, then with this key.
							Keyword.DetailsKey = DerivedKeywordKey;
							resReturn += Keyword.Update();
						}
						if(resReturn.IsSuccess)
						{
							foreach(IDerivedKeywordRule oRule in oRuleColl)
							{
								// Each rule is pointed at the new key before it is saved; the loop
								// stops at the first failure so the rollback below undoes every
								// rule already written.
								oRule.DerivedKeyword.DerivedKeywordKey = DerivedKeywordKey;
								resReturn += oRule.CreateDerivedKeywordRule();
								if(!resReturn.IsSuccess)
								{
									break;
								}
							}
						}
						// Any failure from the keyword, the derived keyword or a rule rolls back
						// all of them together.
						if(resReturn.IsSuccess)
						{
							resReturn += CommitTransaction(sFunction);
						}
						else
						{
							resReturn += RollBackTransaction(sFunction);
						}
					}
				}
				else
				{
					resReturn += new Result(this, 6922998, ResultSeverity.Error,"Duplicate Keyword Name found in CreateDerivedKeyword");
				}
				
			}
			return resReturn;
		}

		/// <summary>
		/// Delete the Derived Keyword.
		/// </summary>
		/// <remarks>
		/// <pre>
		/// DerivedKeyword.DeleteDerivedKeyword gets called in the Derived Keyword Attribute-Rule screen when
		///  1. 'Delete' option is chosen from the Derived Keyword Category treeview
		/// </pre>
		/// </remarks>
		/// <returns> A result object. </returns>
        [Obsolete("This method has been deprecated, use the Delete method")]
		public Result DeleteDerivedKeyword()
		{
			return Delete();
		}

		/// <summary>
		/// Modify the Derived Keyword along with its rules.
		/// </summary>
		/// <remarks>
		/// <pre>
		/// DerivedKeyword.ModifyDerivedKeyword gets called in the Derived Keyword Attribute-Rule screen when
		///  1. 'Save' option is chosen from the Derived Keyword Category treeview
		/// </pre>
		/// </remarks>
		/// <returns> A result object. </returns>
		public Result ModifyDerivedKeyword(ArrayList p_arrListDeletedRule, 
											ArrayList p_arrListEditedRule, 
											string p_sDerivedKeywordName)
		{
			//define the variables
			Result resReturn = Result.Success;
			string sFunction = "ModifyDerivedKeyword";
			bool bIsDuplicate = false;
			//check if the keyword name is unique
            resReturn += Keyword.IsDuplicate(Keyword.KeywordKey, p_sDerivedKeywordName, out bIsDuplicate);
			if(resReturn.IsSuccess)
			{
				if(!bIsDuplicate)
				{
					//begin the transaction
					resReturn += BeginTransaction(sFunction);
					if(resReturn.IsSuccess)
					{
						//create the instance
                        IDerivedKeywordRuleCollection oRuleColl = DerivedKeywordRules;
						//set the name and type
						Keyword.Name = p_sDerivedKeywordName;
						Keyword.Type = KewordType.Dynamic;
						resReturn += Keyword.Update();
						if(resReturn.IsSuccess)
						{
							// Deleted and edited rules are applied before this record is updated,
							// and inside the same transaction, so a rule failure leaves the name
							// unchanged.
							resReturn += oRuleColl.ManageDerivedKeywordRules(p_arrListDeletedRule, p_arrListEditedRule);
						}
						if(resReturn.IsSuccess)
						{
							resReturn += Update();
						}
						if(resReturn.IsSuccess)
						{
							resReturn += CommitTransaction(sFunction);
						}
						else
						{
							resReturn += RollBackTransaction(sFunction);
						}
					}
				}
				else
				{
					// Same error code as in CreateDerivedKeyword, so callers handle a duplicate
					// the same way from either method.
					resReturn += new Result(this, 6922998, ResultSeverity.Error,"Duplicate Keyword Name found in ModifyDerivedKeyword");
				}
			}
			return resReturn;
		}

		/// <summary>
		///		Delete the Derived Keyword, Deletes all the rules associated with the Derived Keyword.
		/// </summary>
		public Result RemoveDerivedKeyword()
		{
			//define variables
			Result resReturn = Result.Success;
			string sFunction = "RemoveDerivedKeyword";

			//begin the transaction
			resReturn += BeginTransaction(sFunction);
			if(resReturn.IsSuccess)
			{
                //load the rules associated with the derived keyword
                IDerivedKeywordRuleCollection oRuleColl = DerivedKeywordRules;
				//delete the rules one by one
				foreach(IDerivedKeywordRule oRule in oRuleColl)
				{
					resReturn += oRule.RemoveDerivedKeywordRule();
					if(!resReturn.IsSuccess)
					{
						break;
					}
				}
				// The keyword key is read before Delete, while this record still refers to it.
				int iKeywordKey = Keyword.KeywordKey;
				if(resReturn.IsSuccess)
				{
					//Delete the derived keyword from the derived keyword table
					resReturn += Delete();
				}
				if(resReturn.IsSuccess)
				{
                    //Delete the keyword from keyword table
					IKeywordSetup oKeyword;
					Result oReturn;
					// A fresh keyword component is loaded by key so the keyword row is deleted on
					// its own, apart from this record.
					oKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserInfo) as IKeywordSetup;
					if(oKeyword != null)
					{
						oReturn = Result.Success;
						oKeyword.KeywordKey = iKeywordKey;
						oReturn += oKeyword.Load();
						resReturn += oReturn;
						if(oReturn.IsSuccess)
						{
							//check if the load was succesful, if success and there are no records to load, dont try to delete!
							if(!oReturn.IsNoDataFound)
							{
								//otherwise proceed to delete
								resReturn += oKeyword.Delete();
							}
						}
						else
						{
							resReturn += new Result(this, 6922999, ResultSeverity.Error, "Unable to Load Keyword object in RemoveDerivedKeyword.");
						}
					}
					else
					{
						resReturn += new Result(this, 6922996, ResultSeverity.Error, "Unable to allocate memory for Keyword object in RemoveDerivedKeyword");
					}
				}
				if(resReturn.IsSuccess)
				{
					resReturn += CommitTransaction(sFunction);
				}
				else
				{
					resReturn += RollBackTransaction(sFunction);
				}
			}

			return resReturn;
		}

		/// <summary>
		/// Update the Derived Keyword.
		/// </summary>
		/// <remarks>
		/// <pre>
		/// DerivedKeyword.UpdateDerivedKeyword gets called in the Derived Keyword Attribute-Rule screen when
		///  1. On-Screen object validation & error-handling
		/// </pre>
		/// </remarks>
		/// <returns>A result object.</returns>
        [Obsolete("This method has been deprecated, use the Update method")]
		public Result UpdateDerivedKeyword()
		{
			return Update();
		}

		/// <summary>
		///		Loads the rules in the DerivedKeywordRules collection in the sequenced order(in the execution order).
		/// </summary>
		public Result LoadRulesInExecutionOrder()
		{
            Result resReturn = Result.Success;

            // Ordering by ascending Order gives execution order; the collection filter is set only
            // after the order succeeds.
            resReturn += DerivedKeywordRules.SetOrderBy("Order", OrderByDirection.Ascending);
            if (resReturn.IsSuccess)
            {
                // Assigning the key selects the rules for this derived keyword.
                DerivedKeywordRules.DerivedKeyword = DerivedKeywordKey;
            }
            return resReturn;
		}
		#endregion

		#region IComponent methods
		
		public override Result Add()
		{
			Result resReturn = Result.Success;
			const string sFunction = "AddDerivedKeyword";

			//begin the transaction
			resReturn = BeginTransaction(sFunction);
			if (resReturn.IsSuccess)
			{
				try
				{
					// A successful commit replaces the internal result rather than adding to it;
					// on failure the rollback result is added so the original error is kept.
					resReturn = AddInternal();
					if (resReturn.IsSuccess)
					{
						resReturn = CommitTransaction(sFunction);
					}
					else
					{
						resReturn += RollBackTransaction(sFunction);
					}
				}
				catch (Exception ex)
				{
					resReturn += RollBackTransaction(sFunction);
					resReturn += new Result(2031, ResultSeverity.Error, ex);
				}
			}
			return resReturn;
		}

		public override Result Update()
		{
			Result resReturn = Result.Success;
			const string sFunction = "UpdateDerivedKeyword";

			//begin the transaction
			resReturn = BeginTransaction(sFunction);
			if (resReturn.IsSuccess)
			{
				try
				{
					resReturn = UpdateInternal();
					if (resReturn.IsSuccess)
					{
						resReturn = CommitTransaction(sFunction);
					}
					else
					{
						resReturn += RollBackTransaction(sFunction);
					}
				}
				catch (Exception ex)
				{
					resReturn += RollBackTransaction(sFunction);
					// Same pattern as Add, with code 2032 for an exception.
					resReturn += new Result(2032, ResultSeverity.Error, ex);
				}
			}
			return resReturn;
		}

		public override Result Delete()
		{
			Result resReturn = Result.Success;
			const string sFunction = "DeleteDerivedKeyword";

			//begin the transaction
			resReturn = BeginTransaction(sFunction);
			if (resReturn.IsSuccess)
			{
				try
				{
					resReturn = DeleteInternal();
					if (resReturn.IsSuccess)
					{
						resReturn = CommitTransaction(sFunction);
					}
					else
					{
						resReturn += RollBackTransaction(sFunction);
					}
				}
				catch (Exception ex)
				{
					resReturn += RollBackTransaction(sFunction);
					// Same pattern as Add, with code 2033 for an exception.
					resReturn += new Result(2033, ResultSeverity.Error, ex);
				}
			}
			return resReturn;
		}
		#endregion
	}
}
