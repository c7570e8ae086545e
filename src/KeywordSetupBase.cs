using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;
using System.Xml.Serialization;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Business Proxy class for the KEYWORD table.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode( "Example Code Generator Rev 8.4.0.0", "8.4.0.0" )]
	public abstract class KeywordSetupBase : Component, IKeywordSetupBase
	{
		#region Schema Info
		[System.CodeDom.Compiler.GeneratedCode( "Example Code Generator Rev 8.4.0.0", "8.4.0.0" )]
		public class KeywordSetupBaseData : ComponentData<KeywordSetupBaseData>
		{
			public string		ADDBY;
			public DateTime		ADDDTTM;
			public string		COMMENTS;
			public int		DATATYPE;
			public string		DATATYPEMONIKER;
			public int		DETAILSKEY;
			public int		KEYWORDKEY;
			public string		MODBY;
			public DateTime		MODDTTM;
			public string		NAME;
			public int		TYPE;
			
			public KeywordSetupBaseData()
				: base(11)
			{ 
			}
         public override int GetColumnIndex(string name)
         {
            int returnValue = -1;
            switch (name.ToUpper())
            {
               case "ADDBY":
                  returnValue = 0;
                  break;
               case "ADDDTTM":
                  returnValue = 1;
                  break;
               case "COMMENTS":
                  returnValue = 2;
                  break;
               case "DATATYPE":
                  returnValue = 3;
                  break;
               case "DATATYPEMONIKER":
                  returnValue = 4;
                  break;
               case "DETAILSKEY":
                  returnValue = 5;
                  break;
               case "KEYWORDKEY":
                  returnValue = 6;
                  break;
               case "MODBY":
                  returnValue = 7;
                  break;
               case "MODDTTM":
                  returnValue = 8;
                  break;
               case "NAME":
                  returnValue = 9;
                  break;
               case "TYPE":
                  returnValue = 10;
                  break;
               default: 
                  break;
            }
            return returnValue;
         }//getColumnIndex

		   protected override void Copy(KeywordSetupBaseData from, KeywordSetupBaseData to) 
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.COMMENTS = from.COMMENTS;
				to.DATATYPE = from.DATATYPE;
				to.DATATYPEMONIKER = from.DATATYPEMONIKER;
				to.DETAILSKEY = from.DETAILSKEY;
				to.KEYWORDKEY = from.KEYWORDKEY;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.NAME = from.NAME;
				to.TYPE = from.TYPE;
			}
		}

		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();
		private KeywordSetupBaseData _keywordSetupBaseData = new KeywordSetupBaseData();
		#endregion
		
		#region Constructors
		/// <summary>
		/// Ctor
		/// </summary>
		public KeywordSetupBase()
		{
			m_sTableName = "KEYWORD";
			KeyColumns.Add( new DBRef( m_sTableName, "KEYWORDKEY" ) );
			IDColumns.Add( new DBRef( m_sTableName, "NAME" ) );
			
			this.SetDefaultValues();
		}

		/// <summary>
		/// Serialization ctor
		/// </summary>
		/// <param name="info">SerializationInfo to use</param>
		/// <param name="context">StreamingContext to use</param>
		public KeywordSetupBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			m_sTableName = "KEYWORD";
			KeyColumns.Add( new DBRef( m_sTableName, "KEYWORDKEY" ) );
			IDColumns.Add( new DBRef( m_sTableName, "NAME" ) );
			
			this.SetDefaultValues();
		}
		#endregion
		
		#region Child Access
      /// <summary>
      ///  Gets the AgencyKeywords collection
      /// </summary>
      public virtual Welririx.Core.DataOutput.IAgencyKeywordCollection AgencyKeywords
		{
			get 
			{
				IComponent oComponent;
                Result result = GetChild("Welririx.Core.DataOutput.AgencyKeywordCollection", "AgencyKeywords", out oComponent);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((Welririx.Core.DataOutput.IAgencyKeywordCollection)oComponent).Keyword = _keywordSetupBaseData.KEYWORDKEY;
				}
				return (Welririx.Core.DataOutput.IAgencyKeywordCollection)oComponent; 
			}
		}

      /// <summary>
      ///  Gets the BaseKeywords collection
      /// </summary>
      public virtual Welririx.Core.DataOutput.IDerivedKeywordRuleParameterValueCollection BaseKeywords
		{
			get 
			{
				IComponent oComponent;
                Result result = GetChild("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", "BaseKeywords", out oComponent);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((Welririx.Core.DataOutput.IDerivedKeywordRuleParameterValueCollection)oComponent).BaseKeyword = _keywordSetupBaseData.KEYWORDKEY;
				}
				return (Welririx.Core.DataOutput.IDerivedKeywordRuleParameterValueCollection)oComponent; 
			}
		}

      /// <summary>
      ///  Gets the BOKeywords collection
      /// </summary>
      public virtual Welririx.Core.DataOutput.IBOKeywordCollection BOKeywords
		{
			get 
			{
				IComponent oComponent;
                Result result = GetChild("Welririx.Core.DataOutput.BOKeywordCollection", "BOKeywords", out oComponent);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((Welririx.Core.DataOutput.IBOKeywordCollection)oComponent).Keyword = _keywordSetupBaseData.KEYWORDKEY;
				}
				return (Welririx.Core.DataOutput.IBOKeywordCollection)oComponent; 
			}
		}

      /// <summary>
      ///  Gets the DerivedKeywords collection
      /// </summary>
      public virtual Welririx.Core.DataOutput.IDerivedKeywordCollection DerivedKeywords
		{
			get 
			{
				IComponent oComponent;
                Result result = GetChild("Welririx.Core.DataOutput.DerivedKeywordCollection", "DerivedKeywords", out oComponent);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((Welririx.Core.DataOutput.IDerivedKeywordCollection)oComponent).Keyword = _keywordSetupBaseData.KEYWORDKEY;
				}
				return (Welririx.Core.DataOutput.IDerivedKeywordCollection)oComponent; 
			}
		}

		#endregion
		
		#region Property Access methods
      /// <summary>
      /// Gets or sets the comments
      /// </summary>
      public virtual string Comments
      {
         get
         {
            if (CanAutoLoad(@"COMMENTS"))
            {
                LoadByKey();
            }//if
            return _keywordSetupBaseData.COMMENTS;
         }//get
         set
         {
            if (CanAutoLoad("COMMENTS"))
            {
                LoadByKey();
            }
            bool valueChanged = false;

            if (_keywordSetupBaseData.COMMENTS != value)
            {
               _keywordSetupBaseData.SetDirty("COMMENTS");
               valueChanged = true;
            }
            if (Component.IsEmptyValue(value))
            {
               _keywordSetupBaseData.SetNull("COMMENTS");
               _keywordSetupBaseData.COMMENTS = NullDefault.StringDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("COMMENTS");
               _keywordSetupBaseData.COMMENTS = value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("COMMENTS", _keywordSetupBaseData.COMMENTS);
            }//if
         }//set set
      }//Comments

      /// <summary>
      /// Gets or sets the DataType
      /// </summary>
      public virtual Welririx.Core.DataOutput.KeywordDataType DataType
      {
         get
         {
            if (CanAutoLoad(@"DATATYPE"))
            {
                LoadByKey();
            }//if
            return (Welririx.Core.DataOutput.KeywordDataType)_keywordSetupBaseData.DATATYPE;
         }//get
         set
         {
             bool valueChanged = false;
            if (CanAutoLoad("DATATYPE"))
            {
                LoadByKey();
            }

            if (_keywordSetupBaseData.DATATYPE != (int)value)
            {
               _keywordSetupBaseData.SetDirty("DATATYPE");
               valueChanged = true;
            }
               if ( value == Welririx.Core.DataOutput.KeywordDataType.NONE)
            {
               _keywordSetupBaseData.SetNull("DATATYPE");
               _keywordSetupBaseData.DATATYPE = NullDefault.IntDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("DATATYPE");
               _keywordSetupBaseData.DATATYPE = (int)value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("DATATYPE", _keywordSetupBaseData.DATATYPE);
            }//if
         }//set set
      }//DataType

      /// <summary>
      /// Gets or sets the DataTypeMoniker
      /// </summary>
      public virtual string DataTypeMoniker
      {
         get
         {
            if (CanAutoLoad(@"DATATYPEMONIKER"))
            {
                LoadByKey();
            }//if
            return _keywordSetupBaseData.DATATYPEMONIKER;
         }//get
         set
         {
            if (CanAutoLoad("DATATYPEMONIKER"))
            {
                LoadByKey();
            }
            bool valueChanged = false;

            if (_keywordSetupBaseData.DATATYPEMONIKER != value)
            {
               _keywordSetupBaseData.SetDirty("DATATYPEMONIKER");
               valueChanged = true;
            }
            if (Component.IsEmptyValue(value))
            {
               _keywordSetupBaseData.SetNull("DATATYPEMONIKER");
               _keywordSetupBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("DATATYPEMONIKER");
               _keywordSetupBaseData.DATATYPEMONIKER = value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("DATATYPEMONIKER", _keywordSetupBaseData.DATATYPEMONIKER);
            }//if
         }//set set
      }//DataTypeMoniker

      /// <summary>
      /// Gets or sets the DetailsKey
      /// </summary>
      public virtual int DetailsKey
      {
         get
         {
            if (CanAutoLoad(@"DETAILSKEY"))
            {
                LoadByKey();
            }//if
            return _keywordSetupBaseData.DETAILSKEY;
         }//get
         set
         {
            if (CanAutoLoad("DETAILSKEY"))
            {
                LoadByKey();
            }
            bool valueChanged = false;

            if (_keywordSetupBaseData.DETAILSKEY != value)
            {
               _keywordSetupBaseData.SetDirty("DETAILSKEY");
               valueChanged = true;
            }
            if (Component.IsEmptyValue(value))
            {
               _keywordSetupBaseData.SetNull("DETAILSKEY");
               _keywordSetupBaseData.DETAILSKEY = NullDefault.IntDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("DETAILSKEY");
               _keywordSetupBaseData.DETAILSKEY = value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("DETAILSKEY", _keywordSetupBaseData.DETAILSKEY);
            }//if
         }//set set
      }//DetailsKey

      /// <summary>
      /// Gets or sets the KeywordKey
      /// </summary>
      public virtual int KeywordKey
      {
         get
         {
            return _keywordSetupBaseData.KEYWORDKEY;
         }//get
         set
         {
            bool parentNotify = false;
            bool valueChanged = false;

            if (_keywordSetupBaseData.KEYWORDKEY != value)
            {
               _keywordSetupBaseData.SetDirty("KEYWORDKEY");
               valueChanged = true;
               IsValid = false;
               IsLoaded = false;

               //
               // Notify parent if this is part of the key
               //
               parentNotify = true;
            }
            if (Component.IsEmptyValue(value))
            {
               _keywordSetupBaseData.SetNull("KEYWORDKEY");
               _keywordSetupBaseData.KEYWORDKEY = NullDefault.IntDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("KEYWORDKEY");
               _keywordSetupBaseData.KEYWORDKEY = value;			
            }//else
            if (parentNotify)
                {
                   // do the notification
                   NotifyParent();
            }//if
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("KEYWORDKEY", _keywordSetupBaseData.KEYWORDKEY);
            }//if
         }//set
      }//KeywordKey

      /// <summary>
      /// Gets or sets the Name
      /// </summary>
      public virtual string Name
      {
         get
         {
            if (CanAutoLoad(@"NAME"))
            {
                LoadByKey();
            }//if
            return _keywordSetupBaseData.NAME;
         }//get
         set
         {
            if (CanAutoLoad("NAME"))
            {
                LoadByKey();
            }
            bool valueChanged = false;

            if (_keywordSetupBaseData.NAME != value)
            {
               _keywordSetupBaseData.SetDirty("NAME");
               valueChanged = true;
               IsValid = false;
               if (Component.IsEmptyValue(value))
               {
                  KeywordKey = NullDefault.IntDefault;
               }//if
            }
            if (Component.IsEmptyValue(value))
            {
               _keywordSetupBaseData.SetNull("NAME");
               _keywordSetupBaseData.NAME = NullDefault.StringDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("NAME");
               _keywordSetupBaseData.NAME = value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("NAME", _keywordSetupBaseData.NAME);
            }//if
         }//set set
      }//Name

      /// <summary>
      /// Gets or sets the Type
      /// </summary>
      public virtual Welririx.Core.DataOutput.KewordType Type
      {
         get
         {
            if (CanAutoLoad(@"TYPE"))
            {
                LoadByKey();
            }//if
            return (Welririx.Core.DataOutput.KewordType)_keywordSetupBaseData.TYPE;
         }//get
         set
         {
             bool valueChanged = false;
            if (CanAutoLoad("TYPE"))
            {
                LoadByKey();
            }

            if (_keywordSetupBaseData.TYPE != (int)value)
            {
               _keywordSetupBaseData.SetDirty("TYPE");
               valueChanged = true;
            }
               if ( value == Welririx.Core.DataOutput.KewordType.NONE)
            {
               _keywordSetupBaseData.SetNull("TYPE");
               _keywordSetupBaseData.TYPE = NullDefault.IntDefault;
            }
            else
            {
               _keywordSetupBaseData.SetNotNull("TYPE");
               _keywordSetupBaseData.TYPE = (int)value;			
            }//else
            if (valueChanged)
                {
                    // call the change event for this component and data
                InternalOnPropertyChanged("TYPE", _keywordSetupBaseData.TYPE);
            }//if
         }//set set
      }//Type
		#endregion
		
		#region Implementation -- properties and methods
		//
		// System related
		//

      /// <summary>
      /// Licenses that must be available to access this class. Empty if there are none.
      /// </summary>
      public override string SystemLicense
      {
         get
         {
            return ""; 
         }//get
      }//SystemLicense
      
      /// <summary>
      /// Underlying data to be exposed to the clientside as webresources. 
      /// </summary>
      [ClientVisibility(ClientVisibility.VisibilityLevel.Data)]
      public override Welririx.Core.Business.IComponentData UnderlyingDataStore
      {
         get
         {
         return _keywordSetupBaseData;
         }//get
      }//UnderlyingDataStore
		
		/// <summary>
		/// Checks if component has all its required properties
		/// </summary>
		protected override Result CheckAllRequired()
		{
			Result result = Result.Success;

			result = base.CheckAllRequired();
			
			if (IsNull("DATATYPE"))
			{
				result = result.Add( new Result( 6922000L, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "DataType", "KeywordSetup"       ) ) );
			}
			if (IsNull("DETAILSKEY"))
			{
				result = result.Add( new Result( 6922001L, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "DetailsKey", "KeywordSetup"       ) ) );
			}
			if (IsNull("NAME"))
			{
				result = result.Add( new Result( 6922002L, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "Name", "KeywordSetup"       ) ) );
			}
			if (IsNull("TYPE"))
			{
				result = result.Add( new Result( 6922003L, ResultSeverity.Error, LoadLocalString( "Component_ErrorRequired", "Type", "KeywordSetup"       ) ) );
			}

			return result;
		}//CheckAllRequired

      /// <summary>
      /// Check if children are in database.
      /// </summary>
      /// <returns>Result containing any errors.</returns>
      protected override Result CheckChildrenInDatabase()
      {
         Result result = Result.Success;

         result = base.CheckChildrenInDatabase();

         return result;
      }//CheckChildrenInDatabase
		
		/// <summary>
      /// Get the value of the field specified.  If it does not exist in the
      /// current component, pass the request up to the parent class.
		/// </summary>
		public override object GetDataValue(string name)
		{
			object returnValue = null;
			switch (name.ToUpper())
			{
				case "ADDBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.ADDBY;
					break;
				case "ADDDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.ADDDTTM;
					break;
				case "COMMENTS": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.COMMENTS;
					break;
				case "DATATYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.DATATYPE;
					break;
				case "DATATYPEMONIKER": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.DATATYPEMONIKER;
					break;
				case "DETAILSKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.DETAILSKEY;
					break;
				case "KEYWORDKEY": 
					returnValue = _keywordSetupBaseData.KEYWORDKEY;
					break;
				case "MODBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.MODBY;
					break;
				case "MODDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.MODDTTM;
					break;
				case "NAME": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.NAME;
					break;
				case "TYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					returnValue = _keywordSetupBaseData.TYPE;
					break;
				default: 
					returnValue = base.GetDataValue(name); 
					break;
			}//switch
			return returnValue;
		}//GetDataValue

      /// <summary>
      /// Returns the foreign-key relationships of this class; it has none.
      /// </summary>
      /// <param name="oFKRelationships">Array of relationships.</param>
      /// <returns>Success or Failure, including information about the failure.</returns>
		public static Result GetFKRelationships( ref RelationPool oFKRelationships)
		{
				Result result = Result.Success;
				return result;
		}//GetFKRelationships
      /// <summary>
      /// Returns full schema information for this class.
      /// </summary>
      /// <param name="oTable">Returned with a populated schema object.  This will never be null.</param>
      /// <returns>Result value containing information about success or failure. This will never be null.</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;
			
			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new Welririx.Core.Data.SchemaTable();
						SchemaColumn oColumn;
						oTable.Name = @"KEYWORD";
						oTable.Owner = @"Core_DataOutput";
						oTable.CommonID = @"KeywordSetup";
						oTable.ProductFamily = @"Core.DataOutput";
						oTable.HasNullRec = true;
						oTable.Moniker = @"Welririx.Core.DataOutput.KeywordSetup";
						oTable.TableType = Welririx.Core.Data.TableType.Table;
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDBY";
						oColumn.CommonID = @"AddedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("ADDBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDDTTM";
						oColumn.CommonID = @"AddedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "GETDATE()";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("ADDDTTM", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "COMMENTS";
						oColumn.CommonID = @"Comments";
						oColumn.DataType = "N";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("COMMENTS", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "DATATYPE";
						oColumn.CommonID = @"DataType";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "0";
						oColumn.HasCheckConstraint = true;
										
						
						oTable.Columns.Add("DATATYPE", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "DATATYPEMONIKER";
						oColumn.CommonID = @"DataTypeMoniker";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 200;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("DATATYPEMONIKER", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "DETAILSKEY";
						oColumn.CommonID = @"DetailsKey";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "1";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("DETAILSKEY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "KEYWORDKEY";
						oColumn.CommonID = @"KeywordKey";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oColumn.Key = "PRIMARY";
						oColumn.RefTable = @"ZEQ_KEYWORD";
						oTable.PrimaryKeyColl.Add(@"KEYWORDKEY");
						
						oTable.Columns.Add("KEYWORDKEY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODBY";
						oColumn.CommonID = @"LastModifiedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("MODBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODDTTM";
						oColumn.CommonID = @"LastModifiedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
										
						
						oTable.Columns.Add("MODDTTM", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "NAME";
						oColumn.CommonID = @"Name";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 200;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "";
						oColumn.HasCheckConstraint = false;
						oColumn.Key = "UNIQUE";
						
						oTable.UniqueConstraintColl.Add(@"Name");
						
						oTable.Columns.Add("NAME", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "TYPE";
						oColumn.CommonID = @"Type";
						oColumn.DataType = "I";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						
						oColumn.UseSearchOrder = 0;
						
						oColumn.ShowSearchOrder = 0;
						
						oColumn.DefaultValue = "0";
						oColumn.HasCheckConstraint = true;
										
						
						oTable.Columns.Add("TYPE", oColumn);
						m_SchemaTable = oTable;
					}//if
				}//lock
			}//if
			
			oTable = m_SchemaTable;
			
			return result;
		}//GetSchemaTable
      /// <summary>
      /// Return the table name of a child collection.
      /// </summary>
      /// <param name="sFKCommonID">CommonID of the collection.</param>
      /// <returns>The matching table name if it exists, otherwise null.</returns>
      public static string GetTableNameOfChildCollection(string sFKCommonID)
      {
         if(sFKCommonID.CompareTo("AgencyKeywords") == 0)
         {
             return @"Core.DataOutput.AgencyKeyword";
         }
         else if(sFKCommonID.CompareTo("BOKeywords") == 0)
         {
             return @"Core.DataOutput.BOKeyword";
         }
         else if(sFKCommonID.CompareTo("DerivedKeywords") == 0)
         {
             return @"Core.DataOutput.DerivedKeyword";
         }
         else if(sFKCommonID.CompareTo("BaseKeywords") == 0)
         {
             return @"Core.DataOutput.DerivedKeywordRuleParameterValue";
         }//else
         return null;
      }//GetTableNameOfChildCollection
		/// <summary>
		/// Gets the appended schema information for the class and its full accessible hierarchy for this class.
		/// </summary>
		/// <param name="oTable">Returned with a populated schema object.</param>
		/// <returns>Result value containing information about success or failure.</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;
			oTable = null;
			
			//
			// Get the schema table of the current class
			//
			result = GetSchemaTable(out oTable);
			
			//
			// Append hierarchical columns where necessary and accessible
			//
			if (result.IsSuccess)
				result = AppendParentClassColumnsToSchema(ref oTable);
			
			return result;
		}//GetTheSchemaTable
      /// <summary>
      /// Set the value of an object by its commonID field.  If the name
      /// specified is not COMMON to this class, pass it up to the parent class.
      /// </summary>
      /// <param name="name">The commonID of the object to set.</param>
      /// <param name="value">The object set.</param>
      public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			switch (name.ToUpper())
			{
				case "ADDBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _keywordSetupBaseData.ADDBY)
						{
							_keywordSetupBaseData.SetDirty("ADDBY");
							_keywordSetupBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _keywordSetupBaseData.ADDBY);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("ADDBY");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("ADDBY");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.String"
											, Convert.ToString( value ) ) );
					}
					break;
				case "ADDDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _keywordSetupBaseData.ADDDTTM)
						{
							_keywordSetupBaseData.SetDirty("ADDDTTM");
							_keywordSetupBaseData.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _keywordSetupBaseData.ADDDTTM);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("ADDDTTM");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("ADDDTTM");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.DateTime"
											, Convert.ToString( value ) ) );
					}
					break;
				case "COMMENTS": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _keywordSetupBaseData.COMMENTS)
						{
							_keywordSetupBaseData.SetDirty("COMMENTS");
							_keywordSetupBaseData.COMMENTS = (string)value;
							InternalOnPropertyChanged("COMMENTS", _keywordSetupBaseData.COMMENTS);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("COMMENTS");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("COMMENTS");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.String"
											, Convert.ToString( value ) ) );
					}
					break;
				case "DATATYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is KeywordDataType)
					{
						base.SetProperty("DataType", value);
					}
					else if (value is int)
					{
						if ((int)value != _keywordSetupBaseData.DATATYPE)
						{
							_keywordSetupBaseData.SetDirty("DATATYPE");
							_keywordSetupBaseData.DATATYPE = (int)value;
							InternalOnPropertyChanged("DATATYPE", _keywordSetupBaseData.DATATYPE);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("DATATYPE");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("DATATYPE");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32"
											, Convert.ToString( value ) ) );
					}
					break;
				case "DATATYPEMONIKER": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _keywordSetupBaseData.DATATYPEMONIKER)
						{
							_keywordSetupBaseData.SetDirty("DATATYPEMONIKER");
							_keywordSetupBaseData.DATATYPEMONIKER = (string)value;
							InternalOnPropertyChanged("DATATYPEMONIKER", _keywordSetupBaseData.DATATYPEMONIKER);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("DATATYPEMONIKER");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("DATATYPEMONIKER");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.String"
											, Convert.ToString( value ) ) );
					}
					break;
				case "DETAILSKEY": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is int)
					{
						if ((int)value != _keywordSetupBaseData.DETAILSKEY)
						{
							_keywordSetupBaseData.SetDirty("DETAILSKEY");
							_keywordSetupBaseData.DETAILSKEY = (int)value;
							InternalOnPropertyChanged("DETAILSKEY", _keywordSetupBaseData.DETAILSKEY);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("DETAILSKEY");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("DETAILSKEY");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32"
											, Convert.ToString( value ) ) );
					}
					break;
				case "KEYWORDKEY": 
					if (value is int)
					{
						if ((int)value != _keywordSetupBaseData.KEYWORDKEY)
						{
							_keywordSetupBaseData.SetDirty("KEYWORDKEY");
							IsValid = false;
							IsLoaded = false;
							_keywordSetupBaseData.KEYWORDKEY = (int)value;
							this.NotifyParent();
							InternalOnPropertyChanged("KEYWORDKEY", _keywordSetupBaseData.KEYWORDKEY);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("KEYWORDKEY");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("KEYWORDKEY");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32"
											, Convert.ToString( value ) ) );
					}
					break;
				case "MODBY": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _keywordSetupBaseData.MODBY)
						{
							_keywordSetupBaseData.SetDirty("MODBY");
							_keywordSetupBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _keywordSetupBaseData.MODBY);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("MODBY");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("MODBY");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.String"
											, Convert.ToString( value ) ) );
					}
					break;
				case "MODDTTM": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is DateTime)
					{
						if ((DateTime)value != _keywordSetupBaseData.MODDTTM)
						{
							_keywordSetupBaseData.SetDirty("MODDTTM");
							_keywordSetupBaseData.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _keywordSetupBaseData.MODDTTM);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("MODDTTM");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("MODDTTM");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.DateTime"
											, Convert.ToString( value ) ) );
					}
					break;
				case "NAME": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is string)
					{
						if ((string)value != _keywordSetupBaseData.NAME)
						{
							_keywordSetupBaseData.SetDirty("NAME");
							IsValid = false;
							_keywordSetupBaseData.NAME = (string)value;
							InternalOnPropertyChanged("NAME", _keywordSetupBaseData.NAME);
							if (Component.IsEmptyValue(value))
							{
								this.SetDataValue("KEYWORDKEY", NullDefault.IntDefault);
							}//if
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("NAME");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("NAME");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.String"
											, Convert.ToString( value ) ) );
					}
					break;
				case "TYPE": 
					if (CanAutoLoad(name))
						LoadByKey();
					if (value is KewordType)
					{
						base.SetProperty("Type", value);
					}
					else if (value is int)
					{
						if ((int)value != _keywordSetupBaseData.TYPE)
						{
							_keywordSetupBaseData.SetDirty("TYPE");
							_keywordSetupBaseData.TYPE = (int)value;
							InternalOnPropertyChanged("TYPE", _keywordSetupBaseData.TYPE);
						}//if
						if (Component.IsEmptyValue(value))
						{
							_keywordSetupBaseData.SetNull("TYPE");
						}
						else
						{
							_keywordSetupBaseData.SetNotNull("TYPE");
						}//else
					}
					else
					{
						result = new Result( ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error
											, LoadLocalString( "Component_ErrorInvalidValue", name, "System.Int32"
											, Convert.ToString( value ) ) );
					}
					break;
				default: 
					result = base.SetDataValue(name, value);
					break;
			}//switch
			return result;
		}//SetDataValue

		public override void SetDefaultValues()
		{
			_keywordSetupBaseData.ADDBY = NullDefault.StringDefault;
			_keywordSetupBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_keywordSetupBaseData.COMMENTS = NullDefault.StringDefault;
			_keywordSetupBaseData.DATATYPE = 0;
			_keywordSetupBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
			_keywordSetupBaseData.DETAILSKEY = 1;
			_keywordSetupBaseData.KEYWORDKEY = NullDefault.IntDefault;
			_keywordSetupBaseData.MODBY = NullDefault.StringDefault;
			_keywordSetupBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_keywordSetupBaseData.NAME = NullDefault.StringDefault;
			_keywordSetupBaseData.TYPE = 0;
			base.SetDefaultValues();
		}
		#endregion
	}
}
