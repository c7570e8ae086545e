using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Common;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.ExceptionManagement;
using Welririx.Core.Logging;
using Welririx.Core.Utilities;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// The Collection Class which holds all the KeywordRules.
	/// </summary>
	[System.Serializable]
	public class KeywordRuleCollection : KeywordRuleCollectionBase, IKeywordRuleCollection
	{
	#region Class Methods

		#region Constructors
		
		/// <summary>
		/// Constructor with no parameters.
		/// </summary>
		public KeywordRuleCollection() {}
		
		/// <summary>
		/// Constructor with Serialization Info and Streaming Context parameters.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public KeywordRuleCollection(SerializationInfo info, StreamingContext context) : base(info, context) {}
		
		#endregion

		/// <summary>
		/// Checks If the new Rule has the same RuleDataType and RuleParameters with the existing rules in the collection.
		/// </summary>
		/// <param name="p_objRule">Rule to compare with the existing rules</param>
		/// <param name="p_bIsSameRuleExist">Return True if the there exist a rule in the collection that 
		/// has the same Data Type and RuleParameters with the sepecified p_objRule parameter</param>
		/// <returns>Returns a Result with serverity IsNoDataFound if the Rule in p_objRule doesn't exist in the DB. Returns success 
		///	if data is found or error if there is and error in retrieving the data</returns>
		public Result CheckForDuplicateRule(IKeywordRule p_objRule, out bool p_bIsSameRuleExist)
		{
			//Task<10579>
			Result objResult = Result.Success;
			// Stays false on every path that finds no match, including a failed load, so the out
			// parameter is always assigned before returning.
			bool bIsSameRuleExist = false;

			//Loads the existing rules with the same name and parent product family
			DBOperativeCollection dbcRule = new DBOperativeCollection();
			// Only rules with the same name, product family and business object count as
			// candidates; the parameter types are compared in memory afterwards.
			dbcRule.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Name", ComparisonOperator.Equal, p_objRule.Name));
			dbcRule.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Equal, p_objRule.ProductFamily));
			dbcRule.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.BusinessObject", ComparisonOperator.Equal, p_objRule.BusinessObject));

            // When the rule already has a key above 1, that key is excluded so the rule is not
            // reported as a duplicate of itself. Keys of 1 or less add no exclusion.
            if (p_objRule.RuleKey>1)
            {
                dbcRule.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.RuleKey", ComparisonOperator.NotEqual, p_objRule.RuleKey));
            }

			// The candidates are loaded into this collection and the loop below walks them.
			objResult += this.Load(dbcRule);

			//proceed if no error and existing rule found
			if (objResult.IsSuccess)
			{
				// A successful result can still carry IsNoDataFound. In that case there are no
				// candidates, and the out flag stays false.
				if (!objResult.IsNoDataFound)
				{
					//Go through the loaded rules to check if there is existing rule with the same data type and
					//rule parameters.
					foreach (IKeywordRule objRule in this)
					{
						// Equal counts are required before the positional loop, so indexing the
						// new rule's parameters by the loaded rule's position stays in range.
						if ( objRule.RuleParameters.Count.Equals(p_objRule.RuleParameters.Count))
						{						
							// Both counters start from NullDefault.IntDefault, and the loop
							// indexes the parameter list with the progress counter from its first
							// position.
							int iSameParamCounter = NullDefault.IntDefault;
							int iParamProgressCounter = NullDefault.IntDefault;

							foreach (IRuleParameter objRuleParam in objRule.RuleParameters)
							{
								// The comparison is positional: the n-th parameter of the new rule
								// is matched against the n-th parameter of the loaded rule. For
								// example, loaded (Int, String) against new (Int, String) gives 2
								// matches out of 2, which is a duplicate. Against new (String,
								// Int) it gives 0, which is not.
								int iCurParamType = (int)((IRuleParameter)p_objRule.RuleParameters[iParamProgressCounter]).DataType;
								int iAddedParamType = (int)objRuleParam.DataType;

								if ( iCurParamType.Equals(iAddedParamType))
									iSameParamCounter++;

								iParamProgressCounter++;
							}

							// A rule is a duplicate only when every position matches. Two rules
							// that both have zero parameters give 0 matches out of 0, so they
							// count as duplicates.
							if ( iSameParamCounter.Equals(p_objRule.RuleParameters.Count))
							{
								//There is an existing rule with the same name and type
								bIsSameRuleExist = true;
								// The first match is enough, so the scan stops here.
								break;
							}
						}							
					}
				}
			}
			else
			{
				// The Severe entry is added to the load's own result, so callers see both. The out
				// flag remains false.
				objResult += new Result(this, 6928995L, ResultSeverity.Severe, "Unable to load Rule.");
			}
			p_bIsSameRuleExist = bIsSameRuleExist;

			return objResult;
			//End Task#10579 
		}

        #region private code for Dropdown Options
        /// <summary>
        /// BO#44822 for DataSetPager
        /// </summary>
        /// <param name="p_dsRuleCategory"></param>
        /// <returns></returns>
        public Result LoadRulesCategory(ref DataSetPager p_dsRuleCategory)
        {
            Result objResult = Result.Success;

            DBOperativeCollection dbcRulesKeywordCategorySelect = new DBOperativeCollection();
            // This collection is left empty, so the select applies no condition and every rule's
            // category is considered.
            DBOperativeCollection dbcRulesKeywordCategoryConditions = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordCategoryOrder = new DBOperativeCollection();

            // The select list has only the category column and is marked distinct, so each
            // category comes back once, in ascending order.
            dbcRulesKeywordCategorySelect.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Category"));
            dbcRulesKeywordCategorySelect.IsDistinctSelection = true;
            dbcRulesKeywordCategoryOrder.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Category", OrderByDirection.Ascending));            

            CDBSchema dbRulesKeywordCategorySchema = null;
            DataSource dsRulesKeywordCategory = new DataSource();
            SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());

            // The schema is generated first and then extended by AddToSchemaByCommonID. Each later
            // step runs only if every earlier step succeeded, so on failure the pager is left as
            // the caller passed it.
            objResult += objSchemaLoader.GenerateSchemaByCommonID(Tables.ProductFamily, "KeywordRule", ref dbRulesKeywordCategorySchema);

            if (objResult.IsSuccess)
            {
                objResult += objSchemaLoader.AddToSchemaByCommonID(
                    Tables.ProductFamily,"KeywordRule",
                    ref dbRulesKeywordCategorySchema);

                if (objResult.IsSuccess)
                {
                    objResult += dsRulesKeywordCategory.Init(dbRulesKeywordCategorySchema, UserInfo.GetProvider());

                    if (objResult.IsSuccess)
                    {
                        // Rows are written into the caller's pager through the ref parameter.
                        objResult += dsRulesKeywordCategory.Select_AsSingleTable(dbcRulesKeywordCategorySelect, dbcRulesKeywordCategoryConditions, dbcRulesKeywordCategoryOrder, ref p_dsRuleCategory);
                    }
                }
            }

            return objResult;
        }
        /// <summary>
        /// Task#44822 for Sorting
        /// </summary>
        /// <param name="p_strCategory"></param>
        /// <param name="p_strSearchRuleKeyword"></param>
        /// <returns></returns>
        public Result LoadRules(string p_strCategory, string p_strSearchRuleKeyword)
        {
            Result objResult = Result.Success;
            DBOperativeCollection dbcRulesKeyword = new DBOperativeCollection();
            dbcRulesKeyword.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Category", ComparisonOperator.Equal, p_strCategory));
            // An empty search keyword (NullDefault.StringDefault) means no name filter, so every
            // rule in the category is loaded. Equals is called on the keyword itself, so it must
            // not be null.
            if (!p_strSearchRuleKeyword.Equals(NullDefault.StringDefault))
            {
                // Like is used with the keyword exactly as passed, so any wildcard has to be
                // supplied by the caller.
                dbcRulesKeyword.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Name", ComparisonOperator.Like, p_strSearchRuleKeyword));
            }
            objResult += this.Load(dbcRulesKeyword);

            return objResult;
        }

        /// <summary>
        /// Query/pickup the rules depending on the values of the following parameters (usually the first record is only picked up):
        /// Task#44822
        /// </summary>
        /// <param name="p_iRuleReturnDataType"></param>
        /// <param name="p_iRuleFirstParameterType"></param>
        /// <param name="p_sRuleCategory"></param>
        /// <param name="p_sRuleName"></param>
        /// <returns></returns>
        public Result LoadRules(int p_iRuleReturnDataType, int p_iRuleFirstParameterType, string p_sRuleCategory, string p_sRuleName)
        {
            Result objResult = Result.Success;

            string sProductFamily = Tables.ProductFamily;
            DBOperativeCollection dbcRulesKeywordConditions = new DBOperativeCollection();

            // A data type of zero or less means "any", and no return-type condition is added.
            if (p_iRuleReturnDataType > 0)
            {
                dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(sProductFamily, "KeywordRule.DataType", ComparisonOperator.Equal, p_iRuleReturnDataType));
            }
            if (p_iRuleFirstParameterType > 0)
            {
                // The first-parameter filter pairs Order = 1 with the data type, so only the
                // parameter in the first position is tested.
                dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(sProductFamily, "KeywordRule.RuleParameters.Order", ComparisonOperator.Equal, 1));
                dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(sProductFamily, "KeywordRule.RuleParameters.DataType", ComparisonOperator.Equal, p_iRuleFirstParameterType));
            }
            // Name and category are trimmed only for this test. A whitespace-only value adds no
            // filter, while a non-empty value is passed untrimmed to Like. Trim is called on both,
            // so neither may be null.
            if (p_sRuleName.Trim() != "")
            {
                dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(sProductFamily, "KeywordRule.Name", ComparisonOperator.Like, p_sRuleName));
            }
            if (p_sRuleCategory.Trim() != "")
            {
                dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(sProductFamily, "KeywordRule.Category", ComparisonOperator.Like, p_sRuleCategory));
            }
            objResult += this.Load(dbcRulesKeywordConditions);

            return objResult;
        }

             /// <summary>
        /// Task#44822
        /// </summary>
        /// <param name="p_strProductFamily"></param>
        /// <param name="p_strBusinessObject"></param>
        /// <returns></returns>
        public Result LoadBORules(string p_strProductFamily, string p_strBusinessObject)
        {
            Result objResult = Result.Success;
            DBOperativeCollection dbcRulesKeywordSelect = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordConditions = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordOrder = new DBOperativeCollection();
            // The RULES operative selects the rule rows rather than individual columns.
            dbcRulesKeywordSelect.Add(new IDOperative(Tables.ProductFamily,"RULES"));
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Equal, p_strProductFamily));
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.BusinessObject", ComparisonOperator.Equal, p_strBusinessObject));
            // Results are sorted by name and then by signature, which keeps rules that share a
            // name grouped together.
            dbcRulesKeywordOrder.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Name"));
            dbcRulesKeywordOrder.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Signature"));
            objResult += this.Load(dbcRulesKeywordSelect, dbcRulesKeywordConditions, dbcRulesKeywordOrder);
            return objResult;

        }
        #endregion

        /// <summary>
        /// Loads all the Rules.
        /// </summary>
        /// <returns>A Result object with severity Success if the data is loaded succesfully. Returns Error if there is 
		///	an error while loading the data and returns Fatal if there is a problem connecting to the database.</returns>
        public Result LoadAllRules()
        {
            Result objResult = Result.Success;

            DBOperativeCollection dbcRulesKeywordSelect = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordConditions = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordOrder = new DBOperativeCollection();

            // The condition and order collections are empty, so this loads every rule without any
            // filter or sort.
            dbcRulesKeywordSelect.Add(new IDOperative(Tables.ProductFamily,"RULES"));

            objResult += this.Load(dbcRulesKeywordSelect, dbcRulesKeywordConditions, dbcRulesKeywordOrder);
            return objResult;
        }
        /// <summary>
        /// Loads Rules by ProductFamily.
        /// </summary>
        /// <param name="p_strProductFamily"></param>
        /// <returns>A Result object with severity Success if the data is loaded succesfully. Returns Error if there is 
        ///	an error while loading the data and returns Fatal if there is a problem connecting to the database.</returns>
        public Result LoadRulesByProductFamily(string p_strProductFamily)
        {
            Result objResult = Result.Success;

            DBOperativeCollection dbcRulesKeywordSelect = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordConditions = new DBOperativeCollection();

            dbcRulesKeywordSelect.Add(new IDOperative(Tables.ProductFamily,"RULES"));
            // This is an exact match on the product family and takes no account of sub-families.
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Equal, p_strProductFamily));
            objResult += this.Load(dbcRulesKeywordSelect, dbcRulesKeywordConditions);
            return objResult;
        }
        /// <summary>
        /// Loads Rules by Category.
        /// </summary>
        /// <param name="p_strProductFamily"></param>
        /// <param name="p_strBusinessObject"></param>
        /// <param name="p_strCategory"></param>
        /// <returns>A Result object with severity Success if the data is loaded succesfully. Returns Error if there is 
        ///	an error while loading the data and returns Fatal if there is a problem connecting to the database.</returns>
        public Result LoadRulesByCategory(string p_strProductFamily, string p_strBusinessObject, string p_strCategory)
        {
            Result objResult = Result.Success;

            DBOperativeCollection dbcRulesKeywordSelect = new DBOperativeCollection();
            DBOperativeCollection dbcRulesKeywordConditions = new DBOperativeCollection();

            dbcRulesKeywordSelect.Add(new IDOperative(Tables.ProductFamily,"RULES"));
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Equal, p_strProductFamily));
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.BusinessObject", ComparisonOperator.Equal, p_strBusinessObject));
            // All three conditions must hold, and each one is an exact match.
            dbcRulesKeywordConditions.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Category", ComparisonOperator.Equal, p_strCategory));            
            objResult += this.Load(dbcRulesKeywordSelect, dbcRulesKeywordConditions);
            return objResult;
        }
		/// <summary>
		/// Search Rule base on Rule keyword
		/// </summary>
		/// <param name="p_strKeyword"></param>
		/// <param name="p_dsRule"></param>
		/// <returns></returns>
		public Result SearchRule(string p_strKeyword, out DataSet p_dsRule)
		{
			Result objResult = Result.Success;
			// The caller always receives a DataSet, even when a step fails, in which case it is
			// left empty.
			p_dsRule = new DataSet(); 
			DBOperativeCollection dbcKeywordRuleSelectFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleSearchFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleOrderByFields = new DBOperativeCollection();
			
			//Select Criteria
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, KeywordRule.Main.KeywordRuleTableID));

			//Search Creteria
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Name",ComparisonOperator.Like,p_strKeyword));
		
			//Order By
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily", OrderByDirection.Ascending));
			// Results are sorted by product family, then business object, then name.
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject", OrderByDirection.Ascending));
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Name", OrderByDirection.Ascending));

			// The schema starts as null and is built only by AddToSchemaByCommonID through the ref
			// parameter.
			CDBSchema dbKeywordRuleSchema = null;
			DataSource dsKeywordRule = new DataSource();		

			SchemaLoader objSchemaLoader = new SchemaLoader(
				UserInfo.GetProvider());

			if (objResult.IsSuccess)
			{
				objResult += objSchemaLoader.AddToSchemaByCommonID(
					base.TablesProductFamily,KeywordRule.Main.KeywordRuleTableID,
					ref dbKeywordRuleSchema);
			}

			if (objResult.IsSuccess) 
			{
				objResult += dsKeywordRule.Init(dbKeywordRuleSchema,UserInfo.GetProvider());
			}

			if (objResult.IsSuccess)
			{
				objResult += dsKeywordRule.Select(
					dbcKeywordRuleSelectFields,
					dbcKeywordRuleSearchFields,
					dbcKeywordRuleOrderByFields,
					ref p_dsRule);
			}

			return objResult;

		}

		/// <summary>
		/// Search Business Object Rules base from Product Family & Business Object
		/// </summary>
		/// <param name="p_strSearchKeywordName"></param>
		/// <param name="p_strProductFamily"></param>
		/// <param name="p_strBusinessObject"></param>
		/// <param name="p_dsRule"></param>
		/// <returns></returns>
		public Result SearchBORules(string p_strSearchKeywordName, string p_strProductFamily, string p_strBusinessObject, out DataSetPager p_dsRule)
		{
			Result objResult = Result.Success;
			// Unlike SearchRule, the out pager stays null if any step fails, so callers must check
			// for null or check the result.
			p_dsRule = null;
                        // Task: 20784, Modify the select all column to sepcific column
			DBOperativeCollection dbcKeywordRuleSelectFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleSearchFields = new DBOperativeCollection();
			
			//Select Criteria
                        dbcKeywordRuleSelectFields.Add(new IDOperative(Welririx.Core.DataOutput.Tables.ProductFamily, "RULES"));

			//Search Creteria
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.Name",ComparisonOperator.Like,p_strSearchKeywordName));
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Equal, p_strProductFamily));
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(Tables.ProductFamily, "KeywordRule.BusinessObject", ComparisonOperator.Equal, p_strBusinessObject));

			CDBSchema dbKeywordRuleSchema = null;
			DataSource dsKeywordRule = new DataSource();		

			SchemaLoader objSchemaLoader = new SchemaLoader(
				UserInfo.GetProvider());

			if (objResult.IsSuccess)
			{
				objResult += objSchemaLoader.AddToSchemaByCommonID(
					base.TablesProductFamily,KeywordRule.Main.KeywordRuleTableID,
					ref dbKeywordRuleSchema);
			}

			if (objResult.IsSuccess) 
			{
				objResult += dsKeywordRule.Init(dbKeywordRuleSchema,UserInfo.GetProvider());
			}

			if (objResult.IsSuccess)
			{
                            objResult += dsKeywordRule.Select_AsSingleTable(
					dbcKeywordRuleSelectFields,
					dbcKeywordRuleSearchFields,
					ref p_dsRule);
			}

			return objResult;

		}

		/// <summary>
		/// Load Rule Categories that are not the same with the specified product family and business object
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <param name="p_sBusinessObject"></param>
		/// <param name="p_dtRuleCategories"></param>
		/// <returns></returns>
		public Result LoadRuleCategories(string p_sProductFamily, string p_sBusinessObject, out DataTable p_dtRuleCategories)
		{
			Result objResult = Result.Success;
			// An empty table is returned unless the select succeeds and produces at least one
			// table.
			p_dtRuleCategories = new DataTable(); 
			DBOperativeCollection dbcKeywordRuleSelectFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleSearchFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleOrderByFields = new DBOperativeCollection();
			
			//Select Criteria
			dbcKeywordRuleSelectFields.IsDistinctSelection = true;
			// The distinct selection on the category column alone yields one row per category.
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Category"));

			//Search Creteria
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily",ComparisonOperator.Equal,p_sProductFamily));
			// Product family and business object are both exact-equal conditions.
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject",ComparisonOperator.Equal,p_sBusinessObject));
		
			//Order By
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Category", OrderByDirection.Ascending));

			CDBSchema dbKeywordRuleSchema = null;
			DataSource dsKeywordRule = new DataSource();		

			SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());

			objResult += objSchemaLoader.GenerateSchemaByCommonID(
				base.TablesProductFamily,
				KeywordRule.Main.KeywordRuleTableID, 
				ref dbKeywordRuleSchema);


			if (objResult.IsSuccess) 
			{
				objResult += dsKeywordRule.Init(dbKeywordRuleSchema,UserInfo.GetProvider());

				if (objResult.IsSuccess)
				{
					DataSet dsKeywordRuleRows = new DataSet();

					objResult += dsKeywordRule.Select(
						dbcKeywordRuleSelectFields,
						dbcKeywordRuleSearchFields,
						dbcKeywordRuleOrderByFields,
						ref dsKeywordRuleRows);
					if (objResult.IsSuccess && dsKeywordRuleRows.Tables.Count > 0)
					{
						// Only the first table of the returned DataSet is handed back.
						p_dtRuleCategories = dsKeywordRuleRows.Tables[0];
					}
				}

			}

			return objResult;

		}

		/// <summary>
		/// Load Rule Objects
		/// </summary>
		/// <param name="p_dtRuleObjects"></param>
		/// <returns></returns>
		public Result LoadRuleObjects(out DataTable p_dtRuleObjects)
		{
            //Begin #47219 - System Error (Null)
            return LoadRuleObjects(null, out p_dtRuleObjects);
            //End #47219
		}

		/// <summary>
		/// Load Rule objects by product family
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <param name="p_dtRuleObjects"></param>
		/// <returns></returns>
		public Result LoadRuleObjects(string p_sProductFamily, out DataTable p_dtRuleObjects)
		{
			Result objResult = Result.Success;

			p_dtRuleObjects = new DataTable(); 
			DBOperativeCollection dbcKeywordRuleSelectFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleSearchFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleOrderByFields = new DBOperativeCollection();

			//Select Criteria
			dbcKeywordRuleSelectFields.IsDistinctSelection = true;
			// The distinct selection is over the (family, object, category) triple, so the same
			// family can appear on several rows.
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily"));
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject"));
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Category"));

			//Search Creteria
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject",ComparisonOperator.Equal,BusinessEntity.MAIN_KEYWORDRULE_ALIAS));
			// A null or empty product family leaves the filter out, so objects for every family
			// are returned.
			if (p_sProductFamily != null && p_sProductFamily != "")
			{
				dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily",ComparisonOperator.Equal,p_sProductFamily));
			}
			//Order By
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily", OrderByDirection.Ascending));
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject", OrderByDirection.Ascending));
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.Category", OrderByDirection.Ascending));

			CDBSchema dbKeywordRuleSchema = null;
			DataSource dsKeywordRule = new DataSource();		

			SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());

			objResult += objSchemaLoader.GenerateSchemaByCommonID(
				base.TablesProductFamily,
				KeywordRule.Main.KeywordRuleTableID, 
				ref dbKeywordRuleSchema);


			if (objResult.IsSuccess) 
			{
				objResult += dsKeywordRule.Init(dbKeywordRuleSchema,UserInfo.GetProvider());

				if (objResult.IsSuccess)
				{
					DataSet dsKeywordRuleRows = new DataSet();

					objResult += dsKeywordRule.Select(
						dbcKeywordRuleSelectFields,
						dbcKeywordRuleSearchFields,
						dbcKeywordRuleOrderByFields,
						ref dsKeywordRuleRows);
					// The output stays the empty table created above unless the select returns a
					// table.
					if (objResult.IsSuccess && dsKeywordRuleRows.Tables.Count > 0)
					{
						p_dtRuleObjects = dsKeywordRuleRows.Tables[0];
					}
				}

			}

			return objResult;
		}

		/// <summary>
		/// Load All second level product families given it's parent product family
		/// </summary>
		/// <param name="p_sCurrentProdFamily"></param>
		/// <param name="p_dtRuleProductFamilies"></param>
		/// <returns></returns>
		public Result LoadRuleNextLevelProductFamilies(string p_sCurrentProdFamily, out DataTable p_dtRuleProductFamilies)
		{
			Result objResult = Result.Success;
			
			p_dtRuleProductFamilies = new DataTable(); 
			DBOperativeCollection dbcKeywordRuleSelectFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleSearchFields = new DBOperativeCollection();
			DBOperativeCollection dbcKeywordRuleOrderByFields = new DBOperativeCollection();

			//Select Criteria
			dbcKeywordRuleSelectFields.IsDistinctSelection = true;

			// The distinct selection on the family column returns each matching family once,
			// sorted ascending.
			dbcKeywordRuleSelectFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily"));

			//Search Creteria
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.Like, p_sCurrentProdFamily+"%"));
			//BO#49178 - Procedure Error
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily", ComparisonOperator.NotEqual, p_sCurrentProdFamily));

			// As in LoadRuleObjects, only rows for BusinessEntity.MAIN_KEYWORDRULE_ALIAS are
			// considered.
			dbcKeywordRuleSearchFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.BusinessObject",ComparisonOperator.Equal,BusinessEntity.MAIN_KEYWORDRULE_ALIAS));

			//Order By
			dbcKeywordRuleOrderByFields.Add(new IDOperativeByCommonID(base.TablesProductFamily, "KeywordRule.ProductFamily", OrderByDirection.Ascending));

			CDBSchema dbKeywordRuleSchema = null;
			DataSource dsKeywordRule = new DataSource();		

			SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());

			objResult += objSchemaLoader.GenerateSchemaByCommonID(
				base.TablesProductFamily,
				KeywordRule.Main.KeywordRuleTableID, 
				ref dbKeywordRuleSchema);


			if (objResult.IsSuccess) 
			{
				objResult += dsKeywordRule.Init(dbKeywordRuleSchema,UserInfo.GetProvider());

				if (objResult.IsSuccess)
				{
					DataSet dsKeywordRuleRows = new DataSet();

					objResult += dsKeywordRule.Select(
						dbcKeywordRuleSelectFields,
						dbcKeywordRuleSearchFields,
						dbcKeywordRuleOrderByFields,
						ref dsKeywordRuleRows);
					if (objResult.IsSuccess && dsKeywordRuleRows.Tables.Count > 0)
					{
						// Only the first table is used, and on any failure the caller keeps the
						// empty table created at the start.
						p_dtRuleProductFamilies = dsKeywordRuleRows.Tables[0];
					}
				}

			}

			return objResult;
		}
	#endregion
	}
}
