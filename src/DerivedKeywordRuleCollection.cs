/*
 * Applies a batch of edits to a set of derived keyword rules. Members whose keys appear in the
 * edited list are modified, members with key 0 are created, and afterward the rules whose keys are
 * in the deleted list are loaded and removed. Each modify, create and remove call runs in its own
 * transaction, and the first failure stops the rest of the batch.
 */
using System;
using System.Runtime.Serialization;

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
	public class DerivedKeywordRuleCollection : DerivedKeywordRuleCollectionBase, IDerivedKeywordRuleCollection
	{
		#region Constructor
		public DerivedKeywordRuleCollection(){}
		public DerivedKeywordRuleCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context){}
		#endregion

        /// <summary>
        /// Both lists must be non-null, since their Count is read. Members with a nonzero key that
        /// is not in the edited list are left alone, and the edited check comes first. Example:
        /// members with keys 5, 0 and 7, edited list [5] and deleted list [9] give: rule 5 is
        /// modified, the new rule is created, 7 is skipped, then key 9 is loaded and removed.
        /// </summary>
        public Result ManageDerivedKeywordRules(System.Collections.ArrayList p_arrListDeletedRule, System.Collections.ArrayList p_arrListEditedRule)
        {
            Result returnValue = Result.Success;

            foreach (IDerivedKeywordRule derivedKeywordRule in this)
            {
                if (p_arrListEditedRule.Count > 0 && p_arrListEditedRule.Contains(derivedKeywordRule.DerivedKeywordRuleKey))
                {
                    returnValue += derivedKeywordRule.ModifyDerivedKeywordRule();
                    // The first failure stops the loop over the collection, and the deletions
                    // below are then skipped too; ModifyDerivedKeyword rolls back the whole change.
                    if (!returnValue.IsSuccess) break;
                }
                else if (derivedKeywordRule.DerivedKeywordRuleKey.Equals(0))
                {
                    returnValue += derivedKeywordRule.CreateDerivedKeywordRule();
                    if (!returnValue.IsSuccess) break;
                }
            }

            if (p_arrListDeletedRule.Count > 0)
            {
                // One component is reused for every deleted key and is cleared before each key is
                // assigned and loaded.
                IDerivedKeywordRule dkrObject = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRule", UserInfo) as IDerivedKeywordRule;
                if (dkrObject != null)
                {
                    for (int ctr = 0; ctr < p_arrListDeletedRule.Count; ctr++)
                    {
                        returnValue += dkrObject.Clear();
                        if (returnValue.IsSuccess)
                        {
                            Result loadResult = Result.Success;
                            dkrObject.DerivedKeywordRuleKey = Converter.CastToInt(p_arrListDeletedRule[ctr]);
                            loadResult += dkrObject.LoadByKey();
                            returnValue += loadResult;
                            if (loadResult.IsSuccess)
                            {
                                // A key with no stored row is skipped without an error.
                                if (!loadResult.IsNoDataFound)
                                    returnValue += dkrObject.RemoveDerivedKeywordRule();
                            }
                            else
                            {
                                returnValue += new Result(this, 6930999L, ResultSeverity.Error, "DerivedKeywordRule object Load Fail in ManageDerivedKeywordRules.");
                            }
                            // The first failed load or removal stops the remaining deletions; the caller's
                            // rollback undoes earlier ones.
                            if (!returnValue.IsSuccess) break;
                        }
                    }
                }
                else
                {
                    returnValue += new Result(this, 6930998L, ResultSeverity.Error, "Unable to allocate memory for DerivedKeywordRule object in ManageDerivedKeywordRules.");
                }
            }
            return returnValue;
        }
    }
}
