/*
 * Reads business object keyword rows, either into this collection through the inherited Load or
 * into separate DataSetPager and DataTable results. Each query is built from three
 * DBOperativeCollection lists: the fields to return, the filter conditions and the sort order, all
 * keyed by common IDs. The separate queries build a CDBSchema with a SchemaLoader, initialise a
 * DataSource on it with the user's provider, and then select. Each step's Result is added into one
 * running result, and the next step runs only while that result reports success. Out parameters
 * are assigned before the first step, so they are defined even when a step fails.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.UserSecurity.UserInfo;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Collection of business object keywords.
	/// </summary>
	[Serializable()]
	public class BOKeywordCollection : BOKeywordCollectionBase, IBOKeywordCollection
	{
		#region Constructors
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public BOKeywordCollection()
		{
		}
		
		/// <summary>
		/// Constructor used to deserialise a serialzied DataSet object
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public BOKeywordCollection(SerializationInfo info, StreamingContext context) : base (info, context){}
		#endregion

		#region Business Methods

		/// <summary>
		/// Load BO Keywords by using Product Family and BO Naming, which are from Scope component 
		/// </summary>
		/// <param name="p_strProductFamily"></param>
		/// <param name="p_strBusinessObject"></param>
		/// <returns></returns>
		public Result LoadBOKeywords(string p_strProductFamily, string p_strBusinessObject)
		{
			// The three lists describe the query: dboc names the whole BOKEYWORD entity, dbocWhere
			// holds equality filters, and dbocOrder gives the sort keys in order of priority.
			DBOperativeCollection dboc		= new DBOperativeCollection();
			DBOperativeCollection dbocOrder	= new DBOperativeCollection();
			DBOperativeCollection dbocWhere	= new DBOperativeCollection();

			dboc.Add(new IDOperative("Core.DataOutput", "BOKEYWORD"));

			// Both equality filters are added, so only rows that match the given product family
			// and the given business object are loaded.
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily", ComparisonOperator.Equals, p_strProductFamily));
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.BusinessObject", ComparisonOperator.Equals, p_strBusinessObject));

			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily"));
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.BusinessObject"));
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.Property"));

			// Rows come back sorted by family, then business object, then property, and are loaded
			// into this collection rather than returned.
			return this.Load(dboc, dbocWhere, dbocOrder);

		}

		/// <summary>
		/// Method to search BO Keyword name  
		/// </summary>
		/// <param name="p_strSearchKeywordName"></param>
		/// <param name="p_strProductFamily"></param>
		/// <param name="p_strBusinessObject"></param>
		/// <param name="p_dsBOKeyword"></param>
		/// <returns></returns>
		public Result SearchBOKeywords (string p_strSearchKeywordName, string p_strProductFamily, string p_strBusinessObject, out DataSetPager p_dsBOKeyword)
		{
			Result result = Result.Success;
			// Assigned before any work, so a failure at any step leaves the caller with null.
			p_dsBOKeyword = null;

			// Operatives for the Field Clause
			DBOperativeCollection dbocFields = new DBOperativeCollection();
			DBOperativeCollection dbocWhere  = new DBOperativeCollection();
			DBOperativeCollection dbocOrder  = new DBOperativeCollection();

			dbocFields.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKEYWORD"));
			 dbocFields.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKEYWORD.Keyword.Name"));

			// The search text in the third condition is passed exactly as given under Like. Unlike
			// the "%" added in LoadDistictBOProductFamilies, no wildcard is added here, so callers
			// must include their own for partial matches.
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily", ComparisonOperator.Equals, p_strProductFamily));
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.BusinessObject", ComparisonOperator.Equals, p_strBusinessObject));
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.Keyword.Name", ComparisonOperator.Like, p_strSearchKeywordName));

			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily"));
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.BusinessObject"));
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.Property"));

			// Schema & DataSource
			CDBSchema schDBSchema = null;
			DataSource dsDataSource = new DataSource();
			SchemaLoader schLoader = new SchemaLoader(this.UserInfo.GetProvider());

			// The schema, initialisation and select steps run in this order because each needs the
			// output of the one before. Each is skipped once an earlier step has failed.
			if (result.IsSuccess)
			{
				// Starts from a null schema and adds the BOKeyword.Keyword entry by reference,
				// which makes the keyword name field used in the fields and filter available.
				result += schLoader.AddToSchemaByCommonID(this.TablesProductFamily, "BOKeyword.Keyword", ref schDBSchema);
			}

			if (result.IsSuccess)
			{
				result += dsDataSource.Init(schDBSchema, this.UserInfo.GetProvider());
			}

			if (result.IsSuccess)
			{
				// Selects into one flat table and fills p_dsBOKeyword by reference; it stays null
				// if this call is skipped.
				result += dsDataSource.Select_AsSingleTable(dbocFields, dbocWhere, dbocOrder, ref p_dsBOKeyword);
			}

			return result;
		}

		/// <summary>
		/// Loads all BO properties
		/// </summary>
		/// <returns></returns>
		public Result LoadAllBOProperties()
		{
			// Calls the inherited Load without any field, filter or order collections from this
			// class.
			return this.Load();
		}

		/// <summary>
		/// Loads BO Keywords with a particular product family
		/// </summary>
		/// <param name="p_strProductFamily"></param>
		/// <returns></returns>
		public Result LoadBOKeywordsByProductFamily(string p_strProductFamily)
		{
			DBOperativeCollection dboc		= new DBOperativeCollection();
			DBOperativeCollection dbocOrder	= new DBOperativeCollection();
			DBOperativeCollection dbocWhere	= new DBOperativeCollection();

			dboc.Add(new IDOperative("Core.DataOutput", "BOKEYWORD"));

			// Only the product family is filtered here, unlike LoadBOKeywords, so every business
			// object in that family is included.
			dbocWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily", ComparisonOperator.Equals, p_strProductFamily));

			// The sort uses family, then property; the business object is not a sort key here.
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.ProductFamily"));
			dbocOrder.Add(new IDOperativeByCommonID("Core.DataOutput", "BOKeyword.Property"));

			return this.Load(dboc, dbocWhere, dbocOrder);

		}

		/// <summary>
		/// Loads the distinct business objects of a particular product family
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <param name="p_dtBusinessObjects"></param>
		/// <returns></returns>
		public Result LoadBOKeywordsByProductFamily(string p_sProductFamily, out DataTable p_dtBusinessObjects)
		{
			Result result = Result.Success;

			// Starts as an empty table so callers never get null, even when schema generation or
			// the select fails.
			p_dtBusinessObjects = new DataTable();

			DBOperativeCollection dbocFields  = new DBOperativeCollection();
			DBOperativeCollection dbocWhere   = new DBOperativeCollection();
			DBOperativeCollection dbocOrder	= new DBOperativeCollection();

			// Distinct selection with only the BusinessObject field returns each business object
			// of the family once, whatever the number of keyword rows it has.
			dbocFields.IsDistinctSelection = true;
			dbocFields.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.BusinessObject"));

			dbocWhere.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily", ComparisonOperator.Equals, p_sProductFamily));

			dbocOrder.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.BusinessObject"));
			

			CDBSchema schCDBSchema = null;
			DataSource dsDataSource = new DataSource();
			SchemaLoader schLoader = new SchemaLoader(this.UserInfo.GetProvider());

			// GenerateSchemaByCommonID builds the schema for the BOKeyword entity by reference
			// from null; the select further down can run only once this succeeds.
			result += schLoader.GenerateSchemaByCommonID(this.TablesProductFamily, "BOKeyword", ref schCDBSchema);
			if (result.IsSuccess)
			{
				result += dsDataSource.Init(schCDBSchema, this.UserInfo.GetProvider());
				if (result.IsSuccess)
				{
					DataSet dsRetSet = new DataSet();
					
					result += dsDataSource.Select(dbocFields, dbocWhere, dbocOrder, ref dsRetSet);

					// The table count is checked because reading Tables[0] from an empty DataSet
					// throws. If no table is returned, the empty table set earlier is kept.
					if (result.IsSuccess && dsRetSet.Tables.Count > 0)
					{
						p_dtBusinessObjects = dsRetSet.Tables[0];
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Loads BO Keywords' business objects
		/// </summary>
		/// <param name="p_dtBOKeywordObjects"></param>
		/// <returns></returns>
		public Result LoadBOKeywordsObjects(out DataTable p_dtBOKeywordObjects)
		{
			Result result = Result.Success;

			p_dtBOKeywordObjects = new DataTable();

			DBOperativeCollection dbocFields  = new DBOperativeCollection();
			DBOperativeCollection dbocWhere   = new DBOperativeCollection();
			DBOperativeCollection dbocOrder = new DBOperativeCollection();

			// Distinct pairs of product family and business object are returned, so each
			// combination appears once.
			dbocFields.IsDistinctSelection = true;
			dbocFields.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily"));
			dbocFields.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.BusinessObject"));


			// Rows whose BOKeywordKey equals 1 are left out of the pairs.
			dbocWhere.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.BOKeywordKey", ComparisonOperator.NotEqualTo, 1));

			// Ascending by family, then business object, so the pairs come back grouped by family.
			dbocOrder.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily", OrderByDirection.Ascending));
			dbocOrder.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.BusinessObject", OrderByDirection.Ascending));

			CDBSchema schCDBSchema = null;
			DataSource dsDataSource = new DataSource();
			SchemaLoader schLoader = new SchemaLoader(this.UserInfo.GetProvider());

			result += schLoader.GenerateSchemaByCommonID(this.TablesProductFamily, "BOKeyword", ref schCDBSchema);
			if (result.IsSuccess)
			{
				result += dsDataSource.Init(schCDBSchema, this.UserInfo.GetProvider());
				
				if (result.IsSuccess)
				{
					DataSet dsRetSet = new DataSet();
					
					result += dsDataSource.Select(dbocFields, dbocWhere, dbocOrder, ref dsRetSet);

					if (result.IsSuccess && dsRetSet.Tables.Count > 0)
					{
						p_dtBOKeywordObjects = dsRetSet.Tables[0];
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Loads the distinct product families from the BO Keyword table
		/// </summary>
		/// <param name="p_dtProductFamilies"></param>
		/// <returns></returns>
		public Result LoadDistictBOProductFamilies(out DataTable p_dtProductFamilies)
		{
			// Passing null makes the check in the overload false, so no filter is added and every
			// distinct product family is returned.
			return this.LoadDistictBOProductFamilies(null, out p_dtProductFamilies);
		}

		/// <summary>
		/// Loads the distinct product families from the BO Keyword table. Only load prod family going to be modified
		/// </summary>
		/// <param name="p_sExistingProdFamily"></param>
		/// <param name="p_dtProductFamilies"></param>
		/// <returns></returns>
		public Result LoadDistictBOProductFamilies(string p_sExistingProdFamily, out DataTable p_dtProductFamilies)
		{
			Result result = Result.Success;

			p_dtProductFamilies = new DataTable();

			DBOperativeCollection dbocFields  = new DBOperativeCollection();
			DBOperativeCollection dbocWhere   = new DBOperativeCollection();
			DBOperativeCollection dbocOrder = new DBOperativeCollection();

			dbocFields.IsDistinctSelection = true;
			dbocFields.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily"));

            // Both null and "" count as no existing family and leave the filter list empty.
            if (p_sExistingProdFamily != null && p_sExistingProdFamily != "")
            {
                // The prefix match and the inequality together keep families that start with the
                // given value but are not equal to it. For example, "ABC" matches "ABC1" and
                // "ABCX" but not "ABC" or "XABC".
                dbocWhere.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily", ComparisonOperator.Like, p_sExistingProdFamily + "%"));
                dbocWhere.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily", ComparisonOperator.NotEqualTo, p_sExistingProdFamily));
            }
               

			// Sorted ascending so the distinct families are returned in order.
			dbocOrder.Add(new IDOperativeByCommonID(this.TablesProductFamily, "BOKeyword.ProductFamily", OrderByDirection.Ascending));

			CDBSchema schCDBSchema = null;
			DataSource dsDataSource = new DataSource();
			SchemaLoader schLoader = new SchemaLoader(this.UserInfo.GetProvider());

			result += schLoader.GenerateSchemaByCommonID(this.TablesProductFamily, "BOKeyword", ref schCDBSchema);
			if (result.IsSuccess)
			{
				result += dsDataSource.Init(schCDBSchema, this.UserInfo.GetProvider());
				
				if (result.IsSuccess)
				{
					DataSet dsRetSet = new DataSet();
					
					result += dsDataSource.Select(dbocFields, dbocWhere, dbocOrder, ref dsRetSet);

					// If the select returns no table, the caller gets the empty table set earlier
					// instead of an exception from Tables[0].
					if (result.IsSuccess && dsRetSet.Tables.Count > 0)
					{
						p_dtProductFamilies = dsRetSet.Tables[0];
					}
				}
			}

			return result;
		}
		#endregion
	}
}
