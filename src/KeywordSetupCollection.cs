/*
 * Reads keyword setup records in three ways. GetKeywords selects KeywordSetup rows under
 * conditions the caller supplies. SearchKeyword selects rows whose name contains a given text,
 * sorted by name. AgencyVariables fills this collection with the agency-variable setups. Both
 * query methods first build a KeywordSetup schema, then initialise a data source with that schema
 * and the user's provider, and then select. Each step runs only if the earlier ones succeeded, and
 * the returned result gathers the messages of every step that ran.
 */
namespace Welririx.Core.DataOutput {
  using CDBSchema = Welririx.Core.Data.CDBSchema;
  using DataSet = System.Data.DataSet;
  using DBOperativeCollection = Welririx.Core.Data.DBOperativeCollection;
  using IDOperativeByCommonID = Welririx.Core.Data.IDOperativeByCommonID;
  using Result = Welririx.Core.Result;
  using SchemaLoader = Welririx.Core.Data.SchemaLoader;
  using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
  using Serializable = System.SerializableAttribute;
  using StreamingContext = System.Runtime.Serialization.StreamingContext;

  [Serializable()]
  public class KeywordSetupCollection : KeywordSetupCollectionBase, IKeywordSetupCollection {
    public KeywordSetupCollection() : base() {
    }
    public KeywordSetupCollection(SerializationInfo info, StreamingContext context) : base(info, context) {
    }

    /// <summary>
    /// The out DataSet stays null if schema loading or data source setup fails. p_dbWhere is passed
    /// to Select unchanged.
    /// </summary>
    public Result GetKeywords(DBOperativeCollection p_dbWhere, out DataSet p_dsKeyword) {
      Result objResult = Result.Success;
      p_dsKeyword = null;
      CDBSchema cSchema = null;
      Welririx.Core.Data.DataSource objDataSource = new Welririx.Core.Data.DataSource();
      SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());
      DBOperativeCollection dbWhat = new DBOperativeCollection();

      dbWhat.Add(new IDOperativeByCommonID("Core.DataOutput", "KeywordSetup"));
      // cSchema starts as null and is filled by reference. The success checks below skip Init and
      // Select once this step fails.
      objResult += objSchemaLoader.AddToSchemaByCommonID("Core.DataOutput", "KeywordSetup", ref cSchema);

      if (objResult.IsSuccess) {
        objResult += objDataSource.Init(cSchema, UserInfo.GetProvider());
      }
      if (objResult.IsSuccess) {
        objResult += objDataSource.Select(dbWhat, p_dbWhere, null, ref p_dsKeyword);
      }

      return objResult;
    }

    /// <summary>
    /// Each read reloads this collection with the setups whose Type equals the agency-variable
    /// value, then returns the collection itself. The load result is passed to Assert and is not
    /// returned.
    /// </summary>
    public IKeywordSetupCollection AgencyVariables {
      get
      {
        Result oResult = Result.Success;
        DBOperativeCollection dbWhere = new DBOperativeCollection();
        DBOperativeCollection dbWhat = new DBOperativeCollection();

        dbWhat.Add(new IDOperativeByCommonID("Core.DataOutput", "KeywordSetup"));
        dbWhere.Add(new IDOperativeByCommonID("Core.DataOutput", "KeywordSetup.Type", Data.ComparisonOperator.Equal, KewordType.AgencyVariable));

        Load(dbWhat, dbWhere, null).Assert();
        return this;
      }
    }
   
    /// <summary>
    /// Unlike GetKeywords, the out DataSet starts as an empty DataSet, so it is not null when an
    /// earlier step fails.
    /// </summary>
    public Result SearchKeyword(string p_strKeyword, out System.Data.DataSet p_dsKeyword) {
      Result objResult = Result.Success;
      p_dsKeyword = new DataSet();
      DBOperativeCollection dbWhat = new DBOperativeCollection();
      DBOperativeCollection dbWhere = new DBOperativeCollection();
      DBOperativeCollection dbOrderBy = new DBOperativeCollection();
      dbWhat.Add(new IDOperativeByCommonID(this.TablesProductFamily, "KEYWORDSETUP"));
      // The Contains operator matches the text anywhere in the name, and the order-by sorts the
      // rows by name in ascending order.
      dbWhere.Add(new IDOperativeByCommonID(this.TablesProductFamily, "KeywordSetup.Name", Data.ComparisonOperator.Contains, p_strKeyword));
      dbOrderBy.Add(new IDOperativeByCommonID(this.TablesProductFamily, "KeywordSetup.Name",Data.OrderByDirection.Ascending));
      
      CDBSchema cSchema = null;
      Welririx.Core.Data.DataSource objDataSource = new Welririx.Core.Data.DataSource();
      SchemaLoader objSchemaLoader = new SchemaLoader(UserInfo.GetProvider());

      if (objResult.IsSuccess) {
        objResult += objSchemaLoader.AddToSchemaByCommonID(this.TablesProductFamily, "KeywordSetup", ref cSchema);
      }

      if (objResult.IsSuccess) {
        objResult += objDataSource.Init(cSchema, UserInfo.GetProvider());
      }

      if (objResult.IsSuccess) {
        objResult += objDataSource.Select(dbWhat, dbWhere, dbOrderBy, ref p_dsKeyword);
      }

      return objResult;
    }
  }
}
