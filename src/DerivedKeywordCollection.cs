using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.UserServices;

namespace Welririx.Core.DataOutput
{
	/// <summary> 
	/// Home of the DerivedKeywordCollection collection component.
	/// </summary>
	[Serializable()]
	public class DerivedKeywordCollection : DerivedKeywordCollectionBase, IDerivedKeywordCollection
	{
		/// <summary> 
		/// Default Constructor used for serialization and by client/server configuration applications.
		/// </summary> 
		public DerivedKeywordCollection() 
		{
		}

		/// <summary> 
		/// Method to support Serialiazation of keys.
		/// This method should not be used in code. This is only for the .Net framework.
		///  It should only be used by a remoting formatter during serialization.
		/// Use the alternative constructor that takes a user info if your are creating this object from within code.
		/// </summary> 
		public DerivedKeywordCollection(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		}
		#region Public Methods
		/// <summary>
		/// This retrieves all possible DerivedKeyword Categories.
		/// </summary>
		/// <param name="p_dsDerivedKeywordCategory">Dataset containing all the distinct possible Derived Keyword Categories.</param>
		/// <returns> Result object.</returns>
		public Result GetDerivedKeywordCategory(out DataSet p_dsDerivedKeywordCategory) 
		{
			//define variables
			Result resReturn = Result.Success;
			DataSet dsDerivedKeywordCategory = new DataSet();
			DBOperativeCollection dbSelectionCollection = new DBOperativeCollection();
			DBOperativeCollection dbCriteriaCollection = new DBOperativeCollection();
			DBOperativeCollection dbOrderByCollection = new DBOperativeCollection();
			// Distinct selection returns each category once even when many keywords share it.
			dbSelectionCollection.IsDistinctSelection = true;
			dbSelectionCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Category"));
			
			// Keywords without a category give no row.
			dbCriteriaCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Category", ComparisonOperator.IsNotNull, "null"));

			dbOrderByCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Category", OrderByDirection.Ascending));

            //Schema
			CDBSchema oSchema = null;
			//Initialize cache source aka memento
			DataSource oDerivedKeywordCategorySource = new DataSource();
			//Generate schema
			SchemaLoader oSchemaLoader = new SchemaLoader(this.UserInfo.GetProvider());
			// Each schema step runs only when the one before it succeeded; on any failure the out
			// parameter still gets a DataSet, empty if no select ran.
			resReturn += oSchemaLoader.GenerateSchemaByCommonID(TablesProductFamily,"DerivedKeyword", ref oSchema);
			if (resReturn.IsSuccess)
			{
				resReturn += oSchemaLoader.AddToSchemaByCommonID(TablesProductFamily, "DerivedKeyword", ref oSchema);
				if (resReturn.IsSuccess)
				{
					resReturn += oDerivedKeywordCategorySource.Init(oSchema, this.UserInfo.GetProvider());
					if (resReturn.IsSuccess)
					{
						resReturn += oDerivedKeywordCategorySource.Select(dbSelectionCollection, dbCriteriaCollection, dbOrderByCollection, ref dsDerivedKeywordCategory);
					}
				}
			}
			// Callers always receive a DataSet instance, even when a step above failed.
			p_dsDerivedKeywordCategory = dsDerivedKeywordCategory;
			return resReturn;
		}

		/// <summary>
		///		Get the Derived Keyword for the given search word/category.
		/// </summary>
		/// <param name="p_sSearchKeyword">Some keyword to search for.</param>
		/// <param name="p_sCategory">Category value to search for.</param>
		/// <param name="p_dsDerivedKeyword">DataSet containing the search results.</param>
		/// <returns> Result object.</returns>
		public Result GetDerivedKeywordForCategory(string p_sSearchKeyword, string p_sCategory, out DataSetPager p_dsDerivedKeyword) 
		{
			//define variables
			Result resReturn = Result.Success;
			DataSetPager dsDerivedKeyword = null;
			// The out parameter is set before any work, so it is null, never unassigned, when a
			// step fails.
			p_dsDerivedKeyword = null;
			DBOperativeCollection dbSelectionCollection = new DBOperativeCollection();
			DBOperativeCollection dbCriteriaCollection = new DBOperativeCollection();
			DBOperativeCollection dbOrderByCollection = new DBOperativeCollection();

			dbSelectionCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword"));
			dbSelectionCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Keyword.Name"));

			// The name filter is added only when a search word is given; the category filter is
			// always added, so results never span categories.
			if(p_sSearchKeyword != NullDefault.StringDefault)
			{
				// Begins-with match: a search of "Tax" matches both "Tax" and "TaxRate".
				dbCriteriaCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Keyword.Name", ComparisonOperator.Beginswith , p_sSearchKeyword));
			}
			dbCriteriaCollection.Add(new IDOperativeByCommonID(TablesProductFamily, "DerivedKeyword.Category", ComparisonOperator.Equals , p_sCategory));

			// The category is the same for every row returned here, so this ordering does not
			// change the order of rows.
			dbOrderByCollection.Add(new IDOperativeByCommonID(TablesProductFamily,"DerivedKeyword.Category"));

			//Schema
			CDBSchema oSchema = null;
			//Initialize cache source aka memento
			DataSource oSelectDerivedKeywordSource = new DataSource();
			//Generate schema
			SchemaLoader oDerivedKeywordSchemaLoader = new SchemaLoader(this.UserInfo.GetProvider());
			if(resReturn.IsSuccess)
			{
				// Only the keyword join schema is built here, and the select returns one flat
				// table with the derived keyword columns and the keyword name.
				resReturn += oDerivedKeywordSchemaLoader.AddToSchemaByCommonID(TablesProductFamily, "DerivedKeyword.Keyword", ref oSchema);
			}
			if (resReturn.IsSuccess)
			{
				resReturn += oSelectDerivedKeywordSource.Init(oSchema, this.UserInfo.GetProvider());
			}
			if (resReturn.IsSuccess)
			{
				// Results come back as a pager, so callers can page through a large category.
				resReturn += oSelectDerivedKeywordSource.Select_AsSingleTable(dbSelectionCollection, dbCriteriaCollection, dbOrderByCollection, ref dsDerivedKeyword);
			}
			p_dsDerivedKeyword = dsDerivedKeyword;
			return resReturn;
		}

		/// <summary>
		/// Adds the derived keywords whose rule parameter values take the given keyword key as their base keyword.
		/// </summary>
		public Result LoadDerivedKeywords(int p_iKeywordKey)
		{
			//define variables
			Result resReturn = Result.Success;

			//set the criteria to extract the results from the attribute
			DBOperativeCollection oCriteria = new DBOperativeCollection();
			// Finds rule parameter values whose base keyword is the given key, meaning derived
			// keywords that refer to that keyword.
			oCriteria.Add(new IDOperativeByCommonID("Core.DataOutput", "DerivedKeywordRuleParameterValue.BaseKeyword",ComparisonOperator.Equals, p_iKeywordKey));
			IDerivedKeywordRuleParameterValueCollection oResultCollection = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", UserInfo) as IDerivedKeywordRuleParameterValueCollection;
			resReturn += oResultCollection.Load(oCriteria);
			// An empty result leaves this collection unchanged and still returns success.
			if((resReturn.IsSuccess) && (oResultCollection.Count > 0))
			{
				//populate the collection
				foreach(IDerivedKeywordRuleParameterValue oParameterValue in oResultCollection)
				{
					// One derived keyword is loaded for each matching parameter value, so a
					// keyword referenced by several rules or parameters is added more than once.
					IDerivedKeyword oDerivedKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeyword", UserInfo) as IDerivedKeyword;
					oDerivedKeyword.DerivedKeywordKey = oParameterValue.DerivedKeywordRule.DerivedKeyword.DerivedKeywordKey;
					// Results build up across the loop; after the first failed load no later
					// keywords are added, though the loop keeps running.
					resReturn += oDerivedKeyword.LoadByKey();
					if(resReturn.IsSuccess)
					{
						Add(oDerivedKeyword);
					}
				}
			}
			return resReturn;
		}

        /// <summary>
		/// Loads based on a the category
		/// </summary>
		public Result LoadDerivedKeywords(string p_strCategory)
		{
			//define variables
			Result resReturn = Result.Success;

			//set the criteria to extract the results from the attribute
			DBOperativeCollection oCriteria = new DBOperativeCollection();
            oCriteria.Add(new IDOperativeByCommonID("Core.DataOutput", "DerivedKeyword.Category", ComparisonOperator.Equals, p_strCategory));
			// Loads every derived keyword whose category exactly equals the given value.
			resReturn += Load(oCriteria);
						
			return resReturn;
		}
		#endregion
	}
}
