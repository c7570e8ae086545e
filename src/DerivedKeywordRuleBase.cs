namespace Welririx.Core.DataOutput
{
	using System;
	using System.Data;
	using System.CodeDom.Compiler;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Business;
	
	/// <summary>
	/// A data object class for querying/updating the DERIVEDKEYWORDRULE table.
	/// <para>This class' definition of the DERIVEDKEYWORDRULE database table is:</para><br />
	/// <code>
	/// CREATE TABLE [dbo].[DERIVEDKEYWORDRULE] (
	///   [ADDBY]                VARCHAR (30)  DEFAULT ('') NOT NULL,
	///   [ADDDTTM]              DATETIME      DEFAULT (getdate()) NOT NULL,
	///   [DERIVEDKEYWORDKEY]    INTEGER       DEFAULT ((1)) NOT NULL,
	///   [DERIVEDKEYWORDRULEKEY] INTEGER       NOT NULL,
	///   [MODBY]                VARCHAR (30)  DEFAULT ('') NOT NULL,
	///   [MODDTTM]              DATETIME      NOT NULL,
	///   [RULEKEY]              INTEGER       DEFAULT ((1)) NOT NULL,
	///   [RULEORDER]            INTEGER       DEFAULT (0) NOT NULL,
	///   [SIGNATURE]            VARCHAR (1024) DEFAULT ('') NOT NULL,
	///   [USAGE]                VARCHAR (1024) DEFAULT ('') NOT NULL,
	///   PRIMARY KEY ([DERIVEDKEYWORDRULEKEY])
	/// )
	/// </code>
	/// <para>The primary key consists of these columns:</para>
	/// DERIVEDKEYWORDRULEKEY  integer<br />
	/// </summary>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class DerivedKeywordRuleBase : Welririx.Core.Business.Component, IDerivedKeywordRuleBase
	{
		// ********************************************************
		//  Member Variables
		// ********************************************************
		#region Member Variables
			/// <summary>
			/// The cached schema definition of this table.
			/// </summary>
			protected static Welririx.Core.Data.SchemaTable m_SchemaTable;

			/// <summary>
			/// The persistent data of this component.
			/// </summary>
			private DerivedKeywordRuleBaseData _derivedKeywordRuleBaseData = new DerivedKeywordRuleBaseData();
		#endregion

		// ********************************************************
		//  Constructors
		// ********************************************************
		#region Constructors

			/// <summary>
			/// This constructs a data accessible business component
			/// which maps to this database table.
			/// </summary>
			public DerivedKeywordRuleBase() : base()
			{
				// ********************************************************
				//  Set the table name
				// ********************************************************
				m_sTableName = "DERIVEDKEYWORDRULE";

				// ********************************************************
				//  Define the primary key
				// ********************************************************
				KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDRULEKEY"));

				// ********************************************************
				//  Define the parents to this table.
				// ********************************************************
				ParentLinkages.Add(new DBParentLinkage("DERIVEDKEYWORDKEY", "DERIVEDKEYWORDKEY", "DERIVEDKEYWORD"));
				ParentLinkages.Add(new DBParentLinkage("RULEKEY", "RULEKEY", "RULES"));
				// ********************************************************
				//  Set all default values
				// ********************************************************
				SetDefaultValues();
			}

			/// <summary>
			/// This constructs a data accessible business component
			/// by getting its property values from a SerializationInfo
			/// object, which is part of .NET Remoting.
			/// </summary>
			/// <param name="info"></param>
			/// <param name="context"></param>
			public DerivedKeywordRuleBase(System.Runtime.Serialization.SerializationInfo info,
				System.Runtime.Serialization.StreamingContext context) : base(info, context)
			{
				// ********************************************************
				//  Set the table name
				// ********************************************************
				m_sTableName = "DERIVEDKEYWORDRULE";

				// ********************************************************
				//  Define the primary key
				// ********************************************************
				KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDRULEKEY"));

				// ********************************************************
				//  Define the parents to this table.
				// ********************************************************
				ParentLinkages.Add(new DBParentLinkage("DERIVEDKEYWORDKEY", "DERIVEDKEYWORDKEY", "DERIVEDKEYWORD"));
				ParentLinkages.Add(new DBParentLinkage("RULEKEY", "RULEKEY", "RULES"));
				// ********************************************************
				//  Initialize all default values
				// ********************************************************
				SetDefaultValues();
			}
		#endregion

		// ********************************************************
		//  Public Properties
		// ********************************************************
		#region Public Properties

			/// <summary>
			/// A reference to the IDerivedKeyword component which
			/// maps to the parent record in the table named 'DERIVEDKEYWORD'.
			///
			/// This field is required in the database.
			/// </summary>
            public virtual IDerivedKeyword DerivedKeyword
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get 
                {
					if(CanAutoLoad("DERIVEDKEYWORDKEY")) LoadByKey();
					// ********************************************************
					//  Get the parent
					// ********************************************************
					Result oResult = null;
					IComponent oComponent = null;
					// Ensure at least 1 child is initially present, before getting the parent
					if (_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY == NullDefault.IntDefault)
					{
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = 1;
						_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDKEY");
					}
					oResult = GetChild("Welririx.Core.DataOutput.DerivedKeyword", "DerivedKeyword", ref oComponent, true);
					if (oResult[0].Code == ResultCode.ComponentEmpty)
					{
						((IDerivedKeyword)oComponent).DerivedKeywordKey = _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY;
					}
					else if (oComponent != null)
					{
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = ((IDerivedKeyword)oComponent).DerivedKeywordKey;
						InternalOnPropertyChanged("DERIVEDKEYWORDKEY",
							_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY);
					}
					return (IDerivedKeyword)oComponent;
				}
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					if(CanAutoLoad("DERIVEDKEYWORDKEY")) LoadByKey();
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotify = false;
					if((value == null && _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY != NullDefault.IntDefault) ||
						(value != null && _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY != ((IDerivedKeywordBase)value).DerivedKeywordKey))
					{
						_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDKEY");
						bNotify = true;
					}
					// ********************************************************
					//  Remove the child relationship from the child list if not already removed
					// ********************************************************
					if(value == null || ((IDerivedKeywordBase)value).DerivedKeywordKey == 0)
					{
						RemoveChild("Welririx.Core.DataOutput.DerivedKeyword", "DerivedKeyword");
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = 1;
					}
					else
					{
						SetChild("Welririx.Core.DataOutput.DerivedKeyword", "DerivedKeyword", value);
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = ((IDerivedKeywordBase)value).DerivedKeywordKey;
					}
					_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDKEY");
					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("DERIVEDKEYWORDKEY",
							_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY);
				}
			}


			/// <summary>
			/// A reference to the unique key for this component instance.
			///
			/// This field is required in the database and is the primary key.
			/// </summary>
            public virtual int DerivedKeywordRuleKey
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get { return _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY; }
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotifyParent = false;
					bool bNotify = false;
					if(_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY != value)
					{
						_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDRULEKEY");
						bNotify = true;
						IsValid = false;
						IsLoaded = false;
						bNotifyParent = true;
					}
					if(Component.IsEmptyValue(value))
					{
						_derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDRULEKEY");
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = Welririx.Core.Business.NullDefault.IntDefault;
					}
					else
					{
						_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDRULEKEY");
						_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = value;
					}

					// ********************************************************
					//  Notify our parent that the primary key changed.
					// ********************************************************
					if(bNotifyParent)
						NotifyParent();
					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("DERIVEDKEYWORDRULEKEY",
							_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY);
				}
			}

			/// <summary>
			/// A reference to the IDerivedKeywordRuleParameterValueCollection component which
			/// maps to the child rows in the table named 'DERIVEDKEYWORDRULEPARAMETERVALUE'.
			/// </summary>
            public virtual IDerivedKeywordRuleParameterValueCollection DerivedKeywordRuleParameterValues
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get
                {
					// ********************************************************
					//  Get the children
					// ********************************************************
					IComponent oComponent = null;
					Result oResult = GetChild("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", "DerivedKeywordRuleParameterValues", ref oComponent);
					if (oResult[0].Code == ResultCode.ComponentEmpty)
					{
						((IDerivedKeywordRuleParameterValueCollection)oComponent).DerivedKeywordRule = _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY;
					}
					return (IDerivedKeywordRuleParameterValueCollection)oComponent;
				}
			}

			/// <summary>
			/// A reference to the order of the rule in the derived keyword
			///
			/// This field is required in the database.
			/// </summary>
            public virtual int Order
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get
                {
					if(CanAutoLoad("RULEORDER")) LoadByKey();
					return _derivedKeywordRuleBaseData.RULEORDER;
				}
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					if(CanAutoLoad("RULEORDER")) LoadByKey();
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotify = false;
					if(_derivedKeywordRuleBaseData.RULEORDER != value)
					{
						_derivedKeywordRuleBaseData.SetDirty("RULEORDER");
						bNotify = true;
					}
					if(Component.IsEmptyValue(value))
					{
						_derivedKeywordRuleBaseData.SetNull("RULEORDER");
						_derivedKeywordRuleBaseData.RULEORDER = Welririx.Core.Business.NullDefault.IntDefault;
					}
					else
					{
						_derivedKeywordRuleBaseData.SetNotNull("RULEORDER");
						_derivedKeywordRuleBaseData.RULEORDER = value;
					}

					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("RULEORDER",
							_derivedKeywordRuleBaseData.RULEORDER);
				}
			}

			/// <summary>
			/// A reference to the IKeywordRule component which
			/// maps to the parent record in the table named 'RULES'.
			///
			/// This field is required in the database.
			/// </summary>
            public virtual IKeywordRule Rule
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get 
                {
					if(CanAutoLoad("RULEKEY")) LoadByKey();
					// ********************************************************
					//  Get the parent
					// ********************************************************
					Result oResult = null;
					IComponent oComponent = null;
					// Ensure at least 1 child is initially present, before getting the parent
					if (_derivedKeywordRuleBaseData.RULEKEY == NullDefault.IntDefault)
					{
						_derivedKeywordRuleBaseData.RULEKEY = 1;
						_derivedKeywordRuleBaseData.SetNotNull("RULEKEY");
					}
					oResult = GetChild("Welririx.Core.DataOutput.KeywordRule", "Rule", ref oComponent, true);
					if (oResult[0].Code == ResultCode.ComponentEmpty)
					{
						((IKeywordRule)oComponent).RuleKey = _derivedKeywordRuleBaseData.RULEKEY;
					}
					else if (oComponent != null)
					{
						_derivedKeywordRuleBaseData.RULEKEY = ((IKeywordRule)oComponent).RuleKey;
						InternalOnPropertyChanged("RULEKEY",
							_derivedKeywordRuleBaseData.RULEKEY);
					}
					return (IKeywordRule)oComponent;
				}
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					if(CanAutoLoad("RULEKEY")) LoadByKey();
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotify = false;
					if((value == null && _derivedKeywordRuleBaseData.RULEKEY != NullDefault.IntDefault) ||
						(value != null && _derivedKeywordRuleBaseData.RULEKEY != ((IKeywordRuleBase)value).RuleKey))
					{
						_derivedKeywordRuleBaseData.SetDirty("RULEKEY");
						bNotify = true;
					}
					// ********************************************************
					//  Remove the child relationship from the child list if not already removed
					// ********************************************************
					if(value == null || ((IKeywordRuleBase)value).RuleKey == 0)
					{
						RemoveChild("Welririx.Core.DataOutput.KeywordRule", "Rule");
						_derivedKeywordRuleBaseData.RULEKEY = 1;
					}
					else
					{
						SetChild("Welririx.Core.DataOutput.KeywordRule", "Rule", value);
						_derivedKeywordRuleBaseData.RULEKEY = ((IKeywordRuleBase)value).RuleKey;
					}
					_derivedKeywordRuleBaseData.SetNotNull("RULEKEY");
					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("RULEKEY",
							_derivedKeywordRuleBaseData.RULEKEY);
				}
			}

			/// <summary>
			/// A reference to the signature of the rule in the derived keyword
			///
			/// This field is required in the database.
			/// </summary>
            public virtual string Signature
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get
                {
					if(CanAutoLoad("SIGNATURE")) LoadByKey();
					return _derivedKeywordRuleBaseData.SIGNATURE;
				}
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					if(CanAutoLoad("SIGNATURE")) LoadByKey();
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotify = false;
					if(_derivedKeywordRuleBaseData.SIGNATURE != value)
					{
						_derivedKeywordRuleBaseData.SetDirty("SIGNATURE");
						bNotify = true;
					}
					if(Component.IsEmptyValue(value))
					{
						_derivedKeywordRuleBaseData.SetNull("SIGNATURE");
						_derivedKeywordRuleBaseData.SIGNATURE = Welririx.Core.Business.NullDefault.StringDefault;
					}
					else
					{
						_derivedKeywordRuleBaseData.SetNotNull("SIGNATURE");
						_derivedKeywordRuleBaseData.SIGNATURE = value;
					}

					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("SIGNATURE",
							_derivedKeywordRuleBaseData.SIGNATURE);
				}
			}

			/// <summary>
			/// A reference to the usage of the rule signature in the derived keyword
			///
			/// This field is required in the database.
			/// </summary>
            public virtual string Usage
            {
                // ********************************************************
                //  Public Get Methods
                // ********************************************************
                get
                {
					if(CanAutoLoad("USAGE")) LoadByKey();
					return _derivedKeywordRuleBaseData.USAGE;
				}
                // ********************************************************
                //  Public Set Methods
                // ********************************************************
				set
                {
					if(CanAutoLoad("USAGE")) LoadByKey();
					// ********************************************************
					//  Check if we need to set the record's dirty property
					// ********************************************************
					bool bNotify = false;
					if(_derivedKeywordRuleBaseData.USAGE != value)
					{
						_derivedKeywordRuleBaseData.SetDirty("USAGE");
						bNotify = true;
					}
					if(Component.IsEmptyValue(value))
					{
						_derivedKeywordRuleBaseData.SetNull("USAGE");
						_derivedKeywordRuleBaseData.USAGE = Welririx.Core.Business.NullDefault.StringDefault;
					}
					else
					{
						_derivedKeywordRuleBaseData.SetNotNull("USAGE");
						_derivedKeywordRuleBaseData.USAGE = value;
					}

					// ********************************************************
					//  Set notification
					// ********************************************************
					if(bNotify)
						InternalOnPropertyChanged("USAGE",
							_derivedKeywordRuleBaseData.USAGE);
				}
			}

			#region IComponent Members
			/// <summary>
			/// Gets the required product license moniker for the component.
			/// </summary>
			public override string SystemLicense
			{
				get {return "";}
			}

			/// <summary>
			/// Gets a reference to the underlying storage mechanism where all the persistent data resides.
			/// </summary>
			[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Disallow_All)]
			public override Welririx.Core.Business.IComponentData UnderlyingDataStore
			{
				get { return _derivedKeywordRuleBaseData; }
			}
			#endregion
		#endregion

		// ********************************************************
		//  Protected Methods
		// ********************************************************
		#region Protected Methods
			/// <summary>
			/// Checks that all the required database fields
			/// have been set to non-null values.
			/// </summary>
			protected override Result CheckAllRequired()
			{
				Result returnResult = Result.Success;
				returnResult = base.CheckAllRequired();

				// Check RULEORDER
				if (IsNull("RULEORDER")) 
				{
					returnResult = returnResult.Add(new Result((long)6930002, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] {"Order","DerivedKeywordRule"})));
				}
				// Check SIGNATURE
				if (IsNull("SIGNATURE")) 
				{
					returnResult = returnResult.Add(new Result((long)6930003, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] {"Signature","DerivedKeywordRule"})));
				}
				// Check USAGE
				if (IsNull("USAGE")) 
				{
					returnResult = returnResult.Add(new Result((long)6930004, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] {"Usage","DerivedKeywordRule"})));
				}
				return returnResult;
			}

			/// <summary>
			/// Check that all the children components & child collections
			/// that map to child tables are really in the database
			/// for this component
			/// </summary>
			protected override Result CheckChildrenInDatabase()
			{
				Result oResult = Result.Success;
				Result returnResult = Result.Success;
				returnResult = base.CheckChildrenInDatabase();
				if(this.DerivedKeyword != null)
				{
					oResult = this.DerivedKeyword.CheckInDatabase();
					if(!oResult.IsSuccess) 
					{
						returnResult = returnResult.Add(new Result((long)6930000, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[] {"DerivedKeyword"})));
						returnResult = returnResult.Add(oResult);
					}
					else if (IsDirty("DERIVEDKEYWORDKEY") && !this.DerivedKeyword.IsEffective && this.DerivedKeyword.IsLoaded)
					{ 
						returnResult = returnResult.Add(new Result((long)2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[] {"DerivedKeyword"})));
					}
					else
					{
						// Touch the object, issuing SETCHILD instruction on new children tracking list
						this.DerivedKeyword = this.DerivedKeyword;
					}
				}
				if(Rule != null)
				{
					oResult = Rule.CheckInDatabase();
					if(!oResult.IsSuccess) 
					{
						returnResult = returnResult.Add(new Result((long)6930001, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[] {"Rule"})));
						returnResult = returnResult.Add(oResult);
					}
					else if (IsDirty("RULEKEY") && !Rule.IsEffective && Rule.IsLoaded)
					{ 
						returnResult = returnResult.Add(new Result((long)2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[] {"Rule"})));
					}
					else
					{
						// Touch the object, issuing SETCHILD instruction on new children tracking list
						Rule = Rule;
					}
				}
				return returnResult;
			}

			/// <summary>
			/// Method  GetDataValue(col)
			/// This method was automatically generated!
			/// </summary>
			public override object GetDataValue(string name)
			{
				object oReturn = null;
				switch(name.ToUpper())
				{
					case "ADDBY" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.ADDBY;
						break;
					case "ADDDTTM" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.ADDDTTM;
						break;
					case "DERIVEDKEYWORDKEY" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY;
						break;
					case "DERIVEDKEYWORDRULEKEY" :
						oReturn = _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY;
						break;
					case "MODBY" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.MODBY;
						break;
					case "MODDTTM" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.MODDTTM;
						break;
					case "RULEKEY" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.RULEKEY;
						break;
					case "RULEORDER" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.RULEORDER;
						break;
					case "SIGNATURE" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.SIGNATURE;
						break;
					case "USAGE" :
						if(CanAutoLoad(name)) LoadByKey();
						oReturn = _derivedKeywordRuleBaseData.USAGE;
						break;
					default :
						oReturn = base.GetDataValue(name);
						break;
				}
				return oReturn;
			}
			/// <summary>
			/// Method  GetFKRelationships()
			/// This method can be used to harvest the foreign key relationships for the table
			/// </summary>
			public static Result GetFKRelationships(ref RelationPool oFKRelationships)
			{
				Result returnResult = Result.Success;
	    	
				// Ensure the relationship has not already been added
				if(!oFKRelationships.ContainsKey("FK_DERIVEDKEYWORDRULE_KW1")) 
				{
					CRelation oFKRelation = new CRelation(); 
					oFKRelation.Name = "FK_DERIVEDKEYWORDRULE_KW";
					oFKRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULE";
					oFKRelation.FromKey = "DERIVEDKEYWORDKEY";
					oFKRelation.ToProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORD";
					oFKRelation.ToKey = "DERIVEDKEYWORDKEY";
					oFKRelation.CommonID = "DerivedKeywordRules";
					oFKRelationships.Add("FK_DERIVEDKEYWORDRULE_KW1", oFKRelation);
				}
				// Ensure the relationship has not already been added
				if(!oFKRelationships.ContainsKey("FK_DERIVEDKEYWORDRULE_KWR1")) 
				{
					CRelation oFKRelation = new CRelation(); 
					oFKRelation.Name = "FK_DERIVEDKEYWORDRULE_KWR";
					oFKRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULE";
					oFKRelation.FromKey = "RULEKEY";
					oFKRelation.ToProdFamAndTable = "Core.DataOutput.RULES";
					oFKRelation.ToKey = "RULEKEY";
					oFKRelation.CommonID = "UsedByDerivedKeywords";
					oFKRelationships.Add("FK_DERIVEDKEYWORDRULE_KWR1", oFKRelation);
				}
				return returnResult;
			}

			/// <summary>
			/// Synchronizes the one-time creation of the cached schema table.
			/// </summary>
			private static object m_SchemaTableSync = new object();
			/// <summary>
			/// Method  GetSchemaTable()
			/// This method was automatically generated!
			/// </summary>
			public static Result GetSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
			{
				Result oResult = Result.Success;
				if(m_SchemaTable == null)
				{
					lock (m_SchemaTableSync)
					{
						if(m_SchemaTable == null)
						{
							// First create the table within a temporary variable
							oTable = new SchemaTable();
							oTable.Name = "DERIVEDKEYWORDRULE";
							oTable.Owner = "Core_DataOutput";
							oTable.CommonID = "DerivedKeywordRule";
							oTable.ProductFamily = "Core.DataOutput";
							oTable.HasNullRec = true;
							oTable.Moniker = "Welririx.Core.DataOutput.DerivedKeywordRule";
							oTable.TableType = TableType.Table;

							// Create Columns for ADDBY
							SchemaColumn oColumn;
							oColumn = new SchemaColumn();
							oColumn.Name = "ADDBY";
							oColumn.CommonID = "AddedBy";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 30;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("ADDBY", oColumn);

							// Create Columns for ADDDTTM
							oColumn = new SchemaColumn();
							oColumn.Name = "ADDDTTM";
							oColumn.CommonID = "AddedDateTime";
							oColumn.DataType = "T";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "GETDATE()";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("ADDDTTM", oColumn);

							// Create Columns for DERIVEDKEYWORDKEY
							oColumn = new SchemaColumn();
							oColumn.Name = "DERIVEDKEYWORDKEY";
							oColumn.CommonID = "DerivedKeyword";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "1";
							oColumn.HasCheckConstraint = false;
							oColumn.FKey = "Core.DataOutput.DERIVEDKEYWORD";
							oColumn.FKeyAsCommonID = "Core.DataOutput.DerivedKeyword";
							oColumn.FKeyColName = "DERIVEDKEYWORDKEY";
							oTable.Columns.Add("DERIVEDKEYWORDKEY", oColumn);

							// Create Columns for DERIVEDKEYWORDRULEKEY
							oColumn = new SchemaColumn();
							oColumn.Name = "DERIVEDKEYWORDRULEKEY";
							oColumn.CommonID = "DerivedKeywordRuleKey";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oColumn.Key = "PRIMARY";
							oColumn.RefTable = "ZEQ_DERIVEDKEYWORDRULE";
							oTable.PrimaryKeyColl.Add("DERIVEDKEYWORDRULEKEY");
							oTable.Columns.Add("DERIVEDKEYWORDRULEKEY", oColumn);

							// Create Columns for MODBY
							oColumn = new SchemaColumn();
							oColumn.Name = "MODBY";
							oColumn.CommonID = "LastModifiedBy";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 30;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("MODBY", oColumn);

							// Create Columns for MODDTTM
							oColumn = new SchemaColumn();
							oColumn.Name = "MODDTTM";
							oColumn.CommonID = "LastModifiedDateTime";
							oColumn.DataType = "T";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("MODDTTM", oColumn);

							// Create Columns for RULEORDER
							oColumn = new SchemaColumn();
							oColumn.Name = "RULEORDER";
							oColumn.CommonID = "Order";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "0";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("RULEORDER", oColumn);

							// Create Columns for RULEKEY
							oColumn = new SchemaColumn();
							oColumn.Name = "RULEKEY";
							oColumn.CommonID = "Rule";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "1";
							oColumn.HasCheckConstraint = false;
							oColumn.FKey = "Core.DataOutput.RULES";
							oColumn.FKeyAsCommonID = "Core.DataOutput.KeywordRule";
							oColumn.FKeyColName = "RULEKEY";
							oTable.Columns.Add("RULEKEY", oColumn);

							// Create Columns for SIGNATURE
							oColumn = new SchemaColumn();
							oColumn.Name = "SIGNATURE";
							oColumn.CommonID = "Signature";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 1024;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("SIGNATURE", oColumn);

							// Create Columns for USAGE
							oColumn = new SchemaColumn();
							oColumn.Name = "USAGE";
							oColumn.CommonID = "Usage";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 1024;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = "";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("USAGE", oColumn);

							// Now assign the static schema variable to point to this temporary variable
							// This is to ensure nobody accesses the static schema variable before all schema
							// meta data has been added to it.
							m_SchemaTable = oTable;
						}
					}
				}
				// And finally point this the out variable
				oTable = m_SchemaTable;
				return oResult;
			}

			/// <summary>
			/// Method  GetTableNameOfChildCollection()
			/// This method was automatically generated!
			/// </summary>
			public static String GetTableNameOfChildCollection(string sFKCommonID)
			{
				if(sFKCommonID.CompareTo("DerivedKeywordRuleParameterValues") == 0) 
				{
					return "Core.DataOutput.DerivedKeywordRuleParameterValue";
				}
				return null;
			}

			/// <summary>
			/// Returns the schema data associated with this particular table
			/// </summary>
			protected override Welririx.Core.Result GetTheSchemaTable(out SchemaTable oTable)
			{
				Result oResult = Result.Success;
				oTable = null;
				oResult = GetSchemaTable(out oTable);
				if(oResult.IsSuccess)
				{
				    oResult = AppendParentClassColumnsToSchema(ref oTable);
				}
				return oResult;
			}

			/// <summary>
			/// Method  SetDataValue(col, value)
			/// This method was automatically generated!
			/// </summary>
			public override Result SetDataValue(string name, object value)
			{
				Result oResult = Result.Success;
				switch(name.ToUpper())
				{
					case "ADDBY" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is String)
						{
							if((string)value != _derivedKeywordRuleBaseData.ADDBY)
							{
								_derivedKeywordRuleBaseData.SetDirty("ADDBY");
								_derivedKeywordRuleBaseData.ADDBY = (string)value;
								InternalOnPropertyChanged("ADDBY", _derivedKeywordRuleBaseData.ADDBY);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("ADDBY");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("ADDBY");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.String", Convert.ToString(value)}));
						}
						break;
					case "ADDDTTM" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is DateTime)
						{
							if((DateTime)value != _derivedKeywordRuleBaseData.ADDDTTM)
							{
								_derivedKeywordRuleBaseData.SetDirty("ADDDTTM");
								_derivedKeywordRuleBaseData.ADDDTTM = (DateTime)value;
								InternalOnPropertyChanged("ADDDTTM", _derivedKeywordRuleBaseData.ADDDTTM);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("ADDDTTM");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("ADDDTTM");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.DateTime", Convert.ToString(value)}));
						}
						break;
					case "DERIVEDKEYWORDKEY" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is Int32)
						{
							if((Int32)value != _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY)
							{
								_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDKEY");
								_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = (Int32)value;
								InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDKEY");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDKEY");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.Int32", Convert.ToString(value)}));
						}
						break;
					case "DERIVEDKEYWORDRULEKEY" :
						if(value is Int32)
						{
							if((Int32)value != _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY)
							{
								_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDRULEKEY");
								// ********************************************************
								//  Since a primary key is changing (even when its null),
								//  we need to reset the load & validated flags to false.
								// ********************************************************
								IsValid = false;
								IsLoaded = false;
								_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = (Int32)value;
								// ********************************************************
								//  Primary key changed.
								// ********************************************************
								NotifyParent();
								InternalOnPropertyChanged("DERIVEDKEYWORDRULEKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDRULEKEY");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDRULEKEY");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.Int32", Convert.ToString(value)}));
						}
						break;
					case "MODBY" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is String)
						{
							if((string)value != _derivedKeywordRuleBaseData.MODBY)
							{
								_derivedKeywordRuleBaseData.SetDirty("MODBY");
								_derivedKeywordRuleBaseData.MODBY = (string)value;
								InternalOnPropertyChanged("MODBY", _derivedKeywordRuleBaseData.MODBY);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("MODBY");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("MODBY");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.String", Convert.ToString(value)}));
						}
						break;
					case "MODDTTM" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is DateTime)
						{
							if((DateTime)value != _derivedKeywordRuleBaseData.MODDTTM)
							{
								_derivedKeywordRuleBaseData.SetDirty("MODDTTM");
								_derivedKeywordRuleBaseData.MODDTTM = (DateTime)value;
								InternalOnPropertyChanged("MODDTTM", _derivedKeywordRuleBaseData.MODDTTM);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("MODDTTM");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("MODDTTM");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.DateTime", Convert.ToString(value)}));
						}
						break;
					case "RULEKEY" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is Int32)
						{
							if((Int32)value != _derivedKeywordRuleBaseData.RULEKEY)
							{
								_derivedKeywordRuleBaseData.SetDirty("RULEKEY");
								_derivedKeywordRuleBaseData.RULEKEY = (Int32)value;
								InternalOnPropertyChanged("RULEKEY", _derivedKeywordRuleBaseData.RULEKEY);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("RULEKEY");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("RULEKEY");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.Int32", Convert.ToString(value)}));
						}
						break;
					case "RULEORDER" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is Int32)
						{
							if((Int32)value != _derivedKeywordRuleBaseData.RULEORDER)
							{
								_derivedKeywordRuleBaseData.SetDirty("RULEORDER");
								_derivedKeywordRuleBaseData.RULEORDER = (Int32)value;
								InternalOnPropertyChanged("RULEORDER", _derivedKeywordRuleBaseData.RULEORDER);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("RULEORDER");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("RULEORDER");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.Int32", Convert.ToString(value)}));
						}
						break;
					case "SIGNATURE" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is String)
						{
							if((string)value != _derivedKeywordRuleBaseData.SIGNATURE)
							{
								_derivedKeywordRuleBaseData.SetDirty("SIGNATURE");
								_derivedKeywordRuleBaseData.SIGNATURE = (string)value;
								InternalOnPropertyChanged("SIGNATURE", _derivedKeywordRuleBaseData.SIGNATURE);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("SIGNATURE");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("SIGNATURE");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.String", Convert.ToString(value)}));
						}
						break;
					case "USAGE" :
						if(CanAutoLoad(name)) LoadByKey();
						if(value is String)
						{
							if((string)value != _derivedKeywordRuleBaseData.USAGE)
							{
								_derivedKeywordRuleBaseData.SetDirty("USAGE");
								_derivedKeywordRuleBaseData.USAGE = (string)value;
								InternalOnPropertyChanged("USAGE", _derivedKeywordRuleBaseData.USAGE);
							}
							if(Component.IsEmptyValue(value))
							{
								_derivedKeywordRuleBaseData.SetNull("USAGE");
							}
							else
							{
								_derivedKeywordRuleBaseData.SetNotNull("USAGE");
							}
						}
						else
						{
							oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, 
								LoadLocalString("Component_ErrorInvalidValue",
								new string[]{name, "System.String", Convert.ToString(value)}));
						}
						break;
					default :
						oResult = base.SetDataValue(name, value);
						break;
				}
				return oResult;
			}

			/// <summary>
			/// Method  SetDefaultValues()
			/// Initializes every column of this table to its default value.
			/// </summary>
			public override void SetDefaultValues()
			{
				_derivedKeywordRuleBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
				_derivedKeywordRuleBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
				_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
				_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = Welririx.Core.Business.NullDefault.IntDefault;
				_derivedKeywordRuleBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
				_derivedKeywordRuleBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
				_derivedKeywordRuleBaseData.RULEKEY = Welririx.Core.Business.NullDefault.IntDefault;
				_derivedKeywordRuleBaseData.RULEORDER = 0;
				_derivedKeywordRuleBaseData.SIGNATURE = Welririx.Core.Business.NullDefault.StringDefault;
				_derivedKeywordRuleBaseData.USAGE = Welririx.Core.Business.NullDefault.StringDefault;
				base.SetDefaultValues();
			}
		#endregion
		#region ADO.NET Dataset Methods
		/// <summary>
		/// Represents this table as a data row in an ADO.NET dataset.
		/// </summary>
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class DerivedKeywordRuleBaseData : Welririx.Core.Business.ComponentData<DerivedKeywordRuleBaseData>
		{
            #region Variables
            public System.String ADDBY;
            public System.DateTime ADDDTTM;
            public System.Int32 DERIVEDKEYWORDKEY;
            public System.Int32 DERIVEDKEYWORDRULEKEY;
            public System.String MODBY;
            public System.DateTime MODDTTM;
            public System.Int32 RULEKEY;
            public System.Int32 RULEORDER;
            public System.String SIGNATURE;
            public System.String USAGE;
            #endregion

            #region Constructors
			public DerivedKeywordRuleBaseData()
				: base(10)
			{
			}
            #endregion

			public override int GetColumnIndex(string name)
			{
				int index = -1;
				switch (name.ToUpper())
				{
					case "ADDBY" :
						index = 0;
						break;
					case "ADDDTTM" :
						index = 1;
						break;
					case "DERIVEDKEYWORDKEY" :
						index = 2;
						break;
					case "DERIVEDKEYWORDRULEKEY" :
						index = 3;
						break;
					case "MODBY" :
						index = 4;
						break;
					case "MODDTTM" :
						index = 5;
						break;
					case "RULEKEY" :
						index = 6;
						break;
					case "RULEORDER" :
						index = 7;
						break;
					case "SIGNATURE" :
						index = 8;
						break;
					case "USAGE" :
						index = 9;
						break;
					default :
						break;
				}
				return index;
			}

            protected override void Copy(DerivedKeywordRuleBaseData from, DerivedKeywordRuleBaseData to)
			{
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.DERIVEDKEYWORDKEY = from.DERIVEDKEYWORDKEY;
                to.DERIVEDKEYWORDRULEKEY = from.DERIVEDKEYWORDRULEKEY;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.RULEKEY = from.RULEKEY;
                to.RULEORDER = from.RULEORDER;
                to.SIGNATURE = from.SIGNATURE;
                to.USAGE = from.USAGE;
			}
		}
		#endregion
	}
}
