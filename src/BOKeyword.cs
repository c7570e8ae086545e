using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Logging;
using Welririx.Core.ConfigurationBroker;
using Welririx.Core.Data;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Default business class for BOKeyword. 
	/// Methods with signature in the format DoSomething(ref  pSomeobject), can be manually implmeneted to do some additional 
	/// checks or modifications of the underlying business data e.g call a method before of after updating data, Validating the SeasonData etc
	/// </summary>
	/// <remarks>
	/// </remarks>
	[Serializable]
	public class BOKeyword : BOKeywordBase, IBOKeyword
	{
   
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public BOKeyword() : base()
        {
       
        }

        /// <summary>
        /// Constructor for object creation with deserialization.
        /// </summary>
        /// <param name="info">A SerializationInfo object.</param>
        /// <param name="context">A StreamingContext object.</param>
        /// <remarks>Used by the .NET framework when an object needs to be serialized.</remarks>
        public BOKeyword(SerializationInfo info, StreamingContext context) : base(info,context)
        {

        }

        
	/// <summary>
	/// This method is Obsolete. Call Add instead of AddBOKeyword. All it does now is call Add. It will be removed in a future release.
	/// </summary>
	/// <returns>Welririx.Core.Result</returns>
	[Obsolete("This method has been deprecated, use the Add method")]
    public Welririx.Core.Result AddBOKeyword()
	{
		return this.Add();
	}

	/// <summary>
	/// This method is used to Create BOKeywords from the Method :SetupKeywords(String)  in LoadXmlData Class  
	/// </summary>
    public Result CreateBOKeywords(DataTable p_dtProperty, out ArrayList p_arrProperty)
    {
       
        Result result = Result.Success;
        ArrayList arrDuplicateProperties = new ArrayList();
        bool blnDupNameIsFound = false;

            string strPropertyPath;
            string strKeywordName;
            string strTranBOKW;

            //Loop thru each row of the datatble 
            foreach (DataRow row in p_dtProperty.Rows)
            {
                strPropertyPath = Converter.CastToString(row["Property"]);
                //Parsing the Row  to get ProductFamily, BusinessObject and Properties 
                this.ProductFamily = strPropertyPath.Split(';')[0];
                this.BusinessObject = strPropertyPath.Split(';')[1];
                this.Property = strPropertyPath.Split(';')[2];

                //Forming KeywordName for Each row in the DataTable thru Keyword Business Object.
                strKeywordName = "KW_" + this.ProductFamily + "_" + this.BusinessObject + "_" + this.Property;
                //Check for duplicate keyword name.
                result += Keyword.IsDuplicate(Keyword.KeywordKey, strKeywordName, out blnDupNameIsFound);
                if (!result.IsSuccess)
                {
                    break;
        }

                if (!blnDupNameIsFound)
                {
                    //Start Transaction
                    strTranBOKW = "CreateBOKeyword";
                    result += BeginTransaction(strTranBOKW);

                    if (result.IsSuccess)
                    {
                        //Assigning the other properties of Keyword for each row in the DataTable
                        this.Keyword.DataType = (KeywordDataType)Enum.Parse(typeof(KeywordDataType), Converter.CastToString(row["DataType"]));
                        this.Keyword.Comments = Converter.CastToString(row["Comments"]);

                        //Creating the corresponding Keyword in Keyword Table
                        result += this.CreateKeyword();

                        if (result.IsSuccess)
                        {
                            //Create the New Dataoutput BOKeyword
                            result += this.Add();
                        }
                        if (result.IsSuccess)
            {
                            //Update the Keyword.DetailsKey with BOKeywordKey value
                            this.Keyword.DetailsKey = this.BOKeywordKey;
                            //Update the Keyword Table
                            result += this.Keyword.Update();
                        }
                        if (result.IsSuccess)
                        {
                            //Commit the transaction
                            result += CommitTransaction(strTranBOKW);
                        }
                        else
                        {
                            //RollBack the transaction
                            result += RollBackTransaction(strTranBOKW);
                               }
                    }
                }
                else
                {
                    arrDuplicateProperties.Add(this.Property);
        }
           }

            p_arrProperty = arrDuplicateProperties;
        //Return the result object
        return result;

    }

    /// <summary>
	/// This method is used To Create the Keyword required From information in the XML File 
	/// </summary>
    private Result CreateKeyword()
	{
        this.Keyword.Type = KewordType.DataOutput;
        this.Keyword.Name = "KW_" + this.ProductFamily + "_" + this.BusinessObject + "_" + this.Property;
        this.Keyword.DetailsKey = 1;        

        return this.Keyword.Add();        
	}


	/// <summary>
	/// This method is Obsolete. Call Delete instead of DeleteBOKeyword. All it does now is call Delete. It will be removed in a future release.
	/// </summary>
	/// <returns>Welririx.Core.Result</returns>
	[Obsolete("This method has been deprecated, use the Delete method")]
    public Welririx.Core.Result DeleteBOKeyword()
	{
		return this.Delete();
	}

    /// <summary>
    /// This method will be called when the corresponding Keyword in the Keyword Table is modified in the 'Update Keyword' task .
    /// This method is used to update the Dataoutput Keyword with the information.
    /// </summary>
    public Result ModifyBOKeyword()
	{
        Result result = Result.Success;
        string strTranBOKW = "ModifyBOKeyword";
        result += this.BeginTransaction(strTranBOKW);
        if (result.IsSuccess)
        {
            result += this.Keyword.Update();
            if (result.IsSuccess)
            {
                result += this.CommitTransaction(strTranBOKW);
            }
            else
            {
                result += this.RollBackTransaction(strTranBOKW);
            }
        }
        return result;
    }
    /// <summary>
    /// This method is Obsolete. Call Update instead of UpdateBOKeyword. All it does now is call Update. It will be removed in a future release.
    /// </summary>
    /// <returns>Welririx.Core.Result</returns>
    [Obsolete("This method has been deprecated, use the Update method")]
    public Welririx.Core.Result UpdateBOKeyword()
    {
        return this.Update();
    }

    /// <summary>
    /// This method is used to Read the Business Object properties from the Xml and set the corresponding Keyword.
    /// </summary>
    public Result ReadBOPropertiesFromXML(out DataSet p_dsXmlData)
    {
        DataSet dsXmlData = new DataSet();
        Result result = Result.Success;

        string strFileName = ServerApplication.Path +
        "/KeywordBusinessObjectProperties.xml";
        try
        {
            // load the xml data
            dsXmlData.ReadXml(strFileName);
        }
        catch (Exception e)
        {
            result += (new Result(this, 6924997, ResultSeverity.Error, e.Message + " in ReadBOPropertiesFromXML", e));
        }
        //Assign by reference
        p_dsXmlData = dsXmlData;
        return result;
    }
    /// <summary>
    /// This method is used for Removing the Keyword from both BOKeyword  and Keyword Tables.
    /// </summary>
    public Result RemoveBOKeyword()
	{
        Result result = Result.Success;

        if (this.Keyword.UseAsDerivedKeywordParameter.Count == 0)
        {

            string strTranBOKW = "RemoveBOKeyword";
            result += this.BeginTransaction(strTranBOKW);
            if (result.IsSuccess)
            {
                int iKeywordKey = this.Keyword.KeywordKey;

                result += this.Delete();
                if (result.IsSuccess)
                {
                    result += RemoveKeyword(iKeywordKey);
                }
                if (result.IsSuccess)
                {
                    result += this.CommitTransaction(strTranBOKW);
                }
                else
                {
                    result += this.RollBackTransaction(strTranBOKW);
                }
            }
        }
        else
        {
            result += new Result(this, 6922997, ResultSeverity.Error, "Derived keyword(s) found in RemoveBOKeyword");
        }
        return result;
    }   

    /// <summary>
    /// Deletes the keyword row with the given key.
    /// </summary>
    private Result RemoveKeyword(int p_iKeywordKey)
	{
        Result result = Result.Success;
        IKeywordSetup objKeywordSetup = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", this.UserInfo) as IKeywordSetup;
        if (objKeywordSetup != null)
        {
            objKeywordSetup.KeywordKey = p_iKeywordKey;
            result += objKeywordSetup.Load();
            if (result.IsSuccess)
            {
                if (!result.IsNoDataFound)
                {
                    result += objKeywordSetup.Delete();
                }
            }
            else
            {
                result += new Result(this, 6922999, ResultSeverity.Error, "Unable to Load Keyword object in RemoveKeyword.");
            }
        }
        else
    {
            result += new Result(this, 6922996, ResultSeverity.Error, "Unable to allocate Memory for Keyword object in RemoveKeyword.");
        }
        return result;
    }

    /// <summary>
    /// The Add method in this inherited class overrides the base Add method in BOKeywordBase. 
    /// It wraps the base Add method in a transaction.
    /// </summary>
    /// <returns>Welririx.Core.Result</returns>
    /// <example>
    /// <code>
    /// Result result = obj.Add();
    /// if (result.isSuccess) obj.Save();
    /// </code>
    /// </example>
    public override Result Add()
    {
      Result result = Result.Success;

      string strTran = "AddBOKeyword";
      result = BeginTransaction(strTran);

      if (result.IsSuccess)
      {
        try
        {
          // Call the AddInternal method in the BOKeywordBase to do the work
          result = AddInternal();

          // Deal with the results from the AddInternal
          if (result.IsSuccess)
          {
            result = CommitTransaction(strTran);
          }
          else
          {
            result += RollBackTransaction(strTran);
                    }

                }
                catch (Exception e)
                {
          result += RollBackTransaction(strTran);
          result += new Result(2031, ResultSeverity.Error, e);
        }
              }
      return result;
            }
    /// <summary>
    /// The Update method in this inherited class overrides the base Update method in BOKeywordBase. 
    /// It wraps the base Update method in a transaction.
    /// </summary>
    /// <returns>Welririx.Core.Result</returns>
    /// <example>
    /// <code>
    /// Result result = obj.Update();
    /// if (result.isSuccess) obj.Save();
    /// </code>
    /// </example>
    public override Result Update()
            {
      Result result = Result.Success;

      string strTran = "UpdateBOKeyword";
      result = BeginTransaction(strTran);

      if (result.IsSuccess)
      {
        try
        {
          // Call the UpdateInternal method in the BOKeywordBase to do the work
          result = UpdateInternal();

          // Deal with the results from the UpdateInternal
          if (result.IsSuccess)
          {
            result = CommitTransaction(strTran);
          }
          else
          {
            result += RollBackTransaction(strTran);
                    }
                }
                catch (Exception e)
                {
          result += RollBackTransaction(strTran);
          result += new Result(2032, ResultSeverity.Error, e);
                }

              }
      return result;
          }
    /// <summary>
    /// The Delete method in this inherited class overrides the base Delete method in BOKeywordBase. 
    /// It wraps the base Delete method in a transaction.
    /// </summary>
    /// <returns>Welririx.Core.Result</returns>
    /// <example>
    /// <code>
    /// Result result = obj.Delete();
    /// if (result.isSuccess) obj.Save();
    /// </code>
    /// </example>
    public override Result Delete()
    {
      Result result = Result.Success;

      string strTran = "DeleteBOKeyword";

      result = BeginTransaction(strTran);

      if (result.IsSuccess)
      {
        try
        {
          // Call the DeleteInternal method in the BOKeywordBase to do the work
          result = DeleteInternal();

          // Deal with the results from the DeleteInternal
          if (result.IsSuccess)
          {
            result = CommitTransaction(strTran);
          }
          else
          {
            result += RollBackTransaction(strTran);
                  }
                }
        catch (Exception e)
        {
          result += RollBackTransaction(strTran);
          result += new Result(2033, ResultSeverity.Error, e);
      }
              }
      return result;
            }
        }
[System.CodeDom.Compiler.GeneratedCodeAttribute("Example Vendor - Business Wrapper Generator Rev 8.4.0.0", "8.4.0.0")]
  public class BOKeywordCollectionBase : Welririx.Core.Business.ComponentCollection, IBOKeywordCollectionBase
  {
    private BOKeywordBase.BOKeywordBaseData _bOKeywordBaseData = new BOKeywordBase.BOKeywordBaseData();
    
    public BOKeywordCollectionBase() : base()
    {
      m_sTableName = "BOKEYWORD"; 
      this.KeyColumns.Add(new DBRef(m_sTableName, "BOKEYWORDKEY"));
      this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY","KEYWORDKEY", "KEYWORD"));
      SetDefaultValues();
      
    }

    public BOKeywordCollectionBase(SerializationInfo info, StreamingContext context) : base(info,context)
    {
      m_sTableName = "BOKEYWORD"; 
      this.KeyColumns.Add(new DBRef(m_sTableName, "BOKEYWORDKEY"));
      this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY","KEYWORDKEY", "KEYWORD"));
      SetDefaultValues();
      
    }

    protected override string ChildMoniker
    {
      get 
      { 
        return "Welririx.Core.DataOutput.BOKeyword"; 
      }
    }
    
    // Primary Key(s)
    public virtual int BOKeywordKey
    {
      get{ return _bOKeywordBaseData.BOKEYWORDKEY; }
      set
      {
        bool isKeyChange = false;
        bool isPropertyChange = false;
        if (_bOKeywordBaseData.BOKEYWORDKEY != value)
        {
          _bOKeywordBaseData.SetDirty("BOKEYWORDKEY");
          isPropertyChange = true;
          IsValid = false;
          IsLoaded = false;
          isKeyChange = true;
        }

        if (Welririx.Core.Business.Component.IsEmptyValue(value))
        {
          _bOKeywordBaseData.SetNull("BOKEYWORDKEY");
           _bOKeywordBaseData.BOKEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
        }
        else
        {
          _bOKeywordBaseData.SetNotNull("BOKEYWORDKEY");
           _bOKeywordBaseData.BOKEYWORDKEY = value;
        }

          // if primary key has changed, notify all parents
        if (isKeyChange)
        {
            NotifyParent();
        }
        if (isPropertyChange)
        {
            InternalOnPropertyChanged("BOKEYWORDKEY", _bOKeywordBaseData.BOKEYWORDKEY);
        }
      }
    }
    // Other business methods.
    public virtual int Keyword
    {
      get
      {
        if (CanAutoLoad("KEYWORDKEY"))
        {
          LoadByKey();
        }
        return _bOKeywordBaseData.KEYWORDKEY; 
      }
      set
      {
        if (CanAutoLoad("KEYWORDKEY"))
        {
          LoadByKey();
        }
        bool isPropertyChange = false;
        if (_bOKeywordBaseData.KEYWORDKEY != value)
        {
          _bOKeywordBaseData.SetDirty("KEYWORDKEY");
          isPropertyChange = true;
        }

        if (Welririx.Core.Business.Component.IsEmptyValue(value))
        {
          _bOKeywordBaseData.SetNull("KEYWORDKEY");
           _bOKeywordBaseData.KEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
        }
        else
        {
          _bOKeywordBaseData.SetNotNull("KEYWORDKEY");
           _bOKeywordBaseData.KEYWORDKEY = value;
        }

        if (isPropertyChange)
        {
            InternalOnPropertyChanged("KEYWORDKEY", _bOKeywordBaseData.KEYWORDKEY);
        }
      }
    }
    // This property is a unique identifer for the license.
    // Override the base and return the correct value for the product
    public override string SystemLicense
    {
      get {return @"";}
    }

    [ClientVisibility(ClientVisibility.VisibilityLevel.ClientVisible)]
    override public IComponentData UnderlyingDataStore
    { 
      get
      {
        return _bOKeywordBaseData;
      }
    }
    
    override public object GetDataValue(string name)
    {
      object returnValue = null;
      switch(name.ToUpper())
      {
        case "BOKEYWORDKEY":
        {
            returnValue = _bOKeywordBaseData.BOKEYWORDKEY;
          break;
        }
        case "KEYWORDKEY":
        {
          if (CanAutoLoad(name))
          {
            LoadByKey();
          }
            returnValue = _bOKeywordBaseData.KEYWORDKEY;
          break;
        }
        default:
        {
          returnValue = base.GetDataValue(name);
          break;
        }
      }
      return returnValue;
    }

    public static Result GetSchemaTable(out SchemaTable oTable)
    {
      return BOKeywordBase.GetSchemaTable(out oTable);
    }
    protected override Result GetTheSchemaTable(out SchemaTable oTable)
    {
      oTable = null;
      return BOKeywordBase.GetSchemaTable(out oTable);
    }

    override public Result SetDataValue(string name, object value)
    {
      Result result = Result.Success;
      switch(name.ToUpper())
      {
        case "BOKEYWORDKEY":
        {
          if (value is Int32)
          {
            if (((Int32)value) != _bOKeywordBaseData.BOKEYWORDKEY)
            {
                _bOKeywordBaseData.SetDirty("BOKEYWORDKEY");
                IsValid = false;
                IsLoaded = false;
                _bOKeywordBaseData.BOKEYWORDKEY = (Int32)value;
                NotifyParent();
                InternalOnPropertyChanged("BOKEYWORDKEY", _bOKeywordBaseData.BOKEYWORDKEY);
            }
            if (Welririx.Core.Business.Component.IsEmptyValue(value))
            {
              _bOKeywordBaseData.SetNull("BOKEYWORDKEY");
            }
            else
            {
              _bOKeywordBaseData.SetNotNull("BOKEYWORDKEY");
             }
          }
          else
          {
            result = new Result(Welririx.Core.Business.ComponentErrorList.Component_ErrorInvalidValue,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",System.Convert.ToString(value)));
          }
          break;
        }
        case "KEYWORDKEY":
        {
          if (CanAutoLoad(name))
          {
            LoadByKey();
          }
          if (value is Int32)
          {
            if (((Int32)value) != _bOKeywordBaseData.KEYWORDKEY)
            {
                _bOKeywordBaseData.SetDirty("KEYWORDKEY");
                _bOKeywordBaseData.KEYWORDKEY = (Int32)value;
                InternalOnPropertyChanged("KEYWORDKEY", _bOKeywordBaseData.KEYWORDKEY);
            }
            if (Welririx.Core.Business.Component.IsEmptyValue(value))
            {
              _bOKeywordBaseData.SetNull("KEYWORDKEY");
            }
            else
            {
              _bOKeywordBaseData.SetNotNull("KEYWORDKEY");
             }
          }
          else
          {
            result = new Result(Welririx.Core.Business.ComponentErrorList.Component_ErrorInvalidValue,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue",name,"System.Int32",System.Convert.ToString(value)));
          }
          break;
        }
        default:
        {
          result = base.SetDataValue(name, value); 
          break;
        }
      }
      return result;
    }

    override public void SetDefaultValues()
    {
      _bOKeywordBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
      _bOKeywordBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
      _bOKeywordBaseData.BOKEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
      _bOKeywordBaseData.BUSINESSOBJECT = Welririx.Core.Business.NullDefault.StringDefault;
      _bOKeywordBaseData.KEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
      _bOKeywordBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
      _bOKeywordBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
      _bOKeywordBaseData.PRODUCTFAMILY = Welririx.Core.Business.NullDefault.StringDefault;
      _bOKeywordBaseData.PROPERTY = Welririx.Core.Business.NullDefault.StringDefault;
      base.SetDefaultValues();
    }
  }
}
