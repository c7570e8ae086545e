using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Xml.Schema;
using System.Xml.Serialization;
using Welririx.Core.Data;
using Welririx.Core.Data.Engine;
using Welririx.Core.Data.Loading;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Data.TableDef;
using Welririx.Core.Business;

namespace Welririx.Core.DataOutput
{
    /// <summary>
    /// Serializable implementation of <see cref="IKeywordRule" />.
    /// </summary>
    /// <seealso cref="Welririx.Core.DataOutput.KeywordRuleBase" />
    /// <seealso cref="IKeywordRule" />
    [Serializable]
    public partial class KeywordRule : KeywordRuleBase, IKeywordRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordRule"/> class.
        /// </summary>
        public KeywordRule()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeywordRule"/> class.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> containing the
        /// information required to serialize this instance.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/> 
        /// containing the source of the serialized stream associated with
        /// this instance.
        /// </param>
        public KeywordRule(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property InvokeMoniker.
        /// </summary>
        /// <value>
        /// String value representing the InvokeMoniker.
        /// </value>
        public string InvokeMoniker
        {
            get
            {
                // The moniker is ProductFamily and BusinessObject joined by a dot. For example,
                // "Family" and "Object" give "Family.Object".
                return ProductFamily + "." + BusinessObject;
            }
        }

        #endregion

        #region Non-Abstract Methods

        /// <summary>
        /// Adds a rule.
        /// </summary>
        /// <returns>
        /// The result of the operation.
        /// </returns>
        [Obsolete("This method has been deprecated, use the Add method")]
        public Result AddRule()
        {
            Result oResult;

            // Kept as a thin wrapper, so callers of the old name get the same transactional Add.
            oResult = Add();

            return oResult;
        }

        /// <summary>
        /// Checks for any duplicates before adding this rule.
        /// </summary>
        /// <returns>
        /// Returns Successful, if no duplicates were found, else returns
        /// a duplicate rule warning
        /// </returns>
        public Result CreateRule()
        {
            // Creates the rule and all of its RuleParameters as one unit. The steps are: duplicate
            // check, open the transaction, insert the rule, insert the parameters, then commit.
            // Any failure rolls everything back. A rule with the same name and parameters is
            // rejected with code 6928999.
            Result oResult = Result.Success;
            bool blnIsSameRuleExist = false;

            IKeywordRuleCollection oRuleCollection =
                    ServerApplication.NewComponent(
                    "Welririx.Core.DataOutput.KeywordRuleCollection", UserInfo) as IKeywordRuleCollection;

            if (oRuleCollection != null)
            {
                oResult += oRuleCollection.CheckForDuplicateRule(this, out blnIsSameRuleExist);
            }
            else
            {
                oResult += new Result(this, 6928997L,
                        ResultSeverity.Error, "Unable to create RuleCollection object.");
            }

            // The duplicate flag is read only when the lookup itself succeeded. If the collection
            // could not be created, the flag stays false and the earlier error is reported
            // instead.
            if (oResult.IsSuccess)
            {
                if (blnIsSameRuleExist)
                {
                    oResult += new Result(this, 6928999L,
                        ResultSeverity.Error, "Rule with same name and parameters already exists.");
                }
            }

            if (oResult.IsSuccess)
            {
                const string CTransactionScope = "CreateKeywordRule";
                // The Add calls on the rule and on each parameter open their own scopes, which
                // nest inside this one. Nothing is final until this outer scope is committed.
                oResult += base.BeginTransaction(CTransactionScope);

                if (oResult.IsSuccess)
                {
                    IRuleParameterCollection oParameterCollection = this.RuleParameters;

                    // The signature has to be computed before Add so that the inserted row already
                    // carries it. The parameters themselves are only stored later in this method.
                    Signature = GetRuleSignature();

                    oResult += this.Add();

                    if (oResult.IsSuccess)
                    {
                        foreach (IRuleParameter oParameter in oParameterCollection)
                        {
                            // Stops at the first parameter that fails. Any parameters already
                            // added are then undone by the rollback below, because they were
                            // written inside the CreateKeywordRule scope.
                            if (oResult.IsSuccess == false)
                            {
                                break;
                            }

                            // Each parameter is pointed at this rule's key only after this.Add()
                            // has succeeded, because that is when RuleKey holds the stored rule's
                            // key. If this moves above Add, the parameters would be linked with
                            // whatever key the rule had before it was inserted.
                            oParameter.Rule.RuleKey = this.RuleKey;
                            oResult += oParameter.Add();
                        }
                    }

                    if (oResult.IsSuccess)
                    {
                        oResult += base.CommitTransaction(CTransactionScope);
                    }
                    else
                    {
                        oResult += base.RollBackTransaction(CTransactionScope);
                    }
                }
            }

            return oResult;
        }

        /// <summary>
        /// Deletes a rule.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        [Obsolete("This method has been deprecated, use the Delete method")]
        public Result DeleteRule()
        {
            Result oResult;

            oResult = Delete();

            return oResult;
        }

        /// <summary>
        /// Modify rule method
        /// </summary>
        /// <param name="p_arrDeleteRuleParameterKey"> Delete id for a Rule Parameter</param>
        /// <returns>Result indicating whether the methods was successful</returns>
        public Result ModifyRule(ArrayList p_arrDeleteRuleParameterKey)
        {
            // Updates the rule and changes its parameters in one transaction. The parameter
            // changes are existing ones updated, new ones added, and listed keys deleted. The
            // duplicate check is the same one CreateRule uses, with code 6928999.
            Result oResult = Result.Success;
            bool blnIsSameRuleExist = false;

            IKeywordRuleCollection oRuleCollection =
                ServerApplication.NewComponent(
                    "Welririx.Core.DataOutput.KeywordRuleCollection", UserInfo) as IKeywordRuleCollection;

            if (oRuleCollection != null)
            {
                oResult += oRuleCollection.CheckForDuplicateRule(this, out blnIsSameRuleExist);
            }
            else
            {
                oResult += new Result(this, 6928997L,
                        ResultSeverity.Error, "Unable to create RuleCollection object.");
            }

            if (oResult.IsSuccess)
            {
                if (blnIsSameRuleExist)
                {
                    oResult += new Result(this, 6928999L,
                        ResultSeverity.Error, "Rule with same name and parameters already exists.");
                }
            }

            if (oResult.IsSuccess)
            {
                const string CTransactionScope = "ModifyKeywordRule";
                oResult += base.BeginTransaction(CTransactionScope);

                if (oResult.IsSuccess)
                {
                    foreach (IRuleParameter oParameter in this.RuleParameters)
                    {
                        if (oResult.IsSuccess == false)
                        {
                            break;
                        }
                        IRuleParameter updatedParameter = null;
                        // A RuleParameterKey above 1 is taken to mean the parameter already
                        // exists, so it is reloaded and overwritten. A key of 0 or 1 is treated as
                        // a new parameter and added under this rule.
                        if (oParameter.RuleParameterKey > 1)
                        {
                            updatedParameter = ServerApplication.NewComponent("Welririx.Core.DataOutput.RuleParameter", UserInfo) as IRuleParameter;

                            if (updatedParameter != null)
                            {
                                // A fresh component is loaded by key and given only the editable
                                // fields. This way, stored fields that are not copied here keep
                                // their database values.
                                updatedParameter.RuleParameterKey = oParameter.RuleParameterKey;
                                var loadByKeyResult = updatedParameter.LoadByKey();
                                oResult += loadByKeyResult;

                                if (loadByKeyResult.IsSuccess)
                                {
                                    // A successful load that finds no row is still an error.
                                    // Without this check, Update would run against an empty
                                    // component.
                                    if (!loadByKeyResult.IsNoDataFound)
                                    {
                                        updatedParameter.DisplayName = oParameter.DisplayName;
                                        updatedParameter.DataType = oParameter.DataType;
                                        updatedParameter.Comments = oParameter.Comments;
                                        updatedParameter.Order = oParameter.Order;
                                        // The parameter is re-pointed at this rule. That keeps it
                                        // attached even if it was loaded with a different RuleKey.
                                        updatedParameter.Rule.RuleKey = RuleKey;
                                        oResult += updatedParameter.Update();
                                    }
                                    else
                                    {
                                        oResult += new Result(this, 6932999L,
                                                              ResultSeverity.Error,
                                                              "Unable to find RuleParameter for RuleParameterKey " + oParameter.RuleParameterKey + " in ModifyRule().");
                                    }
                                }
                                else
                                {
                                    oResult += new Result(this, 6932998L,
                                                          ResultSeverity.Error,
                                                          "Unable to load RuleParameter for RuleParameterKey " + oParameter.RuleParameterKey + " ModifyRule().");
                                }
                            }
                            else
                            {
                                oResult += new Result(this, 6932997L,
                                                      ResultSeverity.Error,
                                                      "Unable to create RuleParameter object.");
                            }
                        }
                        else
                        {
                            oParameter.Rule.RuleKey = RuleKey;
                            oResult += oParameter.Add();
                        }
                    }

                    if (oResult.IsSuccess)
                    {
                        // Deletions run only after every kept or new parameter was saved, and
                        // inside the same transaction. A failed delete therefore also rolls back
                        // the updates above.
                        oResult += RemoveRuleParameter(p_arrDeleteRuleParameterKey);
                    }

                    if (oResult.IsSuccess)
                    {
                        // The signature is rebuilt after the parameter changes so the stored text
                        // matches the parameters as modified. Parameters deleted by key are not in
                        // RuleParameters, so they are not part of it.
                        Signature = GetRuleSignature();
                        oResult += this.Update();
                    }

                    if (oResult.IsSuccess)
                    {
                        oResult += base.CommitTransaction(CTransactionScope);
                    }
                    else
                    {
                        oResult += base.RollBackTransaction(CTransactionScope);
                    }
                }
            }
            return oResult;
        }

        /// <summary>
        /// Method to delete the rule and all its parameters
        /// </summary>
        /// <returns> Result indicating whether the method was successful</returns>
        public Result RemoveRule()
        {
            // Deletes every parameter before the rule itself, all under one scope. A failure
            // part-way rolls back the parameter deletes as well.
            Result oResult = Result.Success;
            const string CTransactionScope = "RemoveKeywordRule";

            oResult += base.BeginTransaction(CTransactionScope);

            if (oResult.IsSuccess)
            {
                foreach (IRuleParameter oParameter in this.RuleParameters)
                {
                    if (oResult.IsSuccess == false)
                    {
                        break;
                    }
                    oResult += oParameter.Delete();
                }
                if (oResult.IsSuccess)
                {
                    oResult += this.Delete();
                }
                if (oResult.IsSuccess)
                {
                    oResult += base.CommitTransaction(CTransactionScope);
                }
                else
                {
                    oResult += base.RollBackTransaction(CTransactionScope);
                }
            }
            return oResult;
        }

        /// <summary>
        /// Updates a rule.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        [Obsolete("This method has been deprecated, use the Update method")]
        public Result UpdateRule()
        {
            Result oResult;

            oResult = Update();

            return oResult;
        }

        /// <summary>
        ///     Method to create the business methods
        /// </summary>
        /// <param name="p_dtRules">
        /// Datatable with data to build business methods
        /// </param>
        /// <param name="p_dtRuleParameters">data table with method parameter data</param>
        /// <param name="p_arrDuplicates">arraylist with list of duplicate methods</param>
        /// <returns>result</returns>
        public Result CreateBOMethods(DataTable p_dtRules, 
                    DataTable p_dtRuleParameters, out ArrayList p_arrDuplicates)
        {
            // Creates one rule per row of p_dtRules by reusing this same instance. Each row's
            // parameters are the rows of p_dtRuleParameters with a matching gcKey. The names of
            // rows rejected as duplicates are returned in p_arrDuplicates.
            Result oResult = Result.Success;
            ArrayList arrDuplicates = new ArrayList();
            IRuleParameter oParameter;

            if (this != null)
            {
                foreach (DataRow drRule in p_dtRules.Rows)
                {
                    // This instance is reused for every row, so parameters from the previous row
                    // have to be cleared. Otherwise they would be saved again under the next rule.
                    RuleParameters.Clear();
                    
                    this.Name = Converter.CastToString(drRule["gcMethodName"]);
                    // Enum.Parse throws if gcDataType is not a KeywordDataType member name, which
                    // ends the whole loop. It is case-sensitive in this overload.
                    this.DataType = (KeywordDataType)Enum.Parse
                                        (typeof(KeywordDataType), 
                                        Converter.CastToString(drRule["gcDataType"]));
                    this.Category = Converter.CastToString(drRule["gcMethodCategory"]);
                    this.Comments = Converter.CastToString(drRule["gcMethodComments"]);
                    // Name and Method both come from gcMethodName, so the method invoked always
                    // has the rule's own name.
                    this.Method = Converter.CastToString(drRule["gcMethodName"]);
                    this.ProductFamily = Converter.CastToString(drRule["gcProductFamily"]);
                    this.BusinessObject = Converter.CastToString(drRule["gcBusinessObject"]);

                    foreach (DataRow drParameter in p_dtRuleParameters.Rows)
                    {
                        // A component is created for every parameter row, and only the ones whose
                        // gcKey matches the current rule row are filled and added.
                        oParameter = ServerApplication.NewComponent(
                            "Welririx.Core.DataOutput.RuleParameter", UserInfo) as IRuleParameter;

                        if (oParameter != null)
                        {
                            if (Converter.CastToInt(drRule["gcKey"]) 
                                    == Converter.CastToInt(drParameter["gcKey"]))
                            {
                                oParameter.DisplayName = 
                                    Converter.CastToString(drParameter["gcParameterName"]);
                                oParameter.DataType = (KeywordDataType)Enum.Parse
                                (typeof(KeywordDataType), 
                                Converter.CastToString(drParameter["gcDataType"]));
                                oParameter.Comments = 
                                    Converter.CastToString(drParameter["gcParameterComments"]);
                                oParameter.Order = 
                                    Converter.CastToInt(drParameter["gcParameterOrder"]);
                                oResult += this.RuleParameters.Add(oParameter);
                            }
                        }
                        else
                        {
                            oResult += new Result(this, 6932997L,
                                ResultSeverity.Error, "Unable to create RuleParameter object.");
                        }
                    }
                    // oResult collects results across all rows. An error in one row stays in the
                    // returned result even when later rows succeed.
                    Result oRowResult = this.CreateRule();
                    oResult += oRowResult;
                    if (!oRowResult.IsSuccess)
                    {
                        // Only the 6928999 duplicate code of this row records the name. Other
                        // failures go into oResult alone.
                        if (oRowResult.Code == 6928999L)
                        {
                            arrDuplicates.Add(Name);
                        }
                    }
                }
            }
            else
            {
                oResult += new Result(this, 6928997L,
                    ResultSeverity.Error, "Unable to create Rule object");
            }
            p_arrDuplicates = arrDuplicates;
            return oResult;
        }

        /// <summary>
        /// Concat a string1 and string2.
        /// </summary>
        /// <param name="string1">string value</param>
        /// <param name="string2">string value</param>
        /// <returns>concatenated </returns>
        public string ConcatString(string string1, string string2)
        {
            string returnValue = NullDefault.StringDefault;

            try
            {
                // String + treats a null operand as empty, so one null argument gives the other
                // string.
                returnValue = string1 + string2;
            }
            catch (Exception)
            {
                return NullDefault.StringDefault;
            }
            return returnValue;
        }

        /// <summary>
        /// Concatenate a string1 and string2
        /// </summary>
        /// <param name="string1">decimal value</param>
        /// <param name="string2">decimal value</param>
        /// <returns>concatenated </returns>
        public string ConcatString(decimal string1, decimal string2)
        {
            string returnValue = NullDefault.StringDefault;

            try
            {
                // Numbers are turned into text through Converter before they are joined. For
                // example, 1 and 2 give "12", not 3.
                var left = Converter.CastToString(string1);
                var right = Converter.CastToString(string2);
                returnValue = left + right;
            }
            catch (Exception)
            {
                return NullDefault.StringDefault;
            }

            return returnValue;
        }

        /// <summary>
        /// Concatenate a string1 and string2
        /// </summary>
        /// <param name="string1">double value</param>
        /// <param name="string2">double value</param>
        /// <returns>concatenated </returns>
        public string ConcatString(double string1, double string2)
        {
            string returnValue = NullDefault.StringDefault;

            try
            {
                var left = Converter.CastToString(string1);
                var right = Converter.CastToString(string2);
                returnValue = left + right;
            }
            catch (Exception)
            {
                return NullDefault.StringDefault;
            }

            return returnValue;
        }

        /// <summary>
        /// Padding a source String to left Fill in the passed Pad argument.
        /// </summary>
        /// <param name="source">String Source</param>
        /// <param name="maxLength">Fill length</param>
        /// <param name="padCharacter">Fill String</param>
        /// <returns>Padded String</returns>
        public string LeftPad(string source, int maxLength, string padCharacter)
        {
            string returnValue = NullDefault.StringDefault;

            // The pad string is repeated whole as many times as fits, then cut to fill the rest.
            // For example, "42", length 7, pad "ab": the gap is 5, so 2 whole copies plus "a" give
            // "ababa42". An empty pad, or a source already at least maxLength long, returns the
            // source unchanged.
            if (padCharacter.Length == 0)
            {
                return source;
            }

            if ((maxLength - source.Length) <= 0)
            {
                return source;
            }

            int numberOfPads = (maxLength - source.Length) / padCharacter.Length;
            int remainingNumberOfPads = (maxLength - source.Length) % padCharacter.Length;

            for (int paddingCount = 0; paddingCount < numberOfPads; paddingCount++)
            {
                returnValue += padCharacter;
            }

            returnValue = returnValue + padCharacter.Substring(0, remainingNumberOfPads) + source;

            return returnValue;
        }

        /// <summary>
        /// Padding a source String to left Fill in the passed Pad argument.
        /// </summary>
        /// <param name="source">String Source</param>
        /// <param name="maxLength">Fill length</param>
        /// <param name="padCharacter">Fill character</param>
        /// <returns>Padded String</returns>
        public string LeftPad(string source, int maxLength, char padCharacter)
        {
            // String.PadLeft returns the source unchanged when maxLength is not greater than its
            // length, and throws when maxLength is negative.
            return source.PadLeft(maxLength, padCharacter);
        }

        /// <summary>
        /// Padding a source String to right. Fill in the passed Pad argument.
        /// </summary>
        /// <param name="source">The string to pad.</param>
        /// <param name="maxLength">The desired length of the string.</param>
        /// <param name="padCharacter">The character with which to pad the string.</param>
        /// <returns>the padded string</returns>
        public string RightPad(string source, int maxLength, string padCharacter)
        {
            string returnValue = NullDefault.StringDefault;

            // Same rule as LeftPad, but the padding goes after the source. For example, "42",
            // length 7, pad "ab" gives "42ababa".
            if (padCharacter.Length == 0)
            {
                return source;
            }

            if ((maxLength - source.Length) <= 0)
            {
                return source;
            }

            int numberOfPads = (maxLength - source.Length) / padCharacter.Length;
            int remainingNumberOfPads = (maxLength - source.Length) % padCharacter.Length;

            for (int paddingCount = 0; paddingCount < numberOfPads; paddingCount++)
            {
                returnValue += padCharacter;
            }

            returnValue = source + returnValue + padCharacter.Substring(0, remainingNumberOfPads);

            return returnValue;
        }

        /// <summary>
        /// Padding a source String to Right Fill in the passed Pad argument.
        /// </summary>
        /// <param name="source">String Source</param>
        /// <param name="maxLength">Fill length</param>
        /// <param name="padCharacter">Fill character</param>
        /// <returns>Padded String</returns>
        public string RightPad(string source, int maxLength, char padCharacter)
        {
            return source.PadRight(maxLength, padCharacter);
        }

        /// <summary>
        /// Method that returns a center justification string when source string is
        /// given padString is on the left
        /// </summary>
        /// <param name="source">the string to justify</param>
        /// <param name="maxLength">the length the string will be</param>
        /// <param name="padString">the string with which the space will be padded</param>
        /// <returns>Center justified string</returns>
        public string CenterPadL(string source, int maxLength, string padString)
        {
            string returnValue = string.Empty;
            int rightNumSpaces; // number of spaces on the right of view
            if (source.Length < maxLength)
            {
                // The odd extra character goes on the left. For example, "ab", length 7, pad "*":
                // 2 go on the right and 3 on the left, giving "***ab**".
                rightNumSpaces = (maxLength - source.Length) / 2;

                returnValue = LeftPad(source, maxLength - rightNumSpaces, padString);
                // The right side is padded by a count relative to the already left-padded length.
                // That keeps the two sides independent of each other.
                returnValue = RightPad(returnValue, (returnValue.Length + rightNumSpaces), padString);
            }
            else
            {
                returnValue = source;
            }

            return returnValue;
        }

        /// <summary>
        /// Method that returns a center justification string when source string is
        /// given padString is on the left
        /// </summary>
        /// <param name="source">the string to justify</param>
        /// <param name="maxLength">the length the string will be</param>
        /// <param name="padCharacter">the character with which the space will be padded</param>
        /// <returns>Center justified string</returns>
        public string CenterPadL(string source, int maxLength, char padCharacter)
        {
            string returnValue = string.Empty;
            int rightNumSpaces; // number of spaces on the right of view
            if (source.Length < maxLength)
            {
                // Same split as the string form: for "ab" in 7 this gives "***ab**".
                rightNumSpaces = (maxLength - source.Length) / 2;

                returnValue = LeftPad(source, maxLength - rightNumSpaces, padCharacter);
                returnValue = RightPad(returnValue, (returnValue.Length + rightNumSpaces), padCharacter);
            }
            else
            {
                returnValue = source;
            }

            return returnValue;
        }

        /// <summary>
        /// Method that returns a center justification string when source string is
        /// given padString is on the right
        /// </summary>
        /// <param name="source">the string to justify</param>
        /// <param name="maxLength">the length the string will be</param>
        /// <param name="padCharacter">the string with which the space will be padded</param>
        /// <returns>Center justified string</returns>
        public string CenterPadR(string source, int maxLength, string padCharacter)
        {
            string returnValue = string.Empty;
            int rightNumSpaces; // number of spaces on the right of view
            if (source.Length < maxLength)
            {
                // The odd extra character goes on the right. For example, "ab", length 7, pad "*":
                // 3 go on the right and 2 on the left, giving "**ab***".
                rightNumSpaces = ((maxLength - source.Length) / 2) +
                                    ((maxLength - source.Length) % 2);

                returnValue = LeftPad(source, maxLength - rightNumSpaces, padCharacter);
                returnValue = RightPad(returnValue, (returnValue.Length + rightNumSpaces), padCharacter);
            }
            else
            {
                returnValue = source;
            }

            return returnValue;
        }

        /// <summary>
        /// Method that returns a center justification string when source string is
        /// given padString is on the right
        /// </summary>
        /// <param name="source">the string to justify</param>
        /// <param name="maxLength">the length the string will be</param>
        /// <param name="padCharacter">the character with which the space will be padded</param>
        /// <returns>Center justified string</returns>
        public string CenterPadR(string source, int maxLength, char padCharacter)
        {
            string returnValue = string.Empty;
            int rightNumSpaces; // number of spaces on the right of view
            if (source.Length < maxLength)
            {
                // Same split as the string form: for "ab" in 7 this gives "**ab***".
                rightNumSpaces = ((maxLength - source.Length) / 2) +
                                    ((maxLength - source.Length) % 2);

                returnValue = LeftPad(source, maxLength - rightNumSpaces, padCharacter);
                returnValue = RightPad(returnValue, (returnValue.Length + rightNumSpaces), padCharacter);
            }
            else
            {
                returnValue = source;
            }

            return returnValue;
        }

        /// <summary>
        /// Replacing a source string oldCharacter with empty spaces of 
        /// count numOfBlanks.
        /// </summary>
        /// <param name="source">source string</param>
        /// <param name="oldCharacter">Character to be replaced</param>
        /// <param name="numOfBlanks">integer indicating the times to replace</param>
        /// <returns>replaced string</returns>
        public string Replace(string source, string oldCharacter, int numOfBlanks)
        {
            // A numOfBlanks of 0 or less builds an empty string, so every match is removed instead
            // of replaced. An empty oldCharacter makes String.Replace throw.
            string newCharacter = string.Empty;
            for (int count = 0; count < numOfBlanks; count++)
            {
                newCharacter += " ";
            }
            return source.Replace(oldCharacter, newCharacter);
        }

        /// <summary>
        /// Replacing a source string oldCharacter with a new string
        /// </summary>
        /// <param name="source">source string</param>
        /// <param name="oldCharacter">Character to be replaced</param>
        /// <param name="newCharacter">character to be replaced by</param>
        /// <returns>replaced string</returns>
        public string ReplaceCharacter(string source, string oldCharacter, string newCharacter)
        {
            return source.Replace(oldCharacter, newCharacter);
        }

        /// <summary>
        /// Replacing a source string oldCharacter with a new character
        /// </summary>
        /// <param name="source">source string</param>
        /// <param name="oldCharacter">Character to be replaced</param>
        /// <param name="newCharacter">character to be replaced by</param>
        /// <returns>replaced string</returns>
        public string ReplaceCharacter(string source, char oldCharacter, char newCharacter)
        {
            return source.Replace(oldCharacter, newCharacter);
        }

        /// <summary>
        /// Gets a substring from a source string up until the length given
        /// </summary> 
        /// <param name="source">the original string</param>
        /// <param name="startIndex">start index in the string</param>
        /// <param name="length">the length to extract</param>
        /// <returns>A substring consisting of the length passed from the original string</returns>
        public string Substring(string source, int startIndex, int length)
        {
            // Throws when startIndex or length falls outside the source.
            return source.Substring(startIndex, length);
        }

        /// <summary>
        /// Method that returns an upper case string when passed string
        /// </summary>
        /// <returns>an upper case string</returns>
        public string ToUpper(string source)
        {
            // ToUpper uses the current culture's casing rules.
            return source.ToUpper();
        }

        /// <summary>
        /// Gets the length of a string
        /// </summary>
        /// <param name="source">the string from which we will get the length</param>
        /// <returns>the length of the string</returns>
        public int Length(string source)
        {
            return source.Length;
        }

        /// <summary>
        /// Removes all leading and trailing white-space characters from the original string
        /// </summary>
        /// <param name="source">the original string</param>
        /// <returns>a string without any leading or trailing white spaces</returns>
        public string Trim(string source)
        {
            return source.Trim();
        }

        /// <summary>
        /// Removes any leading white spaces from the original string
        /// </summary>
        /// <param name="source">the original string</param>
        /// <returns>a string without any leading white spaces</returns>
        public string TrimStart(string source)
        {
            return source.TrimStart();
        }

        /// <summary>
        /// Removes any trailing white spaces from the original string
        /// </summary>
        /// <param name="source">the original string</param>
        /// <returns>a string without any trailing white spaces</returns>
        public string TrimEnd(string source)
        {
            return source.TrimEnd();
        }

        /// <summary>
        /// Converts a double to string value.
        /// </summary>
        /// <param name="source">
        /// Double parameter to be converted to a pure string value.
        /// </param>
        /// <returns>
        /// The converted string value.
        /// </returns>
        public string DoubleToString(double source)
        {
            return Converter.CastToString(source);
        }

        /// <summary>
        /// Converts a decimal to string value.
        /// </summary>
        /// <param name="source">
        /// Decimal parameter to be converted to a pure string value.
        /// </param>
        /// <returns>
        /// The converted string value.
        /// </returns>
        public string DecimalToString(decimal source)
        {
            return Converter.CastToString(source);
        }

        /// <summary>
        /// Converts a integer to string value.
        /// </summary>
        /// <param name="source">
        /// Intenger parameter to be converted to a pure string value.
        /// </param>
        /// <returns>
        /// The converted string value.
        /// </returns>
        public string IntegerToString(int source)
        {
            return Converter.CastToString(source);
        }

        /// <summary>
        /// Converts a Double to an integer.
        /// </summary>
        /// <param name="source">
        /// parameter to be converted to a 
        /// parameter.
        /// </param>
        /// <returns>
        /// Returns an integer that represents the converted parameter.
        /// </returns>
        public int DoubleToInteger(double source)
        {
            return Converter.CastToInt(source);
        }

        /// <summary>
        /// Converts a decimal to an integer.
        /// </summary>
        /// <param name="source">
        /// The decimal parameter to be converted to a 
        /// parameter.
        /// </param>
        /// <returns>returns a integer that represents
        /// the converted parameter .</returns>
        public int DecimalToInterger(decimal source)
        {
            return Converter.CastToInt(source);
        }

        /// <summary>
        /// Converts a string to a 
        /// parameter.
        /// </summary>
        /// <param name="source">
        /// The string parameter to be converted to a 
        /// parameter.
        /// </param>
        /// <returns>
        /// The value of the string.
        /// </returns>
        public double StringToDouble(string source)
        {
            return Converter.CastToDouble(source);
        }

        /// <summary>
        /// Converts a string to a 
        /// parameter.
        /// </summary>
        /// <param name="source">
        /// The string parameter to be converted to a 
        /// parameter.
        /// </param>
        /// <param name="format">Date format</param>
        /// <returns>
        /// The value of the string.
        /// </returns>
        public DateTime StringToDateTime(string source, string format)
        {
            // Parses exactly against the trimmed format, using the current thread's culture. A
            // null or empty source throws instead of returning a default value, and text that does
            // not fit the format makes ParseExact throw.
            DateTime returnValue = NullDefault.DateTimeDefault;

            if (!string.IsNullOrEmpty(source))
            {
                format = format.Trim();
                IFormatProvider provider = Thread.CurrentThread.CurrentCulture;
                returnValue = DateTime.ParseExact(source, format, provider);
            }
            else
            {
                throw new Exception("NULL DateTime value.");
            }
            return returnValue;
        }

        /// <summary>
        /// Converts a string to an integer.
        /// </summary>
        /// <param name="source">
        /// The string parameter to be converted to a 
        /// parameter
        /// </param>
        /// <returns>
        /// The integer value of the string.
        /// </returns>
        public int StringToInt(string source)
        {
            return Converter.CastToInt(source);
        }

        /// <summary>
        /// Converts a string to a 
        /// parameter.
        /// </summary>
        /// <param name="source">
        /// The string parameter to be converted to a 
        /// parameter.
        /// </param>
        /// <returns>
        /// The value of the string.
        /// </returns>
        public decimal StringToDecimal(string source)
        {
            // Convert.ToDecimal returns 0 for a null string and parses with the current culture.
            return Convert.ToDecimal(source);
        }

        /// <summary>
        /// Rounds the source to the defined precision.
        /// </summary>
        /// <param name="source">
        /// Double parameter to be rounded and returned
        /// </param>
        /// <param name="precision">
        /// parameter to determine the precision in rounding up to and including
        /// which decimal place should the source be rounded to
        /// </param>
        /// <returns>
        /// Returns the rounded source parameter
        /// </returns>
        public double Round(double source, int precision)
        {
            // Midpoints are rounded to even. For example, 2.345 with 2 gives 2.34 or 2.35
            // depending on its binary form, while decimal 2.345m with 2 gives 2.34.
            return Math.Round(source, precision);
        }

        /// <summary>
        /// Rounds the decimal source to the defined precision.
        /// </summary>
        /// <param name="source">
        /// Decimal parameter to be rounded and returned
        /// </param>
        /// <param name="precision">
        /// parameter to determine the precision in rounding up to and including
        /// which decimal place should the source be rounded to
        /// </param>
        /// <returns>
        /// Returns the rounded source parameter
        /// </returns>
        public decimal Round(decimal source, int precision)
        {
            return Math.Round(source, precision);
        }

        /// <summary>
        /// Rounds a double source 
        /// parameter with the given precision  in significant digits.
        /// </summary>
        /// <param name="source">
        /// The double parameter that is to be rounded off.
        /// </param>
        /// <param name="significantDigits">
        /// The precision in significant digits 
        /// parameter.
        /// </param>
        /// <returns>
        /// the rounded double parameter.
        /// </returns>
        public double DoubleRound(double source, int significantDigits)
        {
            // Number of digits left of the decimal point. For example, 1234.5678 gives
            // floor(1+3.09) = 4. With 3 significant digits, sigDigitsOnRight is -1, so the result
            // is round(123.45678)/0.1 = 1230.
            int leftOfDecimalPoint = (int)(Math.Floor(1 + Math.Log10(Math.Abs(source))));
            int sigDigitsOnRight = significantDigits - leftOfDecimalPoint;
            // Math.Round without a mode rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            return (Math.Round(source * Math.Pow(10, sigDigitsOnRight)) /
                                    Math.Pow(10, sigDigitsOnRight));
        }

        /// <summary>
        /// Rounds a integer source 
        /// parameter with the given precision  in significant digits.
        /// </summary>
        /// <param name="source">
        /// The integer parameter that is to be rounded off.
        /// </param>
        /// <param name="significantDigits">
        /// The precision in significant digits 
        /// parameter.
        /// </param>
        /// <returns>
        /// The rounded integer parameter.
        /// </returns>
        public int IntegerRound(int source, int significantDigits)
        {
            // Same steps as DoubleRound, done in double and converted back. For example, 1234 with
            // 2 significant digits gives 1200.
            int leftOfDecimalPoint = (int)(Math.Floor(1 + Math.Log10(Math.Abs(source))));
            int sigDigitsOnRight = significantDigits - leftOfDecimalPoint;
            return Convert.ToInt32(Math.Round(source * Math.Pow(10, sigDigitsOnRight)) /
                                        Math.Pow(10, sigDigitsOnRight));
        }

        /// <summary>
        /// Truncates a double source 
        /// parameter with the given precision  in significant digits.
        /// </summary>
        /// <param name="source">
        /// The double parameter that is to be truncated.
        /// </param>
        /// <param name="significantDigits">
        /// The precision in significant digits 
        /// parameter.
        /// </param>
        /// <returns>
        /// The truncated 
        /// parameter.
        /// </returns>
        public double DoubleTruncate(double source, int significantDigits)
        {
            // Math.Floor moves toward negative infinity. For example, 1.259 with 2 gives 1.25, and
            // -1.251 with 2 gives -1.26.
            return (Math.Floor(source * Math.Pow(10, significantDigits)) /
                Math.Pow(10, significantDigits));
        } 

        /// <summary>
        /// Strips leading, trailing blank spaces from the 
        /// source string and removes all the non 
        /// numeric characters in the 
        /// source parameter.
        /// </summary>
        /// <param name="source">
        /// The source parameter string.
        /// </param>
        /// <returns>
        /// Numeric elements in a string parameter, 
        /// together as a string.
        /// </returns>
        public string StripNonNumericFromStringAfterTriming(string source)
        {
            return StripNonNumericFromString(source.Trim());
        }

        /// <summary>
        /// Strips all the non numeric characters in the
        /// source parameter.
        /// </summary>
        /// <param name="source">
        /// The source 
        /// parameter.
        /// </param>
        /// <returns>
        /// Numeric elements in a string 
        /// parameter together as a string.
        /// </returns>
        public string StripNonNumericFromString(string source)
        {
            string stringNewNumber = string.Empty;
            foreach (char c in source)
            {
                // Char.IsNumber also accepts Unicode numerals such as superscripts and fractions.
                // NonDigitFilter accepts decimal digits only.
                if (Char.IsNumber(c))
                {
                     stringNewNumber += c.ToString();
                }
            }
            return stringNewNumber;
        }

        /// <summary>
        /// Strips all decimal from the source
        /// double parameter.
        /// </summary>
        /// <param name="source">
        /// The source double parameter.
        /// </param>
        /// <returns>
        /// A double without the decimal point.
        /// </returns>
        public double StripDecimalFromDouble(double source)
        {
            double returnValue = 0;
            // The number is formatted with the current culture, and then only '.' characters are
            // dropped. For example, 12.5 becomes 125. A culture that writes another decimal
            // separator leaves that separator in the text.
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = Convert.ToDouble(digits);
            return returnValue;
        }

        /// <summary>
        /// Strips all decimal from the passed decimal 
        /// parameter.
        /// </summary>
        /// <param name="source">
        /// The decimal parameter.
        /// </param>
        /// <returns>
        /// A double without the decimal point.
        /// </returns>
        public double StripDecimalFromDecimal(decimal source)
        {
            double returnValue = 0;
            // Same as the double form. For example, 12.50m becomes "1250", because decimal keeps
            // its trailing zeros when formatted.
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = Convert.ToDouble(digits);
            return returnValue;
        }

        /// <summary>
        /// Strips all decimal from the passed float 
        /// parameter.
        /// </summary>
        /// <param name="source">
        /// The float parameter.
        /// </param>
        /// <returns>
        /// A double without the decimal point.
        /// </returns>
        public double StripDecimalFromFloat(float source)
        {
            double returnValue = 0;
            // Same as the double form, using the float's current-culture text.
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = Convert.ToDouble(digits);
            return returnValue;
        }

        /// <summary>
        /// Strips all decimal from the source 
        /// double parameter and returns is as a string 
        /// type.
        /// </summary>
        /// <param name="source">
        /// The double parameter where we strip the 
        /// decimal point.
        /// </param>
        /// <returns>
        /// The source double parameter cast as off as a 
        /// string with no decimal point.
        /// </returns>
        public string StripDecimalFromDoubleForString(double source)
        {
            string returnValue = "";
            // The same removal of '.', returned as text without reparsing, so leading zeros and
            // signs are kept as formatted.
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = digits;
            return returnValue;
        }

        /// <summary>
        /// Strips all decimal from the source
        /// decimal parameter and returns is as a string 
        /// type.
        /// </summary>
        /// <param name="source">
        /// The decimal parameter where we strip the 
        /// decimal point.
        /// </param>
        /// <returns>
        /// The source decimal parameter cast as off as a 
        /// string with no decimal point.
        /// </returns>
        public string StripDecimalFromDecimalForString(decimal source)
        {
            string returnValue = "";
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = digits;
            return returnValue;
        }

        /// <summary>
        /// Strips all decimal from the source
        /// float parameter and returns is as a string 
        /// type.
        /// </summary>
        /// <param name="source">
        /// The float parameter where we strip the num 
        /// decimal point.
        /// </param>
        /// <returns>
        /// The source float parameter cast as off as a 
        /// string with no decimal point.
        /// </returns>
        public string StripDecimalFromFloatForString(float source)
        {
            string returnValue = "";
            string text = "" + source;
            string digits = string.Empty;
            for (int index = 0; index < text.Length; index++)
            {
                if (text[index] != '.')
                {
                    digits += text[index];
                }
            }
            returnValue = digits;
            return returnValue;
        }

        /// <summary>
        /// Removes all non-digit characters from the original string. 
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <returns>
        /// The source string after all non-digit characters have 
        /// been stripped off.
        /// </returns>
        public string NonDigitFilter(string source)
        {
            string returnValue = string.Empty;
            for (int index = 0; index < source.Length; index++)
            {
                // Char.IsDigit keeps only decimal digit characters, including non-ASCII decimal
                // digits.
                if (Char.IsDigit(source[index]))
                {
                    returnValue += source[index];
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Strips all characters in the source 
        /// string that are not numeric or alpha specific
        /// to the language that are translated into the character 
        /// strings.
        /// </summary>
        /// <param name="source">
        /// A source string from which to strip the non-numeric non 
        /// alpha characters.
        /// </param>
        /// <returns>
        /// numeric and alpha characters, depending on the 
        /// language translation.
        /// </returns>
        public string NonAlphaNumericFilter(string source)
        {
            string returnValue = string.Empty;
            for (int index = 0; index < source.Length; index++)
            {
                // Letters from any script are kept, together with decimal digits.
                if (Char.IsLetterOrDigit(source[index]))
                {
                    returnValue += source[index];
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Strips all the non numeric character from the 
        /// decimal string.
        /// </summary>
        /// <param name="source">
        /// The source parameter string.
        /// </param>
        /// <returns>
        /// The source string with all the non numeric 
        /// character stripped off.
        /// </returns>
        public string NonNumericDecimalFilter(string source)
        {
            string returnValue = string.Empty;
            // Text before the first '.' is kept exactly as given, and only the part after it is
            // filtered. For example, "a1.2b3" gives "a1.23". The source must contain a '.', or the
            // Substring calls throw.
            string leftString = source.Substring(0, source.IndexOf('.'));
            string rightString = NonDigitFilter(source.Substring(source.IndexOf('.') + 1,
                                                                 source.Length - source.IndexOf('.') -
                                                                 1));
            returnValue = leftString + "." + rightString;
            return returnValue;
        }

        /// <summary>
        /// dates using the formatter.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="formatter">
        /// The formatter.
        /// </param>
        /// <returns>
        /// DateTime value in a string.
        /// </returns>
        public string FormatDate(DateTime source, string formatter)
        {
            return source.ToString(formatter);
        }

        /// <summary>
        /// Returns today's short date as a string.
        /// </summary>
        /// <returns>An String object.</returns>
        public string TodaysShortDate()
        {
            // ToShortDateString uses the current culture's short date pattern.
            return DateTime.Today.ToShortDateString();
        }

        /// <summary>
        /// returns the current short time in a string.
        /// </summary>
        /// <returns>
        /// A short time value in a string format.
        /// </returns>
        public string CurrentShortTime()
        {
            return DateTime.Now.ToShortTimeString();
        }

        /// <summary>
        /// returns the current time in a string.
        /// </summary>
        /// <returns>
        /// Current time in an object.
        /// </returns>
        public string CurrentTime()
        {
            int hours = DateTime.Now.TimeOfDay.Hours;
            // Hours and minutes are not zero-padded, so 9:05 comes out as "9:5". DateTime.Now is
            // read twice, so the two parts can come from different minutes.
            return hours.ToString() +
                ":" + DateTime.Now.TimeOfDay.Minutes.ToString();
        }

        /// <summary>
        /// Returns the current time and date in a DateTime
        /// </summary>
        /// <returns>DateTime object.</returns>
        public DateTime TodaysDateAndTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Returns today's date stripped of the time.
        /// </summary>
        /// <returns>Date only in time stamp</returns>
        public DateTime TodaysDate()
        {
            return DateTime.Today.Date;
        }

        /// <summary>
        /// Calculate the correct date based on Forward or Backward Business Days (actual is same day)
        /// </summary>
        /// <param name="startDate">actual related date should be passed</param>
        /// <param name="daysToAdd">business day should be passed</param>
        /// <param name="moveForward">calculating the forward if this parameter is true, otherwise calculating the backward date</param>
        /// <returns>returned the corrected date after Business Addition/Subtraction</returns>
        public DateTime AddTillBusinessDate(DateTime startDate, int daysToAdd, bool moveForward)
        {
            // Calendar days are added first, and the result is then moved to a business date. It
            // moves forward when moveForward is true and backward otherwise. If GetBusinessDays
            // fails or returns nothing, the calendar date is returned as computed.
            DateTime businessActualDate = startDate.AddDays(daysToAdd);
            Result oResult = Result.Success;
            DateTime[] businessDates = default(DateTime[]);
            if (moveForward)
            {
                // A start offset of 0 and a count of 1 or -1 ask for the single business date
                // closest in that direction. That date is taken from businessDates[0].
                oResult = Welririx.Core.DateUtils.GetBusinessDays(ref businessDates, businessActualDate, 0, 1, false, UserInfo);
            }
            else
            {
                oResult = Welririx.Core.DateUtils.GetBusinessDays(ref businessDates, businessActualDate, 0, -1, false, UserInfo);
            }
            if (oResult.IsSuccess && businessDates != null && businessDates.Length > NullDefault.IntDefault)
            {
                businessActualDate = businessDates[0];
            }
            return businessActualDate;
        }

        /// <summary>
        /// Adds a number of business days to a start date.
        /// </summary>
        /// <param name="startDate">
        /// The start date parameter to add to.
        /// </param>
        /// <param name="daysToAdd">
        /// The days to add parameter.
        /// </param>
        /// <returns>
        /// DateTime value of the DateTime add to.
        /// </returns>
        public DateTime AddBusinessDays(DateTime startDate, int daysToAdd)
        {
            DateTime rtnDate;
            // The array holds one slot per business day, and the last slot is the answer. A
            // daysToAdd of 0 creates an empty array, and indexing slot -1 throws.
            DateTime[] date = new DateTime[Math.Abs(daysToAdd)];
            // A failed GetBusinessDays throws, so no default(DateTime) is returned as a date.
            Welririx.Core.DateUtils.GetBusinessDays(ref date, startDate, 0, daysToAdd, false, UserInfo).Assert();
            rtnDate = date[Math.Abs(daysToAdd) - 1];
            return rtnDate;
        }

        /// <summary>
        /// Adds a number of actual days to a start date
        /// </summary>
        /// <param name="startDate">
        /// The start date parameter to add to.
        /// </param>
        /// <param name="daysToAdd">
        /// The days to add parameter.
        /// </param>
        /// <returns>
        /// DateTime value of the DateTime add to.
        /// </returns>
        public DateTime AddDays(DateTime startDate, int daysToAdd)
        {
            // .Date drops the time of day from the result. AddMonth and AddYear do the same.
            return startDate.AddDays(daysToAdd).Date;
        }

        /// <summary>
        /// Adds a number of months to a start date.
        /// </summary>
        /// <param name="startDate">
        /// Start date parameter to add days to.
        /// </param>
        /// <param name="monthsToAdd">
        /// Number of months to add to the start date parameter.
        /// </param>
        /// <returns>
        /// The result of the Datetime 
        /// parameter.
        /// </returns>
        public DateTime AddMonth(DateTime startDate, int monthsToAdd)
        {
            // AddMonths clamps to the last valid day of the month. For example, Jan 31 plus 1
            // month gives Feb 28 or Feb 29.
            return startDate.AddMonths(monthsToAdd).Date;
        }

        /// <summary>
        /// Adds a number of years to a start date.
        /// </summary>
        /// <param name="startDate">
        /// The date parameter to add years to.
        /// </param>
        /// <param name="yearsToAdd">
        /// The number of years parameter.
        /// </param>
        /// <returns>
        /// The result of the Datetime 
        /// parameter.
        /// </returns>
        public DateTime AddYear(DateTime startDate, int yearsToAdd)
        {
            return startDate.AddYears(yearsToAdd).Date;
        }

        /// <summary>
        /// Returns a value corresponding to a certain kind of difference
        /// between two dates. The difference between the two dates depends
        /// on the value of the 'interval' parameter.
        /// <table>
        /// <tr>
        /// <td>D</td>
        /// <td>Days</td>
        /// </tr>
        /// <tr>
        /// <td>M</td>
        /// <td>Months</td>
        /// </tr>
        /// <tr>
        /// <td>Y</td>
        /// <td>Years</td>
        /// </tr>
        /// <tr>
        /// <td>W</td>
        /// <td>Weeks</td>
        /// </tr>
        /// </table>
        /// <br />All intervals are expressed in Integers.
        /// </summary>
        /// <param name="endDate">the parameter of the end date</param>
        /// <param name="startDate">the parameter of the start date</param>
        /// <param name="interval">the parameter of the interval wanted</param>
        /// <returns>the difference in the case of the interval. It returns in
        /// interval passed</returns>
        public int DateDiff(DateTime endDate, DateTime startDate, string interval)
        {
            // TimeSpan.Days counts whole days only, so 1 day and 23 hours counts as 1. The result
            // is negative when endDate is earlier than startDate.
            var diff = endDate.Subtract(startDate);
            if (interval.ToUpper() == "D")
            {
                return diff.Days;
            }
            if (interval.ToUpper() == "M")
            {
                // Months compare only year and month and ignore the day. For example, Jan 31 to
                // Feb 1 is 1 month. The result is always non-negative.
                return Math.Abs(12 * (startDate.Year - endDate.Year) + startDate.Month - endDate.Month);
            }
            if (interval.ToUpper() == "Y")
            {
                // Years are whole days divided by 365, truncated, so leap days are not allowed
                // for. Weeks below are whole days divided by 7.
                return diff.Days / 365;
            }
            if (interval.ToUpper() == "W")
            {
                return diff.Days / 7;
            }
            // An interval other than D, M, Y or W, in any case, returns the int default.
            return NullDefault.IntDefault;
        }
        
        /// <summary>
        /// This method will take the parameters and return an integer.
        /// </summary>
        /// <param name="accountNumber">numeric string which will be multiplied.</param>
        /// <param name="pattern">comma separated string. eg: "0,5,8,2,4,1,5"</param>
        /// <param name="direction">LTOR (left-to-right) or RTOL (right-to-left)</param>
        /// <param name="addNumber">integer which will be added for each digit</param>
        /// <returns>result integer</returns>
        public int MultiplyAndAdd(string accountNumber, string pattern, string direction, int addNumber)
        {
            // Weighted digit sum. Each digit is multiplied by the weight in the matching position,
            // and addNumber is added once per digit. For example, account "1234", pattern "2,1",
            // LTOR, addNumber 0 gives 1*2+2*1+3*2+4*1 = 14. With addNumber 1 the result is 18.
            int result = 0; // variable to store the integer that will be returned.
            int accountLen = accountNumber.Length; // The length of the account
            string[] patternSplit = pattern.Split(','); // Split the string with ','
            ArrayList newList = new ArrayList();
            // A shorter pattern is repeated until it is exactly as long as the account number. For
            // example, 5 digits with pattern "2,1" give weights 2,1,2,1,2.
            if (patternSplit.Length < accountLen)
            {
                int num1 = accountLen / patternSplit.Length;
                int num2 = accountLen % patternSplit.Length;

                for (int i = 0; i < num1; i++)
                {
                    for (int j = 0; j < patternSplit.Length; j++)
                    {
                        newList.Add(patternSplit[j]);
                    }
                }

                for (int h = 0; h < num2; h++)
                {
                    newList.Add(patternSplit[h]);
                }
            }
            else
            {
                // A longer pattern is cut to the account number's length.
                for (int i = 0; i < accountLen; i++)
                {
                    newList.Add(patternSplit[i]);
                }
            }
            // RTOL reverses the expanded weight list, not the digits. For "1234" with "3,2,1,0",
            // the weights become 0,1,2,3.
            if (direction.Equals("RTOL"))
            {
                // if the direction is right-to-left reverse the arraylist
                newList.Reverse();
            }

            int cycle = 0;
            // The cycle reset lets the weight list wrap around whenever it holds fewer entries
            // than there are digits.
            for (int i = 0; i < accountNumber.Length; i++)
            {
                // if the arraylist reaches the end get back to the first element in it.
                if (cycle == newList.Count)
                {
                    cycle = 0;
                }
                // Every account character must be a digit and every pattern entry an integer, or
                // Convert.ToInt32 throws.
                result = result + (Convert.ToInt32(accountNumber[i].ToString()) 
                                    * Convert.ToInt32(newList[cycle].ToString())) + addNumber;
                cycle++;
            }
            return result;
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public int AddNumbers(int number1, int number2)
        {
            return Math.Abs(number1 + number2);
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public double AddNumbers(double number1, double number2)
        {
            return number1 + number2;
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public decimal AddNumbers(decimal number1, decimal number2)
        {
            return number1 + number2;
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public int AddNumbers(string number1, int number2)
        {
            int n1 = Converter.CastToInt(number1);

            return n1 + number2;
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public double AddNumbers(string number1, double number2)
        {
            double n1 = Converter.CastToDouble(number1);

            return n1 + number2;
        }

        /// <summary>
        /// Add two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The sum of the two 
        /// parameters.
        /// </returns>
        public double AddNumbers(string number1, string number2)
        {
            double n1 = Converter.CastToDouble(number1);
            double n2 = Converter.CastToDouble(number2);

            return n1 + n2;
        }

        /// <summary>
        /// Multiply two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The product of the two 
        /// parameters.
        /// </returns>
        public int MultiplyNumbers(int number1, int number2)
        {
            return Math.Abs(number1 * number2);
        }

        /// <summary>
        /// Multiply two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The product of the two 
        /// parameters.
        /// </returns>
        public double MultiplyNumbers(double number1, double number2)
        {
            return number1 * number2;
        }

        /// <summary>
        /// Multiply two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The product of the two 
        /// parameters.
        /// </returns>
        public decimal MultiplyNumbers(decimal number1, decimal number2)
        {
            return number1 * number2;
        }

        /// <summary>
        /// Multiply two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The product of the two 
        /// parameters.
        /// </returns>
        public decimal MultiplyNumbers(decimal number1, string number2)
        {
            // Convert.ToDecimal parses number2 with the current culture and throws when the text
            // is not numeric.
            decimal n2 = Convert.ToDecimal(number2);

            return number1 * n2;
        }

        /// <summary>
        /// Multiply two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The product of the two 
        /// parameters.
        /// </returns>
        public double MultiplyNumbers(double number1, string number2)
        {
            double n2 = Converter.CastToDouble(number2);

            return number1 * n2;
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public int SubtractNumbers(string number1, int number2)
        {
            int n1 = Converter.CastToInt(number1);

            return n1 - number2;
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public double SubtractNumbers(string number1, double number2)
        {
            double n1 = Converter.CastToDouble(number1);

            return n1 - number2;
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public double SubtractNumbers(string number1, string number2)
        {
            double n1 = Converter.CastToDouble(number1);
            double n2 = Converter.CastToDouble(number2);

            return n1 - n2;
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public int SubtractNumbers(int number1, int number2)
        {
            return Math.Abs(number1 - number2);
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public double SubtractNumbers(double number1, double number2)
        {
            return number1 - number2;
        }

        /// <summary>
        /// Subtract two 
        /// parameters.
        /// </summary>
        /// <param name="number1">
        /// The first 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The second 
        /// parameter.
        /// </param>
        /// <returns>
        /// The difference of the two 
        /// parameters.
        /// </returns>
        public decimal SubtractNumbers(decimal number1, decimal number2)
        {
            return number1 - number2;
        }

        /// <summary>
        /// This method checks the Check digit and then assigns a different value based on
        /// the operators passed in the if then string.
        /// </summary>
        /// <param name="checkDigit">
        /// the number which needs to be checked to ensure whether it is within the operator scale
        /// </param>
        /// <param name="ifThen">
        /// This string is made up byreference to the seperator passed in the method being called
        /// </param>
        /// <returns>The calculated check digit</returns>
        public int Decision(int checkDigit, string ifThen)
        {
            // ifThen is a list of "from:to" pairs separated by commas. For example, "10:0,11:1"
            // maps 10 to 0 and 11 to 1. The first matching pair wins, and a value with no match is
            // returned unchanged.
            string[] ifThenSplit = ifThen.Split(',');
            foreach (string eachVal in ifThenSplit)
            {
                string[] val = eachVal.Split(':');
                // Each entry must contain a ':' with integers on both sides, or the split or the
                // conversion throws.
                if (checkDigit == Convert.ToInt32(val[0]))
                {
                    checkDigit = Convert.ToInt32(val[1]);
                    break;
                }
            }

            return checkDigit;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided integer 
        /// parameter.
        /// </returns>
        public int DivideNumbers(int number1, int number2)
        {
            // Integer division truncates toward zero, and a zero divisor throws
            // DivideByZeroException. The double forms return infinity or NaN instead.
            return Math.Abs(number1 / number2);
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided double 
        /// parameter.
        /// </returns>
        public double DivideNumbers(double number1, double number2)
        {
            return number1 / number2;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided decimal 
        /// parameter.
        /// </returns>
        public decimal DivideNumbers(decimal number1, decimal number2)
        {
            return number1 / number2;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided integer 
        /// parameter.
        /// </returns>
        public int DivideNumbers(string number1, int number2)
        {
            int n1 = Converter.CastToInt(number1);

            // Integer division truncates toward zero, for example 7 / 2 is 3. A zero number2
            // throws.
            return n1 / number2;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided double 
        /// parameter.
        /// </returns>
        public double DivideNumbers(string number1, double number2)
        {
            double n1 = Converter.CastToDouble(number1);

            return n1 / number2;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="number1">
        /// The number one 
        /// parameter.
        /// </param>
        /// <param name="number2">
        /// The number two 
        /// parameter.
        /// </param>
        /// <returns>
        /// The divided double 
        /// parameter.
        /// </returns>
        public double DivideNumbers(string number1, string number2)
        {
            double n1 = Converter.CastToDouble(number1);
            double n2 = Converter.CastToDouble(number2);

            return n1 / n2;
        }

        /// <summary>
        /// Divides one 
        /// parameter by the other.
        /// </summary>
        /// <param name="numerator">
        /// The number whose remainder is being calculated.
        /// </param>
        /// <param name="divisor">
        /// The number that the numerator is divided by.
        /// </param>
        /// <returns>
        /// The divided remainder value.
        /// </returns>
        public int GetRemainder(int numerator, int divisor)
        {
            // The sign follows the numerator. For example, -7 % 3 is -1. A divisor of 0 throws.
            return numerator % divisor;
        }

        /// <summary>
        /// Amount to Decimal
        /// </summary>
        /// <param name="source">source string</param>
        /// <param name="decimalPlaces">decimalPlaces</param>
        /// <returns>decimal</returns>
         public decimal AmountToDecimal(string source, int decimalPlaces)
        {
            // Blank text is treated as zero. The amount is read as an integer count of the
            // smallest unit: for example, "12345" with 2 decimal places gives 123.45. The division
            // is done in double, so results are subject to double precision.
            if (source.Trim().Length == 0)
            {
                source = "0";
            }
            Double num = Convert.ToDouble(source);
            Double exponent = Math.Pow(10, decimalPlaces);
            num = num / exponent;
            return Convert.ToDecimal(num);
        }

        /// <summary>
        /// Method to transforms placeholder with character based on a separator
        /// </summary>
        /// <param name="originalString">original string</param>
        /// <param name="separator">separator</param>
        /// <param name="charactersToAppend">characters to be append</param>
        /// <param name="appendAtPositions">append at which position</param>
        /// <returns>transformed string</returns>
        public string MaskString(string originalString, string separator, string charactersToAppend, string appendAtPositions)
        {
            // Cuts the original string at ascending absolute positions and appends the matching
            // insert after each piece. For example, "123456789" with separator ",", inserts "-,-"
            // and positions "3,5" gives "123-45-6789".
            string returnValue = originalString;

            if (!string.IsNullOrEmpty(returnValue))
            {
                int charactersToAppendLength = 0;
                int appendAtPositionsLength = 0;
                // Every character of separator acts as a delimiter on its own, not the separator
                // as a whole string.
                char[] delimiter = separator.ToCharArray();
                string[] appendAtPositionsArray = appendAtPositions.Split(delimiter);
                string[] charactersToAppendArray = charactersToAppend.Split(delimiter);
                charactersToAppendLength = charactersToAppendArray.Length;
                appendAtPositionsLength = appendAtPositionsArray.Length;

                //transform only if the positions are all integers
                for (int i = 0; i < appendAtPositionsArray.Length; i++)
                {
                    int position;
                    bool res = int.TryParse(appendAtPositionsArray[i], out position);
                    // If any position is not an integer, the original string is returned
                    // unchanged.
                    if (!res)
                    {
                        return returnValue;
                    }
                }

                // The string is transformed only when there is exactly one insert per position.
                // Otherwise the original is returned as-is.
                if (charactersToAppendLength == appendAtPositionsLength)
                {
                    string transformedString = "";
                    for (int i = 0; i < appendAtPositionsArray.Length + 1; i++)
                    {
                        if (i == 0)
                        {
                            //take the first substring of the original string, and append character
                            int substringStart = 0;
                            string appendPosition = appendAtPositionsArray[i];
                            string characterToAppend = charactersToAppendArray[i];
                            // Positions index the original string, not the growing result. They
                            // must be ascending and no greater than its length, or Substring
                            // throws.
                            transformedString = originalString.Substring(substringStart, int.Parse(appendPosition)) + characterToAppend;
                        }
                        else if (i == appendAtPositionsArray.Length)
                        {
                            //take the last substring
                            string appendPosition = appendAtPositionsArray[i - 1];
                            int originalSubstringEnd = originalString.Length;
                            // The final piece runs from the last position to the end of the
                            // original string.
                            string lastSubstring = originalString.Substring(int.Parse(appendPosition), originalSubstringEnd - int.Parse(appendPosition));
                            transformedString += lastSubstring;
                        }
                        else
                        {
                            //in the middle, take the substring from the previous index to the current index and append character
                            string appendPositionStart = appendAtPositionsArray[i - 1];
                            string appendPositionEnd = appendAtPositionsArray[i];
                            string characterToAppend = charactersToAppendArray[i];
                            string substring = originalString.Substring(int.Parse(appendPositionStart), int.Parse(appendPositionEnd) - int.Parse(appendPositionStart));
                            string transformedSubstring = substring + characterToAppend;
                            transformedString += transformedSubstring;
                        }
                    }
                    returnValue = transformedString;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Remove special characters from a string
        /// </summary>
        /// <param name="originalString">original string</param>
        /// <param name="separator">separator character</param>
        /// <param name="charactersToRemove">characters to be removed</param>
        /// <returns>string</returns>
         public string RemoveSpecialCharacters(string originalString, string separator, string charactersToRemove)
         {
             // Every character of separator splits the list on its own. Each piece is removed
             // wherever it occurs. For example, "(555) 123" with "," and "(,), " gives "555123". A
             // piece is empty when two separators sit next to each other, or at either end of the
             // list. String.Replace does not accept an empty old value.
             char[] delimiter = separator.ToCharArray();
             string[] charactersToRemoveArray = charactersToRemove.Split(delimiter);
             foreach (string character in charactersToRemoveArray)
             {
                 originalString = originalString.Replace(character, "");
             }

             return originalString;
         }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the text stored as Signature. It is the rule's DataType and Name, then each
        /// parameter's DataType and DisplayName in collection order, joined by ", ". For example, a
        /// rule Total with parameters (DataType A, "Code") and (DataType B, "Count") gives
        /// "&lt;rule DataType&gt; Total( A Code, B Count )". With no parameters it gives "&lt;rule
        /// DataType&gt; Total(  )".
        /// </summary>
        private string GetRuleSignature()
        {
            string strParams = "";
            int iIndex = NullDefault.IntDefault;

            foreach (IRuleParameter oParameter in this.RuleParameters)
            {
                // The index starts at the default and counts up, so the separator is left off only
                // before the first parameter.
                if (!iIndex.Equals(NullDefault.IntDefault))
                {
                    strParams += ", ";
                }
                strParams += oParameter.DataType;
                strParams += " ";
                strParams += oParameter.DisplayName;
                iIndex++;
            }
            return DataType + " " + Name + "( " + strParams + " )";
        }

        /// <summary>
        /// A single RuleParameter component is reused for every key. Clear resets it before each
        /// load, so fields from the previous key do not carry over.
        /// </summary>
        private Result RemoveRuleParameter(ArrayList p_arrDeleteRuleParameterKey)
        {
            Result oResult = Result.Success;
            IRuleParameter oParameter =
                Welririx.Core.ServerApplication.NewComponent(
                            "Welririx.Core.DataOutput.RuleParameter", UserInfo) as IRuleParameter;

            if (oParameter != null)
            {
                // An empty list deletes nothing and returns success. Entries are converted with
                // Converter.CastToInt, so they may be boxed ints or numeric strings.
                for (int i = 0; i < p_arrDeleteRuleParameterKey.Count; i++)
                {
                    if (oResult.IsSuccess == false)
                    {
                        break;
                    }
                    // Each key is loaded first, then deleted. A key with no row is reported as
                    // 6932999 rather than skipped, so the whole ModifyRule transaction is rolled
                    // back.
                    oResult += oParameter.Clear();

                    if (oResult.IsSuccess)
                    {
                        oParameter.RuleParameterKey = Converter.CastToInt(p_arrDeleteRuleParameterKey[i]);
                        oResult += oParameter.LoadByKey();
                        if (oResult.IsSuccess)
                        {
                            if (!oResult.IsNoDataFound)
                            {
                                oResult += oParameter.Delete();
                            }
                            else
                            {
                                oResult += new Result(this, 6932999L,
                                                      ResultSeverity.Error,
                                                      "Unable to find RuleParameter for RuleParameterKey " + oParameter.RuleParameterKey + " in RemoveRuleParameter().");
                            }
                                                              
                        }
                        else
                        {
                            oResult += new Result(this, 6932998L,
                                                  ResultSeverity.Error,
                                                  "Unable to load RuleParameter for RuleParameterKey " + oParameter.RuleParameterKey + " RemoveRuleParameter().");
                        }
                    }
                }

            }
            else
            {
                oResult += new Result(this, 6932997L,
                                      ResultSeverity.Error,
                                      "Unable to create RuleParameter object.");
            }
            
            return oResult;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Adds a keyword rule record.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result Add()
        {
            Result oResult = Result.Success;
            const string CTransactionScope = "AddKeywordRule";

            // The scope is nested when this is called from CreateRule, so committing here does not
            // yet make the insert final.
            oResult = base.BeginTransaction(CTransactionScope);

            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = base.AddInternal();

                    if (oResult.IsSuccess)
                    {
                        oResult = base.CommitTransaction(CTransactionScope);
                    }
                    else
                    {
                        oResult += base.RollBackTransaction(CTransactionScope);
                    }
                }
                catch (Exception ex)
                {
                    // An exception also rolls back the scope. The exception is then returned as an
                    // error result with code 2031 rather than thrown.
                    oResult += base.RollBackTransaction(CTransactionScope);
                    oResult += new Result(2031L, ResultSeverity.Error, ex);
                }
            }

            return oResult;
        }

        /// <summary>
        /// Updates a keyword rule record.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result Update()
        {
            Result oResult = Result.Success;
            const string CTransactionScope = "UpdateKeywordRule";

            oResult = base.BeginTransaction(CTransactionScope);

            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = base.UpdateInternal();

                    if (oResult.IsSuccess)
                    {
                        oResult = base.CommitTransaction(CTransactionScope);
                    }
                    else
                    {
                        oResult += base.RollBackTransaction(CTransactionScope);
                    }
                }
                catch (Exception ex)
                {
                    // An exception is rolled back and reported as code 2032 instead of
                    // propagating.
                    oResult += base.RollBackTransaction(CTransactionScope);
                    oResult += new Result(2032L, ResultSeverity.Error, ex);
                }
            }

            return oResult;
        }

        /// <summary>
        /// Deletes a keyword rule record.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result Delete()
        {
            Result oResult = Result.Success;
            const string CTransactionScope = "DeleteKeywordRule";

            oResult = base.BeginTransaction(CTransactionScope);

            if (oResult.IsSuccess)
            {
                try
                {
                    oResult = base.DeleteInternal();

                    if (oResult.IsSuccess)
                    {
                        oResult = base.CommitTransaction(CTransactionScope);
                    }
                    else
                    {
                        oResult += base.RollBackTransaction(CTransactionScope);
                    }
                }
                catch (Exception ex)
                {
                    // An exception is rolled back and reported as code 2033 instead of
                    // propagating.
                    oResult += base.RollBackTransaction(CTransactionScope);
                    oResult += new Result(2033L, ResultSeverity.Error, ex);
                }
            }

            return oResult;
        }

        /// <summary>
        /// The int and string overloads box the key to object, so one private path handles both key
        /// types.
        /// </summary>
        public IComponent ExecuteStoredProcedure(int entityKey, string storedProcedureName, string parameterName)
        {
            return GetComponentFromStoredProcedure((object)entityKey, storedProcedureName, parameterName, NullDefault.StringDefault);
        }

        public IComponent ExecuteStoredProcedure(string entityCode, string storedProcedureName, string parameterName)
        {
            return GetComponentFromStoredProcedure((object)entityCode, storedProcedureName, parameterName, NullDefault.StringDefault);
        }

        /// <summary>
        /// The int and string forms share the object-keyed overloads below, and those build the
        /// final call.
        /// </summary>
        public IComponent GetComponentFromStoredProcedure(int entityKey, string storedProcedureName,
                                                          string parameterName, string moniker)
        {
            return GetComponentFromStoredProcedure((object)entityKey, storedProcedureName, parameterName, moniker);
        }

        public IComponent GetComponentFromStoredProcedure(string entityCode, string storedProcedureName,
                                                          string parameterName, string moniker)
        {
            return GetComponentFromStoredProcedure((object)entityCode, storedProcedureName, parameterName, moniker);
        }

        public IComponentCollection GetComponentCollectionFromStoredProcedure(int entityKey,
                                                                              string storedProcedureName,
                                                                              string parameterName, string moniker)
        {
            return GetComponentCollectionFromStoredProcedure((object)entityKey, storedProcedureName, parameterName, moniker);
        }

        public IComponentCollection GetComponentCollectionFromStoredProcedure(string entityCode,
                                                                              string storedProcedureName,
                                                                              string parameterName, string moniker)
        {
            return GetComponentCollectionFromStoredProcedure((object)entityCode, storedProcedureName, parameterName, moniker);
        }

        /// <summary>
        /// The moniker passed in names the single component type. "Collection" is appended so the
        /// rows can be loaded into that type's collection, and then the first element is returned.
        /// The result is null when no rows come back. With no moniker, it is null after the
        /// procedure runs.
        /// </summary>
        private IComponent GetComponentFromStoredProcedure(object entityKey, string storedProcedureName,
                                                           string parameterName, string moniker)
        {
            if (!string.IsNullOrEmpty(moniker))
            {
                moniker += "Collection";
            }
            IComponentCollection col = GetComponentCollectionFromStoredProcedure(entityKey, storedProcedureName,
                                                                                 parameterName, moniker);

            if (col != null && col.Count >= 1)
            {
                return col[0];
            }
            return null;
        }

        /// <summary>
        /// With an empty moniker there is no target collection. The procedure then runs as a
        /// non-query through ExecStoredProcedure, and the method returns null.
        /// </summary>
        private IComponentCollection GetComponentCollectionFromStoredProcedure(object entityKey,
                                                                               string storedProcedureName,
                                                                               string parameterName, string moniker)
        {
            IComponentCollection targetCol = null;

            if (!string.IsNullOrEmpty(moniker))
            {
                targetCol = ServerApplication.NewComponent(moniker, UserInfo) as IComponentCollection;
            }

            // Assert is applied to the result of running the procedure before the collection is
            // returned.
            ExecStoredProcedure(storedProcedureName, parameterName, entityKey, targetCol).Assert();

            return targetCol;
        }

        /// <summary>
        /// When comp is given, the procedure is read through a data reader and mapped onto comp.
        /// Otherwise it runs as a non-query on the user's default provider.
        /// </summary>
        private Result ExecStoredProcedure(string storedProcedureName, string parameterName,
                                           object parameterValue, IComponent comp)
        {
            var dbStmt = new DBStmtAndAll(storedProcedureName, DBStatementType.StoredProc);
            dbStmt.Parameters.Add(new DBParameter(parameterName, parameterValue, DBParameter.ParameterDestination.Data));

            // The command uses the user provider's connection and a single parameter named
            // parameterName.
            if (comp != null)
            {
                CDBProvider userProvider = UserInfo.UsersDefaultProvider;

                IDataEngine engine = null;
                Result result = DataFactory.GetInstance().GetEngine(userProvider, out engine);
                DBParameterCollection sqlParams = new DBParameterCollection();
                sqlParams.Add(new DBParameter(parameterName, parameterValue));

                using IDbCommand sqlCmd = userProvider.CreateCommand(storedProcedureName);
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Connection = userProvider.Connection;

                IDataReader reader = null;


                if (result.IsSuccess)
                    result += engine.CreateDataReader(sqlCmd, sqlParams, out reader);

                if (result.IsSuccess)
                {
                    // The using block disposes the reader once mapping is finished.
                    using (reader)
                    {
                        result += DataReaderMapper.MapToComponent(reader, comp);
                    }
                }
                return result;
            }
            int recordsAffected;
            return DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, dbStmt, out recordsAffected);
        }

        #endregion
    }
}
