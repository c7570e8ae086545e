#region

using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;

#endregion

#pragma warning disable 1591

namespace Welririx.Core.DataOutput
{

#region Base Class

[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
public abstract class BOKeywordBase : Welririx.Core.Business.Component, IBOKeywordBase
{
    #region Class Data

     [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class BOKeywordBaseData : ComponentData<BOKeywordBaseData>
    {
        // Property data
        public string ADDBY;
        public DateTime ADDDTTM;
        public int BOKEYWORDKEY;
        public string BUSINESSOBJECT;
        public int KEYWORDKEY;
        public string MODBY;
        public DateTime MODDTTM;
        public string PRODUCTFAMILY;
        public string PROPERTY;

        public BOKeywordBaseData() : base(9) {} 

        /// <summary>
        /// Get the index of the column given its name
        /// </summary>
        /// <param name="name">A column name</param>
        /// <returns></returns>
        public override int GetColumnIndex(string name)
        {
            int index = -1;
            switch (name.ToUpper()) 
            {
               case "ADDBY": {index = 0; break;}
               case "ADDDTTM": {index = 1; break;}
               case "BOKEYWORDKEY": {index = 2; break;}
               case "BUSINESSOBJECT": {index = 3; break;}
               case "KEYWORDKEY": {index = 4; break;}
               case "MODBY": {index = 5; break;}
               case "MODDTTM": {index = 6; break;}
               case "PRODUCTFAMILY": {index = 7; break;}
               case "PROPERTY": {index = 8; break;}
            }
            return index;
        }

        /// <summary>
        /// Set the given component's data to the specified values.
        /// 'from' and 'to' must be the same exact component data OR subclasses of each other.
        /// </summary>
        /// <param name="to">The component to set the data to</param>
        /// <param name="from">The component to set the data from</param>
        protected override void Copy(BOKeywordBaseData from, BOKeywordBaseData to)
        {
            to.ADDBY = from.ADDBY;
            to.ADDDTTM = from.ADDDTTM;
            to.BOKEYWORDKEY = from.BOKEYWORDKEY;
            to.BUSINESSOBJECT = from.BUSINESSOBJECT;
            to.KEYWORDKEY = from.KEYWORDKEY;
            to.MODBY = from.MODBY;
            to.MODDTTM = from.MODDTTM;
            to.PRODUCTFAMILY = from.PRODUCTFAMILY;
            to.PROPERTY = from.PROPERTY;
       }
    }

    /// <summary>
    /// The component's data is actually stored inside this structure
    /// </summary>
    private BOKeywordBaseData _bOKeywordBaseData = new BOKeywordBaseData();
    #endregion

    #region Schema Table

    private static object m_SchemaTableSync = new object();    
    /// <summary>
    /// Contains the meta data for the table associated with this class
    /// </summary>
    protected static SchemaTable m_SchemaTable;

    #endregion

    #region Constructors

    public BOKeywordBase()
    {
        //Initializes all values to default values
        m_sTableName = "BOKEYWORD";
        KeyColumns.Add(new DBRef(m_sTableName, "BOKEYWORDKEY"));
        ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
        SetDefaultValues();
    }

    public BOKeywordBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {//Initializes all values to default values
        m_sTableName = "BOKEYWORD";
        KeyColumns.Add(new DBRef(m_sTableName, "BOKEYWORDKEY"));
        ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
SetDefaultValues();}
    #endregion

    #region Class Properties

    /// <summary>
    /// Unique key for table BOKEYWORD
    /// </summary>
    public virtual int BOKeywordKey
    {
        get
        {
            return _bOKeywordBaseData.BOKEYWORDKEY;
        }
        set
        {
            bool isKeyChanged = false;
            bool onPropertyChanged = false;
            // if the associated property's value is actually changing
            if(_bOKeywordBaseData.BOKEYWORDKEY != value)
            {
                // Mark the propertyname's column as "dirty"
                _bOKeywordBaseData.SetDirty("BOKEYWORDKEY");
        
                //Call the associated onpropertychange event
                onPropertyChanged = true;
                IsValid = false;
                    IsLoaded = false;
                    isKeyChanged = true;
                
            }
            if(IsEmptyValue(value))
            {
            	_bOKeywordBaseData.SetNull("BOKEYWORDKEY");
            	_bOKeywordBaseData.BOKEYWORDKEY = NullDefault.IntDefault;
            }
            else
            {
                _bOKeywordBaseData.SetNotNull("BOKEYWORDKEY");
                // Store the given value in the object's internal storage
                _bOKeywordBaseData.BOKEYWORDKEY = value;
            }
            // NotifyParent must only be called after data store is modified
            if(isKeyChanged) NotifyParent();
            // The onpropertychange event must only be called after data store is modified
            if(onPropertyChanged) InternalOnPropertyChanged("BOKEYWORDKEY", _bOKeywordBaseData.BOKEYWORDKEY);
        }
    }

    public virtual string BusinessObject
    {
        get
        {           
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("BUSINESSOBJECT"))
            {
                LoadByKey();
            }

            return _bOKeywordBaseData.BUSINESSOBJECT;
        }
        set
        {
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("BUSINESSOBJECT"))
            {
                LoadByKey();
            }

            bool onPropertyChanged = false;
            // if the associated property's value is actually changing
            if(_bOKeywordBaseData.BUSINESSOBJECT != value)
            {
                // Mark the propertyname's column as "dirty"
                _bOKeywordBaseData.SetDirty("BUSINESSOBJECT");
        
                //Call the associated onpropertychange event
                onPropertyChanged = true;
                
            }
            if(IsEmptyValue(value))
            {
            	_bOKeywordBaseData.SetNull("BUSINESSOBJECT");
            	_bOKeywordBaseData.BUSINESSOBJECT = NullDefault.StringDefault;
            }
            else
            {
                _bOKeywordBaseData.SetNotNull("BUSINESSOBJECT");
                // Store the given value in the object's internal storage
                _bOKeywordBaseData.BUSINESSOBJECT = value;
            }
            
            // The onpropertychange event must only be called after data store is modified
            if(onPropertyChanged) InternalOnPropertyChanged("BUSINESSOBJECT", _bOKeywordBaseData.BUSINESSOBJECT);
        }
    }

    public virtual IKeywordSetup Keyword
    {
        get
        {           
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("KEYWORDKEY"))
            {
                LoadByKey();
            }

            Result r = null;
            IComponent cChild = null;

            // Internal structure initialization
            if(_bOKeywordBaseData.KEYWORDKEY == NullDefault.IntDefault)
            {
                _bOKeywordBaseData.KEYWORDKEY = 1;
                _bOKeywordBaseData.SetNotNull("KEYWORDKEY");
            }

            // Get the child
            r = GetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", ref cChild, true);

            // Determine "return" value or the child cannot be found in the database
            if(r[0].Code == ResultCode.ComponentEmpty)
            {
                //Update the key unless the child is a null object.
                ((IKeywordSetupBase)cChild).KeywordKey = _bOKeywordBaseData.KEYWORDKEY;
            }
            else if(cChild != null) 
            {
                // Update the key
                _bOKeywordBaseData.KEYWORDKEY = ((IKeywordSetupBase)cChild).KeywordKey;
                InternalOnPropertyChanged("KEYWORDKEY", _bOKeywordBaseData.KEYWORDKEY);
            }

            // Return the child
            return (IKeywordSetup)cChild;
        }
        set
        {
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("KEYWORDKEY"))
            {
                LoadByKey();
            }

            bool onPropertyChanged = false;

            // If the assigned child or this key has changed
            if ( (value == null && _bOKeywordBaseData.KEYWORDKEY != NullDefault.IntDefault) || (value != null && _bOKeywordBaseData.KEYWORDKEY != value.KeywordKey)  )
            {
                _bOKeywordBaseData.SetDirty("KEYWORDKEY");
                onPropertyChanged = true;
            }
            // If someone intends to nullify the child
            if(value == null || value.KeywordKey == NullDefault.IntDefault)
            {
                // Remove setup child relationships, if any
                // Remove setup key
                RemoveChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword");
                _bOKeywordBaseData.KEYWORDKEY = 1;
            }
            else
            {
                // Assign the new child value, this also updates the internal key fields
                SetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", value);
                _bOKeywordBaseData.KEYWORDKEY = value.KeywordKey;
            }
            // Regardless of what our FK gets set to in the block above, we donot want to be null (Only child objects can contain null values)
            _bOKeywordBaseData.SetNotNull("KEYWORDKEY");

            // The onpropertychange event must only be called after data store is modified
            if(onPropertyChanged) InternalOnPropertyChanged("KEYWORDKEY", _bOKeywordBaseData.KEYWORDKEY);
        }
    }
    public virtual string ProductFamily
    {
        get
        {           
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("PRODUCTFAMILY"))
            {
                LoadByKey();
            }

            return _bOKeywordBaseData.PRODUCTFAMILY;
        }
        set
        {
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("PRODUCTFAMILY"))
            {
                LoadByKey();
            }

            bool onPropertyChanged = false;
            // if the associated property's value is actually changing
            if(_bOKeywordBaseData.PRODUCTFAMILY != value)
            {
                // Mark the propertyname's column as "dirty"
                _bOKeywordBaseData.SetDirty("PRODUCTFAMILY");
        
                //Call the associated onpropertychange event
                onPropertyChanged = true;
                
            }
            if(IsEmptyValue(value))
            {
            	_bOKeywordBaseData.SetNull("PRODUCTFAMILY");
            	_bOKeywordBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
            }
            else
            {
                _bOKeywordBaseData.SetNotNull("PRODUCTFAMILY");
                // Store the given value in the object's internal storage
                _bOKeywordBaseData.PRODUCTFAMILY = value;
            }
            
            // The onpropertychange event must only be called after data store is modified
            if(onPropertyChanged) InternalOnPropertyChanged("PRODUCTFAMILY", _bOKeywordBaseData.PRODUCTFAMILY);
        }
    }

    public virtual string Property
    {
        get
        {           
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("PROPERTY"))
            {
                LoadByKey();
            }

            return _bOKeywordBaseData.PROPERTY;
        }
        set
        {
            // Load the values from the database if they have yet to be loaded
            if(CanAutoLoad("PROPERTY"))
            {
                LoadByKey();
            }

            bool onPropertyChanged = false;
            // if the associated property's value is actually changing
            if(_bOKeywordBaseData.PROPERTY != value)
            {
                // Mark the propertyname's column as "dirty"
                _bOKeywordBaseData.SetDirty("PROPERTY");
        
                //Call the associated onpropertychange event
                onPropertyChanged = true;
                
            }
            if(IsEmptyValue(value))
            {
            	_bOKeywordBaseData.SetNull("PROPERTY");
            	_bOKeywordBaseData.PROPERTY = NullDefault.StringDefault;
            }
            else
            {
                _bOKeywordBaseData.SetNotNull("PROPERTY");
                // Store the given value in the object's internal storage
                _bOKeywordBaseData.PROPERTY = value;
            }
            
            // The onpropertychange event must only be called after data store is modified
            if(onPropertyChanged) InternalOnPropertyChanged("PROPERTY", _bOKeywordBaseData.PROPERTY);
        }
    }
    public override string SystemLicense 
    {
       get
       {
           return "";
       }
    }
 
    [ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
    public override IComponentData UnderlyingDataStore
    {
        get
        {
            return _bOKeywordBaseData;
        }
    }

    #endregion

    #region Internal Methods

    /// <summary>
    /// Check if all required fields are present. If not, then returns a failure result.
    /// </summary>
    protected override Result CheckAllRequired() 
    {
        Result oResult = Result.Success;

        // Never a good idea to override logic in generated code,
        // since regeneration will destroy any changes performed.
        // Instead, propose a minor change to the generator so that
        // both generated code and specific logic can co-exist.

        oResult = base.CheckAllRequired(); 
        if (this.IsNull("BUSINESSOBJECT")) 
        {
          oResult = oResult.Add(new Result(6924000 , ResultSeverity.Error , LoadLocalString("Component_ErrorRequired", "BusinessObject" , "BOKeyword" ))); 
        }
        if (this.IsNull("PRODUCTFAMILY")) 
        {
          oResult = oResult.Add(new Result(6924002 , ResultSeverity.Error , LoadLocalString("Component_ErrorRequired", "ProductFamily" , "BOKeyword" ))); 
        }
        if (this.IsNull("PROPERTY")) 
        {
          oResult = oResult.Add(new Result(6924003 , ResultSeverity.Error , LoadLocalString("Component_ErrorRequired", "Property" , "BOKeyword" ))); 
        }
        
        return oResult;        
    }
    protected override Result CheckChildrenInDatabase() 
    {
        Result oResult = Result.Success;
        Result oChildResult = Result.Success;

        oResult = base.CheckChildrenInDatabase();

        // Check the child (this is a required key)
        if(this.Keyword != null) {
            oChildResult = this.Keyword.CheckInDatabase();
            if( !oChildResult.IsSuccess )
            {
                oResult = oResult.Add(new Result(6924001, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "Keyword")));
                oResult = oResult.Add(oChildResult);
            }
            // If the key has changed, ensure that the new childs are effective
            else if(this.IsDirty("KEYWORDKEY") && !this.Keyword.IsEffective && this.Keyword.IsLoaded == true)
            {
                oResult = oResult.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "Keyword")));
            }
            else
            {
                // Cause the internal keys to be updated
                this.Keyword = this.Keyword; 
            }
        }

        return oResult;
    }
    #endregion
 
   
    #region GetMember

    public override object GetDataValue(string name)
    {
        object oValue = null;

        switch(name.ToUpper()) 
        {
           case "ADDBY": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.ADDBY;
               break;
           }
           case "ADDDTTM": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.ADDDTTM;
               break;
           }
           case "BOKEYWORDKEY": 
           {
               // This column is required to uniquely identify the record
               oValue = _bOKeywordBaseData.BOKEYWORDKEY;
               break;
           }
           case "BUSINESSOBJECT": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.BUSINESSOBJECT;
               break;
           }
           case "KEYWORDKEY": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.KEYWORDKEY;
               break;
           }
           case "MODBY": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.MODBY;
               break;
           }
           case "MODDTTM": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.MODDTTM;
               break;
           }
           case "PRODUCTFAMILY": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.PRODUCTFAMILY;
               break;
           }
           case "PROPERTY": 
           {
               if(CanAutoLoad(name))
               {
                   LoadByKey();
               }
               
               oValue = _bOKeywordBaseData.PROPERTY;
               break;
           }
           default: 
           {
               oValue = base.GetDataValue(name);
               break;
           }
        }

        return oValue;
    }
    #endregion
    #region Foreign Key Methods
 
    /// <summary>
    /// Retrieves the foreign key relationships for this class without
    /// creating any instances.  This method is suitable for data analysis tools
    /// and the building of the object model.  It is also used internally to resolve
    /// absolute paths.
    /// </summary>
    /// <param name="oFKRelationships">The foreign key relationships are
    /// added to this instance, pass RelationPool.Empty if there is no starting pool.</param>
    /// <returns>A Welririx.Core.Result object which indicates success or failure</returns>
    public static Result GetFKRelationships(ref RelationPool oFKRelationships)
    {
        Result oResult = Result.Success;

        //Add relationship objects to the passed in RelationPool for the given table of the class
        if(!oFKRelationships.ContainsKey("FK_BOKEYWORD_KEYWORD1"))
        {
        	CRelation oFKRelationship = new CRelation();
        	oFKRelationship.Name = "FK_BOKEYWORD_KEYWORD";
           oFKRelationship.FromProdFamAndTable = "Core.DataOutput.BOKEYWORD";
           oFKRelationship.FromKey = "KEYWORDKEY";
           oFKRelationship.ToProdFamAndTable = "Core.DataOutput.KEYWORD";
           oFKRelationship.ToKey = "KEYWORDKEY";
           oFKRelationship.CommonID = "BOKeywords";
           
        
        	oFKRelationships.Add("FK_BOKEYWORD_KEYWORD1", oFKRelationship);
        
        }
        return oResult;
    }
    #endregion

    #region Schema table
    public static Result GetSchemaTable(out SchemaTable oTable)
    {
        Result oResult = Result.Success;
        
        // Check to see if SchemaTable is already created ... if not, then create it.
        if (m_SchemaTable == null)
        {
           lock (m_SchemaTableSync)
           {
              if (m_SchemaTable == null)
              {
                  oTable = new SchemaTable();

                  oTable.Name = "BOKEYWORD";
                  oTable.Owner = "Core_DataOutput";
                  oTable.CommonID = "BOKeyword";
                  oTable.ProductFamily = "Core.DataOutput";
                  oTable.HasNullRec = true;
                  oTable.Moniker = "Welririx.Core.DataOutput.BOKeyword";
                  oTable.TableType = TableType.System;



                     SchemaColumn oColumnADDBY = new SchemaColumn();
                   oColumnADDBY.Name = "ADDBY";
                   oColumnADDBY.CommonID = "AddedBy";
                   oColumnADDBY.DataType = "V";
                   oColumnADDBY.ParentObject = oTable;
                   oColumnADDBY.Length = 30;
                   oColumnADDBY.UseSearchOrder = 0;
                   oColumnADDBY.ShowSearchOrder = 0;
                   oColumnADDBY.DefaultValue = "";
                   oColumnADDBY.HasCheckConstraint = false;
				   oTable.Columns.Add("ADDBY", oColumnADDBY); 

                     SchemaColumn oColumnADDDTTM = new SchemaColumn();
                   oColumnADDDTTM.Name = "ADDDTTM";
                   oColumnADDDTTM.CommonID = "AddedDateTime";
                   oColumnADDDTTM.DataType = "T";
                   oColumnADDDTTM.ParentObject = oTable;
                   oColumnADDDTTM.Length = 0;
                   oColumnADDDTTM.UseSearchOrder = 0;
                   oColumnADDDTTM.ShowSearchOrder = 0;
                   oColumnADDDTTM.DefaultValue = "GETDATE()";
                   oColumnADDDTTM.HasCheckConstraint = false;
				   oTable.Columns.Add("ADDDTTM", oColumnADDDTTM); 

                   
                   SchemaColumn oColumnBOKEYWORDKEY = new SchemaColumn();
                   oColumnBOKEYWORDKEY.Name = "BOKEYWORDKEY";
                   oColumnBOKEYWORDKEY.CommonID = "BOKeywordKey";
                   oColumnBOKEYWORDKEY.DataType = "I";
                   oColumnBOKEYWORDKEY.ParentObject = oTable;
                   oColumnBOKEYWORDKEY.Length = 0;
                   oColumnBOKEYWORDKEY.UseSearchOrder = 0;
                   oColumnBOKEYWORDKEY.ShowSearchOrder = 0;
                   oColumnBOKEYWORDKEY.DefaultValue = "";
                   oColumnBOKEYWORDKEY.HasCheckConstraint = false;
                   oColumnBOKEYWORDKEY.Key = "PRIMARY";
                   oColumnBOKEYWORDKEY.RefTable = "ZEQ_BOKEYWORD";
				   oTable.PrimaryKeyColl.Add("BOKEYWORDKEY");
					
                   
                   oTable.Columns.Add("BOKEYWORDKEY", oColumnBOKEYWORDKEY); 

                     SchemaColumn oColumnBUSINESSOBJECT = new SchemaColumn();
                   oColumnBUSINESSOBJECT.Name = "BUSINESSOBJECT";
                   oColumnBUSINESSOBJECT.CommonID = "BusinessObject";
                   oColumnBUSINESSOBJECT.DataType = "V";
                   oColumnBUSINESSOBJECT.ParentObject = oTable;
                   oColumnBUSINESSOBJECT.Length = 64;
                   oColumnBUSINESSOBJECT.UseSearchOrder = 0;
                   oColumnBUSINESSOBJECT.ShowSearchOrder = 0;
                   oColumnBUSINESSOBJECT.DefaultValue = "";
                   oColumnBUSINESSOBJECT.HasCheckConstraint = false;
				   oTable.Columns.Add("BUSINESSOBJECT", oColumnBUSINESSOBJECT); 

                   
                   SchemaColumn oColumnKEYWORDKEY = new SchemaColumn();
                   oColumnKEYWORDKEY.Name = "KEYWORDKEY";
                   oColumnKEYWORDKEY.CommonID = "Keyword";
                   oColumnKEYWORDKEY.DataType = "I";
                   oColumnKEYWORDKEY.ParentObject = oTable;
                   oColumnKEYWORDKEY.Length = 0;
                   oColumnKEYWORDKEY.UseSearchOrder = 0;
                   oColumnKEYWORDKEY.ShowSearchOrder = 0;
                   oColumnKEYWORDKEY.DefaultValue = "1";
                   oColumnKEYWORDKEY.HasCheckConstraint = false;
                   oColumnKEYWORDKEY.FKey = "Core.DataOutput.KEYWORD";
                   oColumnKEYWORDKEY.FKeyAsCommonID = "Core.DataOutput.KeywordSetup";
                   oColumnKEYWORDKEY.FKeyColName = "KEYWORDKEY";
                   
                   oTable.Columns.Add("KEYWORDKEY", oColumnKEYWORDKEY); 

                     SchemaColumn oColumnMODBY = new SchemaColumn();
                   oColumnMODBY.Name = "MODBY";
                   oColumnMODBY.CommonID = "LastModifiedBy";
                   oColumnMODBY.DataType = "V";
                   oColumnMODBY.ParentObject = oTable;
                   oColumnMODBY.Length = 30;
                   oColumnMODBY.UseSearchOrder = 0;
                   oColumnMODBY.ShowSearchOrder = 0;
                   oColumnMODBY.DefaultValue = "";
                   oColumnMODBY.HasCheckConstraint = false;
				   oTable.Columns.Add("MODBY", oColumnMODBY); 

                     SchemaColumn oColumnMODDTTM = new SchemaColumn();
                   oColumnMODDTTM.Name = "MODDTTM";
                   oColumnMODDTTM.CommonID = "LastModifiedDateTime";
                   oColumnMODDTTM.DataType = "T";
                   oColumnMODDTTM.ParentObject = oTable;
                   oColumnMODDTTM.Length = 0;
                   oColumnMODDTTM.UseSearchOrder = 0;
                   oColumnMODDTTM.ShowSearchOrder = 0;
                   oColumnMODDTTM.DefaultValue = "";
                   oColumnMODDTTM.HasCheckConstraint = false;
				   oTable.Columns.Add("MODDTTM", oColumnMODDTTM); 

                     SchemaColumn oColumnPRODUCTFAMILY = new SchemaColumn();
                   oColumnPRODUCTFAMILY.Name = "PRODUCTFAMILY";
                   oColumnPRODUCTFAMILY.CommonID = "ProductFamily";
                   oColumnPRODUCTFAMILY.DataType = "V";
                   oColumnPRODUCTFAMILY.ParentObject = oTable;
                   oColumnPRODUCTFAMILY.Length = 64;
                   oColumnPRODUCTFAMILY.UseSearchOrder = 0;
                   oColumnPRODUCTFAMILY.ShowSearchOrder = 0;
                   oColumnPRODUCTFAMILY.DefaultValue = "";
                   oColumnPRODUCTFAMILY.HasCheckConstraint = false;
				   oTable.Columns.Add("PRODUCTFAMILY", oColumnPRODUCTFAMILY); 

                     SchemaColumn oColumnPROPERTY = new SchemaColumn();
                   oColumnPROPERTY.Name = "PROPERTY";
                   oColumnPROPERTY.CommonID = "Property";
                   oColumnPROPERTY.DataType = "V";
                   oColumnPROPERTY.ParentObject = oTable;
                   oColumnPROPERTY.Length = 64;
                   oColumnPROPERTY.UseSearchOrder = 0;
                   oColumnPROPERTY.ShowSearchOrder = 0;
                   oColumnPROPERTY.DefaultValue = "";
                   oColumnPROPERTY.HasCheckConstraint = false;
				   oTable.Columns.Add("PROPERTY", oColumnPROPERTY); 
                  
                  m_SchemaTable = oTable;
              }
           }
        }

        // Set the server's schema table
        oTable = m_SchemaTable;

        return oResult;
    }
    #endregion
  

    #region Tablename of ChildCollection

    public static string GetTableNameOfChildCollection(string sFKCommonID)
    {
        return null;
    }
    #endregion

    #region Protected Methods

    protected override Result GetTheSchemaTable(out SchemaTable oTable)
    {
        Result oResult = Result.Success;
        oTable = null;
        oResult = GetSchemaTable( out oTable );
        if (oResult.IsSuccess)
        {
            oResult = AppendParentClassColumnsToSchema(ref oTable);
        }
        return oResult;
    }

    #endregion

    #region SetMember
    public override Result SetDataValue(string name, object value)
    {
        Result oResult = Result.Success;

        switch(name.ToUpper()) 
        {
            case "ADDBY": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.String)
                {
                    // if the associated property's value is actually changing
                    if((System.String)value!= _bOKeywordBaseData.ADDBY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("ADDBY");

                       _bOKeywordBaseData.ADDBY = (System.String)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("ADDBY", _bOKeywordBaseData.ADDBY);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("ADDBY");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("ADDBY");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String" , System.Convert.ToString(value)));
                }
                break;
            }
            case "ADDDTTM": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.DateTime)
                {
                    // if the associated property's value is actually changing
                    if((System.DateTime)value!= _bOKeywordBaseData.ADDDTTM)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("ADDDTTM");

                       _bOKeywordBaseData.ADDDTTM = (System.DateTime)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("ADDDTTM", _bOKeywordBaseData.ADDDTTM);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("ADDDTTM");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("ADDDTTM");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime" , System.Convert.ToString(value)));
                }
                break;
            }
            case "BOKEYWORDKEY": 
            {
                if (value is System.Int32)
                {
                    // if the associated property's value is actually changing
                    if((System.Int32)value!= _bOKeywordBaseData.BOKEYWORDKEY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("BOKEYWORDKEY");

                       // Flag as invalid and not loaded
                       IsValid = false;
                       IsLoaded = false;
                       // Store new value locally
                       _bOKeywordBaseData.BOKEYWORDKEY = (System.Int32)value;

                       // Notify the parent, if there is one
                       NotifyParent();
                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("BOKEYWORDKEY", _bOKeywordBaseData.BOKEYWORDKEY);
                    }
                	if(IsEmptyValue(value))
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
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32" , System.Convert.ToString(value)));
                }
                break;
            }
            case "BUSINESSOBJECT": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.String)
                {
                    // if the associated property's value is actually changing
                    if((System.String)value!= _bOKeywordBaseData.BUSINESSOBJECT)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("BUSINESSOBJECT");

                       _bOKeywordBaseData.BUSINESSOBJECT = (System.String)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("BUSINESSOBJECT", _bOKeywordBaseData.BUSINESSOBJECT);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("BUSINESSOBJECT");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("BUSINESSOBJECT");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String" , System.Convert.ToString(value)));
                }
                break;
            }
            case "KEYWORDKEY": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.Int32)
                {
                    // if the associated property's value is actually changing
                    if((System.Int32)value!= _bOKeywordBaseData.KEYWORDKEY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("KEYWORDKEY");

                       _bOKeywordBaseData.KEYWORDKEY = (System.Int32)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("KEYWORDKEY", _bOKeywordBaseData.KEYWORDKEY);
                    }
                	if(IsEmptyValue(value))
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
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32" , System.Convert.ToString(value)));
                }
                break;
            }
            case "MODBY": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.String)
                {
                    // if the associated property's value is actually changing
                    if((System.String)value!= _bOKeywordBaseData.MODBY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("MODBY");

                       _bOKeywordBaseData.MODBY = (System.String)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("MODBY", _bOKeywordBaseData.MODBY);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("MODBY");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("MODBY");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String" , System.Convert.ToString(value)));
                }
                break;
            }
            case "MODDTTM": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.DateTime)
                {
                    // if the associated property's value is actually changing
                    if((System.DateTime)value!= _bOKeywordBaseData.MODDTTM)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("MODDTTM");

                       _bOKeywordBaseData.MODDTTM = (System.DateTime)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("MODDTTM", _bOKeywordBaseData.MODDTTM);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("MODDTTM");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("MODDTTM");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime" , System.Convert.ToString(value)));
                }
                break;
            }
            case "PRODUCTFAMILY": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.String)
                {
                    // if the associated property's value is actually changing
                    if((System.String)value!= _bOKeywordBaseData.PRODUCTFAMILY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("PRODUCTFAMILY");

                       _bOKeywordBaseData.PRODUCTFAMILY = (System.String)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("PRODUCTFAMILY", _bOKeywordBaseData.PRODUCTFAMILY);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("PRODUCTFAMILY");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("PRODUCTFAMILY");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String" , System.Convert.ToString(value)));
                }
                break;
            }
            case "PROPERTY": 
            {
                if(CanAutoLoad(name)) 
                {
                   LoadByKey();
                }

                if (value is System.String)
                {
                    // if the associated property's value is actually changing
                    if((System.String)value!= _bOKeywordBaseData.PROPERTY)
                    {
                       // Mark the propertyname's column as "dirty"
                       _bOKeywordBaseData.SetDirty("PROPERTY");

                       _bOKeywordBaseData.PROPERTY = (System.String)value;

                       //Call the associated onpropertychange event
                       InternalOnPropertyChanged("PROPERTY", _bOKeywordBaseData.PROPERTY);
                    }
                	if(IsEmptyValue(value))
					{
						_bOKeywordBaseData.SetNull("PROPERTY");
					}
					else
					{
						_bOKeywordBaseData.SetNotNull("PROPERTY");
					}
                }
                else
                {
                    oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String" , System.Convert.ToString(value)));
                }
                break;
            }
            default: 
            {
               oResult = base.SetDataValue(name, value);
               break;
            }
        }

        return oResult;
    }
	#endregion
    #region Set Property Default Values
    
    /// <summary>
    /// Sets all the property variables to their null default values
    /// </summary>
    public override void SetDefaultValues()
    {
    	_bOKeywordBaseData.ADDBY = NullDefault.StringDefault;
    	_bOKeywordBaseData.ADDDTTM = NullDefault.DateTimeDefault;
    	_bOKeywordBaseData.BOKEYWORDKEY = NullDefault.IntDefault;
    	_bOKeywordBaseData.BUSINESSOBJECT = NullDefault.StringDefault;
    	_bOKeywordBaseData.KEYWORDKEY = NullDefault.IntDefault;
    	_bOKeywordBaseData.MODBY = NullDefault.StringDefault;
    	_bOKeywordBaseData.MODDTTM = NullDefault.DateTimeDefault;
    	_bOKeywordBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
    	_bOKeywordBaseData.PROPERTY = NullDefault.StringDefault;
    	base.SetDefaultValues();
    }
    
    #endregion
}
#endregion
}

#pragma warning restore 1591
