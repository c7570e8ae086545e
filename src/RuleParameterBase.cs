using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System.Data;
using System;
using System.Runtime.Serialization;

namespace Welririx.Core.DataOutput
{
	[System.CodeDom.Compiler.GeneratedCode("Sample Software Group - Municipal Suite Rev 8.4.0.0", "8.4.0.0")]
	public abstract class RuleParameterBase : Welririx.Core.Business.Component, IRuleParameterBase
	{
		#region Common Properties related to data access

		public RuleParameterBase()
		{
			m_sTableName = "RULEPARAMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName, "RULEPARAMETERKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("RULEKEY", "RULEKEY", "RULES"));
			
			this.SetDefaultValues();
		}

		public RuleParameterBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "RULEPARAMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName, "RULEPARAMETERKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("RULEKEY", "RULEKEY", "RULES"));
			
			this.SetDefaultValues();
		}


		#region RuleParameterBaseData subclass

		[System.CodeDom.Compiler.GeneratedCode("Sample Software Group - Municipal Suite Rev 8.4.0.0", "8.4.0.0")]
		public class RuleParameterBaseData
			: Welririx.Core.Business.ComponentData<RuleParameterBase.RuleParameterBaseData>
			{
				#region public fields

			/// <summary>
			/// Entity column data property.
			/// </summary>
			public string ADDBY;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public System.DateTime ADDDTTM;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public string COMMENTS;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public int DATATYPE;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public string DATATYPEMONIKER;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public string MODBY;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public System.DateTime MODDTTM;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public string NAME;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public int PARAMORDER;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public int RULEKEY;
			/// <summary>
			/// Entity column data property.
			/// </summary>
			public int RULEPARAMETERKEY;
			#endregion

			#region common methods
			public RuleParameterBaseData() : base(11) {}
			#endregion



			public override int GetColumnIndex(string name)
			{
				int index = -1;

				switch (name.ToUpper())
				{
				case "ADDBY":
					index = 0;
					break;
				case "ADDDTTM":
					index = 1;
					break;
				case "COMMENTS":
					index = 2;
					break;
				case "DATATYPE":
					index = 3;
					break;
				case "DATATYPEMONIKER":
					index = 4;
					break;
				case "MODBY":
					index = 5;
					break;
				case "MODDTTM":
					index = 6;
					break;
				case "NAME":
					index = 7;
					break;
				case "PARAMORDER":
					index = 8;
					break;
				case "RULEKEY":
					index = 9;
					break;
				case "RULEPARAMETERKEY":
					index = 10;
					break;
				}
				return index;
			}
			protected override void Copy(RuleParameterBase.RuleParameterBaseData from, RuleParameterBase.RuleParameterBaseData to)
	{
 				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.COMMENTS = from.COMMENTS;
				to.DATATYPE = from.DATATYPE;
				to.DATATYPEMONIKER = from.DATATYPEMONIKER;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.NAME = from.NAME;
				to.PARAMORDER = from.PARAMORDER;
				to.RULEKEY = from.RULEKEY;
				to.RULEPARAMETERKEY = from.RULEPARAMETERKEY;
			}
		}
		#endregion

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual string Comments
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("COMMENTS") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

 				return _ruleParameterBaseData.COMMENTS; 
			}
			set
			{
				//---------- About to set property around your code... -----------
				if ( CanAutoLoad("COMMENTS") ) { LoadByKey(); }

				bool changedFromDefault = false;
				if ( _ruleParameterBaseData.COMMENTS != value )
				{
					_ruleParameterBaseData.SetDirty("COMMENTS");
					changedFromDefault = true;
				}

				if ( IsEmptyValue(value) )
				{
					_ruleParameterBaseData.SetNull("COMMENTS");
					_ruleParameterBaseData.COMMENTS = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("COMMENTS");
					_ruleParameterBaseData.COMMENTS = value;
				}

				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("COMMENTS", _ruleParameterBaseData.COMMENTS); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual KeywordDataType DataType
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("DATATYPE") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

 				return (KeywordDataType)_ruleParameterBaseData.DATATYPE; 
			}
			set
			{
				//---------- About to set property around your code... -----------
				bool changedFromDefault = false;
				if ( CanAutoLoad("DATATYPE") ) { LoadByKey(); }

				if ( _ruleParameterBaseData.DATATYPE != (int)value )
				{
					_ruleParameterBaseData.SetDirty("DATATYPE");
					changedFromDefault = true;
				}

				if (value == KeywordDataType.UNKNOWN)
				{
					_ruleParameterBaseData.SetNull("DATATYPE");
					_ruleParameterBaseData.DATATYPE = Welririx.Core.Business.NullDefault.IntDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("DATATYPE");
					_ruleParameterBaseData.DATATYPE = (int)value;
				}

				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("DATATYPE", _ruleParameterBaseData.DATATYPE); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual string DataTypeMoniker
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("DATATYPEMONIKER") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

 				return _ruleParameterBaseData.DATATYPEMONIKER; 
			}
			set
			{
				//---------- About to set property around your code... -----------
				if ( CanAutoLoad("DATATYPEMONIKER") ) { LoadByKey(); }

				bool changedFromDefault = false;
				if ( _ruleParameterBaseData.DATATYPEMONIKER != value )
				{
					_ruleParameterBaseData.SetDirty("DATATYPEMONIKER");
					changedFromDefault = true;
				}

				if ( IsEmptyValue(value) )
				{
					_ruleParameterBaseData.SetNull("DATATYPEMONIKER");
					_ruleParameterBaseData.DATATYPEMONIKER = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("DATATYPEMONIKER");
					_ruleParameterBaseData.DATATYPEMONIKER = value;
				}

				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("DATATYPEMONIKER", _ruleParameterBaseData.DATATYPEMONIKER); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual string DisplayName
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("NAME") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

 				return _ruleParameterBaseData.NAME; 
			}
			set
			{
				//---------- About to set property around your code... -----------
				if ( CanAutoLoad("NAME") ) { LoadByKey(); }

				bool changedFromDefault = false;
				if ( _ruleParameterBaseData.NAME != value )
				{
					_ruleParameterBaseData.SetDirty("NAME");
					changedFromDefault = true;
				}

				if ( IsEmptyValue(value) )
				{
					_ruleParameterBaseData.SetNull("NAME");
					_ruleParameterBaseData.NAME = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("NAME");
					_ruleParameterBaseData.NAME = value;
				}

				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("NAME", _ruleParameterBaseData.NAME); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual int Order
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("PARAMORDER") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

 				return _ruleParameterBaseData.PARAMORDER; 
			}
			set
			{
				//---------- About to set property around your code... -----------
				if ( CanAutoLoad("PARAMORDER") ) { LoadByKey(); }

				bool changedFromDefault = false;
				if ( _ruleParameterBaseData.PARAMORDER != value )
				{
					_ruleParameterBaseData.SetDirty("PARAMORDER");
					changedFromDefault = true;
				}

				if ( IsEmptyValue(value) )
				{
					_ruleParameterBaseData.SetNull("PARAMORDER");
					_ruleParameterBaseData.PARAMORDER = Welririx.Core.Business.NullDefault.IntDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("PARAMORDER");
					_ruleParameterBaseData.PARAMORDER = value;
				}

				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("PARAMORDER", _ruleParameterBaseData.PARAMORDER); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Data access property.
		/// </summary>
		public virtual IKeywordRule Rule
		{
			get
			{
				//---------- About to get property around your code... -----------
				if ( CanAutoLoad("RULEKEY") )
				{
					LoadByKey();
				}

				//---------- Done getting property around your code... -----------

				Result opResult = null;
				Welririx.Core.Business.IComponent child = null;

				if (this._ruleParameterBaseData.RULEKEY == NullDefault.IntDefault) 
				{ 
					_ruleParameterBaseData.RULEKEY = 1;
							
					//Anytime you default from [null] to some other value, you need to call
					//the SetNotNull method so that the underlying data store knows the difference
					//between a [null] and a non-null that holds a user-specified default value.
					_ruleParameterBaseData.SetNotNull("RULEKEY");
				}

				opResult = GetChild("Welririx.Core.DataOutput.KeywordRule", "Rule", ref child, true);
				if (opResult[0].Code == ResultCode.ComponentEmpty)
				{
					((IKeywordRuleBase)child).RuleKey = _ruleParameterBaseData.RULEKEY;
				}
				else
				{
					if (child != null) 
					{
						_ruleParameterBaseData.RULEKEY = ((IKeywordRuleBase)child).RuleKey; 
						InternalOnPropertyChanged("RULEKEY", _ruleParameterBaseData.RULEKEY);
					}
				}
				return (IKeywordRule)child;
			}
			set
			{
				//---------- About to set property around your code... -----------
				if ( CanAutoLoad("RULEKEY") ) { LoadByKey(); }

				bool changedFromDefault = false;
				if ((value == null && _ruleParameterBaseData.RULEKEY != NullDefault.IntDefault) || 
					(value != null && _ruleParameterBaseData.RULEKEY != value.RuleKey))
				{
					_ruleParameterBaseData.SetDirty("RULEKEY");
					changedFromDefault = true;
				}

				if (value == null || value.RuleKey == NullDefault.IntDefault)
				{
					RemoveChild("Welririx.Core.DataOutput.KeywordRule", "Rule");
					_ruleParameterBaseData.RULEKEY = 1;//if set to null, use the DB default value used when record gets added...
				}
				else 
				{
					SetChild("Welririx.Core.DataOutput.KeywordRule", "Rule", value);
					_ruleParameterBaseData.RULEKEY = value.RuleKey;
				}

				//Anytime you default from [null] to some other value, you need to call
				//the SetNotNull method so that the underlying data store knows the difference
				//between a [null] and a non-null that holds a user-specified default value.
				_ruleParameterBaseData.SetNotNull("RULEKEY");
				
				// Conditionally execute notification
				if (changedFromDefault) { InternalOnPropertyChanged("RULEKEY", _ruleParameterBaseData.RULEKEY); }
				//---------- Done setting property around your code... -----------
			}
		}

		/// <summary>
		/// Keys to one or more components.
		/// </summary>
		public virtual int RuleParameterKey
		{
			get
			{
 				return _ruleParameterBaseData.RULEPARAMETERKEY; 
			}
			set
			{
				bool changedFromDefault = false;
				bool isPK = false;

				if ( _ruleParameterBaseData.RULEPARAMETERKEY != value )
				{
					_ruleParameterBaseData.SetDirty("RULEPARAMETERKEY");

					isPK = true;
					this.IsValid = false; //this is to force a reload next time data is accessed since the user changed the PK
					this.IsLoaded = false;//this is to force a reload next time data is accessed since the user changed the PK

					changedFromDefault = true;
				}

				if ( IsEmptyValue(value) )
				{
					_ruleParameterBaseData.SetNull("RULEPARAMETERKEY");
					_ruleParameterBaseData.RULEPARAMETERKEY = Welririx.Core.Business.NullDefault.IntDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("RULEPARAMETERKEY");
					_ruleParameterBaseData.RULEPARAMETERKEY = value;
				}

				// Notify contained & parent components of pk value change
				if (changedFromDefault) 
				{ 
					NotifyParent();//We need to Notify Parent so that the parent will know the PK value is different than the last time it
								   //got the pk. Parents typically saves the pk in a hashtable. If you change it, parent doesn't know anymore...
				}
			
				// Conditionally execute notification
				if (isPK) { InternalOnPropertyChanged("RULEPARAMETERKEY", _ruleParameterBaseData.RULEPARAMETERKEY); }
			}
		}

		/// <summary>
		/// Components from a collection.
		/// </summary>
		public virtual IDerivedKeywordRuleParameterValueCollection RuleParameterValues
		{
			get
			{

				Welririx.Core.Business.IComponent child = null;

				Result opResult = this.GetChild("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", "RuleParameterValues", ref child);
				if (opResult[0].Code == ResultCode.ComponentEmpty)
				{
					((IDerivedKeywordRuleParameterValueCollectionBase)child).RuleParameter = _ruleParameterBaseData.RULEPARAMETERKEY;
				}

				//----------------------------------------------------
				return (IDerivedKeywordRuleParameterValueCollection)child;
			}
		}
		#region non-public properties

		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();
		private RuleParameterBaseData _ruleParameterBaseData = new RuleParameterBaseData();
		public override string SystemLicense{get{return "";}}
		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hide)]
		public  override Welririx.Core.Business.IComponentData  UnderlyingDataStore 
			{ get {return _ruleParameterBaseData;}}

		#endregion

		#region Business Logic Exposure

 		#region Additional Data Validation

		protected override Welririx.Core.Result CheckAllRequired()
		{
			Welririx.Core.Result opResult = Welririx.Core.Result.Success; 

			// Check all available record-level required fields
			opResult = base.CheckAllRequired();

			// Check databound fields
			if (this.IsNull("DATATYPE"))
				opResult = opResult.Add(new Result(6932000, ResultSeverity.Error, this.LoadLocalString("Component_ErrorRequired", "DataType", "RuleParameter")));
			if (this.IsNull("NAME"))
				opResult = opResult.Add(new Result(6932001, ResultSeverity.Error, this.LoadLocalString("Component_ErrorRequired", "DisplayName", "RuleParameter")));
			if (this.IsNull("PARAMORDER"))
				opResult = opResult.Add(new Result(6932002, ResultSeverity.Error, this.LoadLocalString("Component_ErrorRequired", "Order", "RuleParameter")));
				
			return opResult;
		}
		protected override Welririx.Core.Result CheckChildrenInDatabase()
		{
			Welririx.Core.Result opResult = Welririx.Core.Result.Success;
			Welririx.Core.Result opInternalResult = Welririx.Core.Result.Success;

			opResult = base.CheckChildrenInDatabase();

			if (this.Rule != null) 
			{
				opInternalResult = this.Rule.CheckInDatabase();
				if (!opInternalResult.IsSuccess)
				{
					opResult = opResult.Add(new Result(6932004, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidRecord", "Rule")));
					opResult = opResult.Add(opInternalResult);
				} 
				else if (IsDirty("RULEKEY") && !this.Rule.IsEffective && this.Rule.IsLoaded)
				{
					opResult = opResult.Add(new Result(2029, ResultSeverity.Error, this.LoadLocalString("Component_ErrorNotEffective", "Rule")));
				}
				else
				{
					this.Rule = this.Rule;
				}
			} 
			return opResult; 		
		}
 		#endregion


		#region Property Exposure 
		#region public methods
		/// <summary>
		/// Used to get data values in the generic way. Used mainly for when you want to iterate through all components.
		/// </summary>
		/// <param name="name">Name of the value you wish to get.</param>
		/// <returns>The data-typed value of the requested data element. Be prepared to box when using value-types.</returns>
		public override object GetDataValue(string name)
		{

			object result = null;
			switch (name.ToUpper())
			{
				case "ADDBY": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.ADDBY; 
					break;
				case "ADDDTTM": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.ADDDTTM; 
					break;
				case "COMMENTS": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.COMMENTS; 
					break;
				case "DATATYPE": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.DATATYPE; 
					break;
				case "DATATYPEMONIKER": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.DATATYPEMONIKER; 
					break;
				case "MODBY": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.MODBY; 
					break;
				case "MODDTTM": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.MODDTTM; 
					break;
				case "NAME": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.NAME; 
					break;
				case "PARAMORDER": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.PARAMORDER; 
					break;
				case "RULEKEY": 
					if ( CanAutoLoad(name) ) { LoadByKey(); }
					result = this._ruleParameterBaseData.RULEKEY; 
					break;
				case "RULEPARAMETERKEY": 
					result = this._ruleParameterBaseData.RULEPARAMETERKEY; 
					break;
			default:
					result = base.GetDataValue(name);
				break;
			}
			return result;
		}


		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result opResult = Result.Success;
			if (!(oFKRelationships.ContainsKey("FK_RULEPARAMETER_RULE1")))
			{
				CRelation relation = new CRelation();
				relation.Name = "FK_RULEPARAMETER_RULE";
				relation.FromProdFamAndTable = "Core.DataOutput.RULEPARAMETER";
				relation.FromKey = "RULEKEY";
				relation.ToProdFamAndTable = "Core.DataOutput.RULES";
				relation.ToKey = "RULEKEY";
				relation.CommonID = "RuleParameters";
				oFKRelationships.Add("FK_RULEPARAMETER_RULE1", relation);
			}
			return opResult;
		}
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result opResult = Result.Success;

			// Added so that it only needs to be built once per app domain
			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						SchemaColumn oCol;
						oTable = new SchemaTable();
						oTable.Name = "RULEPARAMETER";
						oTable.Owner = "Core_DataOutput";
						oTable.CommonID = "RuleParameter";
						oTable.ProductFamily = "Core.DataOutput";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.DataOutput.RuleParameter";
						oTable.TableType = TableType.PrimaryObject;
						
						// Add data table columns
						oCol = new SchemaColumn();
						oCol.Name = "ADDBY";
						oCol.CommonID = "AddedBy";
						oCol.DataType = "V";
						oCol.ParentObject = oTable;
						oCol.Length = 30;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "ADDDTTM";
						oCol.CommonID = "AddedDateTime";
						oCol.DataType = "T";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "GETDATE()";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "COMMENTS";
						oCol.CommonID = "Comments";
						oCol.DataType = "N";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("COMMENTS", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "DATATYPE";
						oCol.CommonID = "DataType";
						oCol.DataType = "I";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "0";
						oCol.HasCheckConstraint = true;
						oTable.Columns.Add("DATATYPE", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "DATATYPEMONIKER";
						oCol.CommonID = "DataTypeMoniker";
						oCol.DataType = "V";
						oCol.ParentObject = oTable;
						oCol.Length = 64;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("DATATYPEMONIKER", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "NAME";
						oCol.CommonID = "DisplayName";
						oCol.DataType = "V";
						oCol.ParentObject = oTable;
						oCol.Length = 64;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("NAME", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "MODBY";
						oCol.CommonID = "LastModifiedBy";
						oCol.DataType = "V";
						oCol.ParentObject = oTable;
						oCol.Length = 30;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "MODDTTM";
						oCol.CommonID = "LastModifiedDateTime";
						oCol.DataType = "T";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "PARAMORDER";
						oCol.CommonID = "Order";
						oCol.DataType = "I";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "1";
						oCol.HasCheckConstraint = false;
						oTable.Columns.Add("PARAMORDER", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "RULEKEY";
						oCol.CommonID = "Rule";
						oCol.DataType = "I";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "1";
						oCol.HasCheckConstraint = false;
						oCol.FKey = "Core.DataOutput.RULES";
						oCol.FKeyAsCommonID = "Core.DataOutput.KeywordRule";
						oCol.FKeyColName = "RULEKEY";
						oTable.Columns.Add("RULEKEY", oCol);
					
						oCol = new SchemaColumn();
						oCol.Name = "RULEPARAMETERKEY";
						oCol.CommonID = "RuleParameterKey";
						oCol.DataType = "I";
						oCol.ParentObject = oTable;
						oCol.Length = 0;
						oCol.UseSearchOrder = 0;
						oCol.ShowSearchOrder = 0;
						oCol.DefaultValue = "";
						oCol.HasCheckConstraint = false;
						oCol.Key = "PRIMARY";
						oCol.RefTable = "ZEQ_RULEPARAMETER";
						oTable.PrimaryKeyColl.Add("RULEPARAMETERKEY");
						oTable.Columns.Add("RULEPARAMETERKEY", oCol);
					

						// store the table into the static SchemaTable object
						m_SchemaTable = oTable;

					}
				}
			}

			oTable = m_SchemaTable;
			return opResult;
		}
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			// parse the aggregate common id's
			if (sFKCommonID.CompareTo("RuleParameterValues") == 0)
				return "Core.DataOutput.DerivedKeywordRuleParameterValue";
			else
				return null;
		}
		#endregion

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result opResult = Result.Success;
			oTable = null;

			opResult = GetSchemaTable(out oTable);
			if (opResult.IsSuccess)
				opResult = this.AppendParentClassColumnsToSchema(ref oTable);
			return opResult;
		}



		/// <summary>
		/// Used to set data values in the generic way. Used by swivels and import.
		/// </summary>
		/// <param name="name">Name of the setting to be set.</param>
		/// <param name="value">Data-typed value to be set.</param>
		/// <returns>An operational error if type was incorrect or property did not exist.</returns>
		override public Result SetDataValue(string name, object value)
		{
			Welririx.Core.Result opResult = Welririx.Core.Result.Success;

			switch (name.ToUpper())
			{
				case "ADDBY": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.String )
					{
						if ((System.String)value != this._ruleParameterBaseData.ADDBY)
						{
							_ruleParameterBaseData.SetDirty("ADDBY");
							this._ruleParameterBaseData.ADDBY = (System.String)value;
							InternalOnPropertyChanged("ADDBY", this._ruleParameterBaseData.ADDBY);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("ADDBY");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("ADDBY");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.String" , Convert.ToString(value) ));
					break;
				case "ADDDTTM": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.DateTime )
					{
						if ((System.DateTime)value != this._ruleParameterBaseData.ADDDTTM)
						{
							_ruleParameterBaseData.SetDirty("ADDDTTM");
							this._ruleParameterBaseData.ADDDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", this._ruleParameterBaseData.ADDDTTM);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("ADDDTTM");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("ADDDTTM");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.DateTime" , Convert.ToString(value) ));
					break;
				case "COMMENTS": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.String )
					{
						if ((System.String)value != this._ruleParameterBaseData.COMMENTS)
						{
							_ruleParameterBaseData.SetDirty("COMMENTS");
							this._ruleParameterBaseData.COMMENTS = (System.String)value;
							InternalOnPropertyChanged("COMMENTS", this._ruleParameterBaseData.COMMENTS);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("COMMENTS");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("COMMENTS");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.String" , Convert.ToString(value) ));
					break;
				case "DATATYPE": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is KeywordDataType ) SetProperty("DataType", value);
					else if ( value is System.Int32 )
					{
						if ((System.Int32)value != this._ruleParameterBaseData.DATATYPE)
						{
							_ruleParameterBaseData.SetDirty("DATATYPE");
							this._ruleParameterBaseData.DATATYPE = (System.Int32)value;
							InternalOnPropertyChanged("DATATYPE", this._ruleParameterBaseData.DATATYPE);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("DATATYPE");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("DATATYPE");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.Int32" , Convert.ToString(value) ));
					break;
				case "DATATYPEMONIKER": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.String )
					{
						if ((System.String)value != this._ruleParameterBaseData.DATATYPEMONIKER)
						{
							_ruleParameterBaseData.SetDirty("DATATYPEMONIKER");
							this._ruleParameterBaseData.DATATYPEMONIKER = (System.String)value;
							InternalOnPropertyChanged("DATATYPEMONIKER", this._ruleParameterBaseData.DATATYPEMONIKER);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("DATATYPEMONIKER");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("DATATYPEMONIKER");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.String" , Convert.ToString(value) ));
					break;
				case "MODBY": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.String )
					{
						if ((System.String)value != this._ruleParameterBaseData.MODBY)
						{
							_ruleParameterBaseData.SetDirty("MODBY");
							this._ruleParameterBaseData.MODBY = (System.String)value;
							InternalOnPropertyChanged("MODBY", this._ruleParameterBaseData.MODBY);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("MODBY");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("MODBY");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.String" , Convert.ToString(value) ));
					break;
				case "MODDTTM": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.DateTime )
					{
						if ((System.DateTime)value != this._ruleParameterBaseData.MODDTTM)
						{
							_ruleParameterBaseData.SetDirty("MODDTTM");
							this._ruleParameterBaseData.MODDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("MODDTTM", this._ruleParameterBaseData.MODDTTM);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("MODDTTM");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("MODDTTM");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.DateTime" , Convert.ToString(value) ));
					break;
				case "NAME": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.String )
					{
						if ((System.String)value != this._ruleParameterBaseData.NAME)
						{
							_ruleParameterBaseData.SetDirty("NAME");
							this._ruleParameterBaseData.NAME = (System.String)value;
							InternalOnPropertyChanged("NAME", this._ruleParameterBaseData.NAME);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("NAME");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("NAME");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.String" , Convert.ToString(value) ));
					break;
				case "PARAMORDER": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.Int32 )
					{
						if ((System.Int32)value != this._ruleParameterBaseData.PARAMORDER)
						{
							_ruleParameterBaseData.SetDirty("PARAMORDER");
							this._ruleParameterBaseData.PARAMORDER = (System.Int32)value;
							InternalOnPropertyChanged("PARAMORDER", this._ruleParameterBaseData.PARAMORDER);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("PARAMORDER");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("PARAMORDER");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.Int32" , Convert.ToString(value) ));
					break;
				case "RULEKEY": 
					if (CanAutoLoad(name)) { LoadByKey(); }
					//NOTE: For Swivel support 
					if ( value is System.Int32 )
					{
						if ((System.Int32)value != this._ruleParameterBaseData.RULEKEY)
						{
							_ruleParameterBaseData.SetDirty("RULEKEY");
							this._ruleParameterBaseData.RULEKEY = (System.Int32)value;
							InternalOnPropertyChanged("RULEKEY", this._ruleParameterBaseData.RULEKEY);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("RULEKEY");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("RULEKEY");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.Int32" , Convert.ToString(value) ));
					break;
				case "RULEPARAMETERKEY": 
					//NOTE: For Swivel support 
					if ( value is System.Int32 )
					{
						if ((System.Int32)value != this._ruleParameterBaseData.RULEPARAMETERKEY)
						{
							_ruleParameterBaseData.SetDirty("RULEPARAMETERKEY");

							this.IsValid = false; //this is to force a reload next time data is accessed since the user changed the PK
							this.IsLoaded = false;//this is to force a reload next time data is accessed since the user changed the PK

							this._ruleParameterBaseData.RULEPARAMETERKEY = (System.Int32)value;

							NotifyParent();//We need to Notify Parent so that the parent will know the PK value is different than the last time it
										   //got the pk. Parents typically saves the pk in a hashtable. If you change it, parent doesn't know anymore...
							InternalOnPropertyChanged("RULEPARAMETERKEY", this._ruleParameterBaseData.RULEPARAMETERKEY);
						}
						if ( IsEmptyValue(value) ) 
						{
							_ruleParameterBaseData.SetNull("RULEPARAMETERKEY");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("RULEPARAMETERKEY");
						}
					} 
					else opResult = new Welririx.Core.Result(
							ComponentErrorList.Component_ErrorInvalidValue, 
							Welririx.Core.ResultSeverity.Warning,
							LoadLocalString("Component_ErrorInvalidValue", name , "System.Int32" , Convert.ToString(value) ));
					break;
			default:
					opResult = base.SetDataValue(name, value);
				break;
			}
			return opResult;
		}

		
		/// <summary>
		/// Initializes the defaults back to the defaults from the schema.
		/// </summary>
		override public void SetDefaultValues() 
		{ 
			this._ruleParameterBaseData.ADDBY = NullDefault.StringDefault;
			this._ruleParameterBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			this._ruleParameterBaseData.COMMENTS = NullDefault.StringDefault;
			this._ruleParameterBaseData.DATATYPE = 0;
			this._ruleParameterBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
			this._ruleParameterBaseData.MODBY = NullDefault.StringDefault;
			this._ruleParameterBaseData.MODDTTM = NullDefault.DateTimeDefault;
			this._ruleParameterBaseData.NAME = NullDefault.StringDefault;
			this._ruleParameterBaseData.PARAMORDER = 1;
			this._ruleParameterBaseData.RULEKEY = NullDefault.IntDefault;
			this._ruleParameterBaseData.RULEPARAMETERKEY = NullDefault.IntDefault;
			
			base.SetDefaultValues();
		}
		#endregion
		#endregion
		#endregion
	}
}
