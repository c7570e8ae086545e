/*
 * Reads agency keyword data through a schema-driven data source, using three operative collections
 * per query: the columns to select, the filter conditions and the ordering. The two DataTable
 * methods generate a schema for the AgencyKeyword table by common ID from TablesProductFamily,
 * initialise a DataSource with the user's provider and run the select, each step running only
 * while the accumulated Result reports success. The other methods pass their operatives to the
 * base Load, which fills this collection, and return only the Result.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Security;

namespace Welririx.Core.DataOutput
{
	[Serializable()]
	public class AgencyKeywordCollection : AgencyKeywordCollectionBase, IAgencyKeywordCollection
	{
		public AgencyKeywordCollection() : base() {}
		/// <summary>
		/// Constructor.
		/// </summary>
		public AgencyKeywordCollection(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}

		/// <summary>
		/// Loads all agency product families.
		/// </summary>
		/// <param name="p_dtProductFamilies"></param>
		/// <returns></returns>
		public Result LoadDistictAgencyProductFamilies(out DataTable p_dtProductFamilies)
		{
			// Passing null means the overload below adds no filter, so every distinct product
			// family is returned.
			return this.LoadDistictAgencyProductFamilies(null, out p_dtProductFamilies);
		}

		public Result LoadDistictAgencyProductFamilies(string p_sExistingProdFamily,
			out DataTable p_dtProductFamilies)
		{
			Result _ret = Result.Success;

			// The out table is assigned before any query step, so on failure or an empty result
			// the caller gets an empty table rather than null.
			p_dtProductFamilies = new DataTable();

			DBOperativeCollection _dsl = new DBOperativeCollection();
			DBOperativeCollection _dfl = new DBOperativeCollection();
			DBOperativeCollection _ol = new DBOperativeCollection();

			// Distinct selection makes each product family appear once even though many keyword
			// rows share it.
			_dsl.IsDistinctSelection = true;
			_dsl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily"));

			// Null and "" both skip filtering. Otherwise a prefix match and an inequality to the
			// exact value are added, so for "Loan" the filters target families such as "LoanAuto"
			// rather than "Loan" itself.
			if (p_sExistingProdFamily != null && p_sExistingProdFamily != "")
			{
				_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
					"AgencyKeyword.ProductFamily", ComparisonOperator.Like, 
					p_sExistingProdFamily + "%"));
				_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
					"AgencyKeyword.ProductFamily", ComparisonOperator.NotEqualTo, 
					p_sExistingProdFamily));
			}

			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily", OrderByDirection.Ascending));

			CDBSchema sch = null;
			DataSource ds = new DataSource();
			SchemaLoader sl = new SchemaLoader(this.UserInfo.GetProvider());

			// The schema is returned through the ref argument; if generation fails, Init and
			// Select are skipped and the empty table stays in place.
			_ret += sl.GenerateSchemaByCommonID(this.TablesProductFamily, "AgencyKeyword", ref sch);
			if (_ret.IsSuccess)
			{
				_ret += ds.Init(sch, this.UserInfo.GetProvider());
				if (_ret.IsSuccess)
				{
					DataSet _ds = new DataSet();
					_ret += ds.Select(_dsl, _dfl, _ol, ref _ds);
					// The table count check keeps the index from failing when the select returns
					// no tables.
					if (_ret.IsSuccess && _ds.Tables.Count > 0)
					{
						p_dtProductFamilies = _ds.Tables[0];
					}
				}
			}

			return _ret;
		}

		/// <summary>
		/// Loads all agency objects for the given product family.
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <param name="p_dtBusinessObjects"></param>
		/// <returns></returns>
		public Result LoadAgencyKeywordsByProductFamily(string p_sProductFamily,
			out DataTable p_dtBusinessObjects)
		{
			Result _ret = Result.Success;

			p_dtBusinessObjects = new DataTable();

			DBOperativeCollection _dsl = new DBOperativeCollection();
			DBOperativeCollection _dfl = new DBOperativeCollection();
			DBOperativeCollection _ol = new DBOperativeCollection();

			// Distinct agency objects are chosen, filtered by an exact match on the product
			// family.
			_dsl.IsDistinctSelection = true;
			_dsl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.AgencyObject"));

			_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily,
				"AgencyKeyword.ProductFamily", ComparisonOperator.Equals,
				p_sProductFamily));

			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.AgencyObject"));

			CDBSchema sch = null;
			DataSource ds = new DataSource();
			SchemaLoader sl = new SchemaLoader(this.UserInfo.GetProvider());

			_ret += sl.GenerateSchemaByCommonID(this.TablesProductFamily, "AgencyKeyword", ref sch);
			if (_ret.IsSuccess)
			{
				_ret += ds.Init(sch, this.UserInfo.GetProvider());
				if (_ret.IsSuccess)
				{
					DataSet _ds = new DataSet();
					_ret += ds.Select(_dsl, _dfl, _ol, ref _ds);
					if (_ret.IsSuccess && _ds.Tables.Count > 0)
					{
						p_dtBusinessObjects = _ds.Tables[0];
						// The indexer returns null when no column has that name, so this rename
						// relies on the select naming its column AgencyObject. Callers of this
						// method must read the column as BusinessObject.
						p_dtBusinessObjects.Columns["AgencyObject"].ColumnName = "BusinessObject";
					}
				}
			}

			return _ret;
		}

		/// <summary>
		/// Gets all the agency keywords for the Product Family and Business Object.
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <param name="p_sBusinessObject"></param>
		/// <returns></returns>
		public Result LoadAgencyKeywords(string p_sProductFamily, string p_sBusinessObject)
		{
			Result _ret = Result.Success;

			DBOperativeCollection _dsl = new DBOperativeCollection();
			DBOperativeCollection _dfl = new DBOperativeCollection();
			DBOperativeCollection _ol = new DBOperativeCollection();

            // The whole keyword table is selected here, and the two equality filters narrow it to
            // one family and one object. Rows are ordered by family, then object, then property.
            _dsl.Add(new IDOperative(this.TablesProductFamily, "AGENCYKEYWORD"));
			_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily", ComparisonOperator.Equals, p_sProductFamily));
			_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.AgencyObject", ComparisonOperator.Equals, p_sBusinessObject));
			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily"));
			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.AgencyObject"));
			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily,
				"AgencyKeyword.Property"));

			// The base Load fills this collection itself, so the only output is the Result.
			_ret += this.Load(_dsl, _dfl, _ol);

			return _ret;
		}

		/// <summary>
		/// Loads all agency keyword entries.
		/// </summary>
		/// <returns></returns>
		public Result LoadAllAgencyKeywords()
		{
			Result _ret = Result.Success;

			// No operatives are passed, so this method adds no filter or ordering of its own.
			_ret += this.Load();

			return _ret;
		}

		/// <summary>
		/// Loads all agency keyword entries for the provided product family.
		/// </summary>
		/// <param name="p_sProductFamily"></param>
		/// <returns></returns>
		public Result LoadAgencyKeywordsByProductFamily(string p_sProductFamily)
		{
			Result _ret = Result.Success;

			DBOperativeCollection _dsl = new DBOperativeCollection();
			DBOperativeCollection _dfl = new DBOperativeCollection();
			DBOperativeCollection _ol = new DBOperativeCollection();

			_dsl.Add(new IDOperative(this.TablesProductFamily, "AgencyKeyword"));
			// Unlike the prefix search above, no wildcard is appended here, so any pattern
			// characters must come from the caller. Plain "Loan" then matches only the value
			// "Loan".
			_dfl.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily", ComparisonOperator.Like, p_sProductFamily));
			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.ProductFamily"));
			_ol.Add(new IDOperativeByCommonID(this.TablesProductFamily, 
				"AgencyKeyword.Property"));

			_ret += this.Load(_dsl, _dfl, _ol);

			return _ret;
		}
	}
}
