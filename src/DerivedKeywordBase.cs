using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Welririx.Core.Attributes;
using System.CodeDom.Compiler;

namespace Welririx.Core.DataOutput
{
	[GeneratedCode("Sample Vendor - Sample Product Rev 8.4.0.0","8.4.0.0")]
	public abstract class DerivedKeywordBase : Component, IDerivedKeywordBase
	{
		protected static SchemaTable m_SchemaTable;
		private DerivedKeywordBaseData _derivedKeywordBaseData = new DerivedKeywordBaseData();
		
		public DerivedKeywordBase(): base()
		{
			m_sTableName = "DERIVEDKEYWORD";
			
			this.KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDKEY"));
			
			this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
			
			SetDefaultValues();
		}
		
		public DerivedKeywordBase(SerializationInfo info, StreamingContext context): base(info,context)
		{
			m_sTableName = "DERIVEDKEYWORD";
			
			this.KeyColumns.Add(new DBRef("DERIVEDKEYWORD", "DERIVEDKEYWORDKEY"));
			
			this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
			
			SetDefaultValues();
		}
		
		public virtual string Category
		{
			get
			{
				if(CanAutoLoad("CATEGORY"))
				{
					LoadByKey();
				}
				return this._derivedKeywordBaseData.CATEGORY;
			}
			set
			{
				if(CanAutoLoad("CATEGORY"))
				{
					LoadByKey();
				}
				bool changed = false;
				
				if(_derivedKeywordBaseData.CATEGORY != value)
				{
					_derivedKeywordBaseData.SetDirty("CATEGORY");
					changed = true;
				}
				
				if(Component.IsEmptyValue(value))
				{
					_derivedKeywordBaseData.SetNull("CATEGORY");
					
					_derivedKeywordBaseData.CATEGORY = NullDefault.StringDefault;
				}
				else
				{
					_derivedKeywordBaseData.SetNotNull("CATEGORY");
					
					_derivedKeywordBaseData.CATEGORY = value;
				}
				
				if(changed)
				{
					this.InternalOnPropertyChanged("CATEGORY", _derivedKeywordBaseData.CATEGORY);
				}
			}
		}
		
		public virtual int DerivedKeywordKey
		{
			get
			{
				return this._derivedKeywordBaseData.DERIVEDKEYWORDKEY;
			}
			set
			{
				bool changed = false;
				bool internalChanged = false;
				
				if(_derivedKeywordBaseData.DERIVEDKEYWORDKEY != value)
				{
					_derivedKeywordBaseData.SetDirty("DERIVEDKEYWORDKEY");
					
					internalChanged = true;
					
					IsValid = false;
					IsLoaded = false;
					
					changed = true;
				}
				
				if(Component.IsEmptyValue(value))
				{
					_derivedKeywordBaseData.SetNull("DERIVEDKEYWORDKEY");
					
					_derivedKeywordBaseData.DERIVEDKEYWORDKEY = NullDefault.IntDefault;
				}
				else
				{
					_derivedKeywordBaseData.SetNotNull("DERIVEDKEYWORDKEY");
					
					_derivedKeywordBaseData.DERIVEDKEYWORDKEY = value;
				}
				
				if(changed)
				{
					NotifyParent();
				}
				
				if(internalChanged)
				{
					this.InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordBaseData.DERIVEDKEYWORDKEY);
				}
			}
		}
		
		public virtual IDerivedKeywordRuleCollection DerivedKeywordRules
		{
			get
			{
				IComponent child;
				
				Result result = GetChild("Welririx.Core.DataOutput.DerivedKeywordRuleCollection", "DerivedKeywordRules", out child);
				
				if(result[0].Code == ResultCode.ComponentEmpty)
				{
					((IDerivedKeywordRuleCollection)child).DerivedKeyword = DerivedKeywordKey;
				}
				
				return (IDerivedKeywordRuleCollection)child;
			}
		}
		
		public virtual IKeywordSetup Keyword
		{
			get
			{
				if(CanAutoLoad("KEYWORDKEY"))
				{
					LoadByKey();
				}
				Result result = null;
				IComponent child = null;
				if(_derivedKeywordBaseData.KEYWORDKEY == NullDefault.IntDefault)
				{
				 	_derivedKeywordBaseData.KEYWORDKEY = 1;
				 	_derivedKeywordBaseData.SetNotNull("KEYWORDKEY");
				}
				
				result = GetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", out child, true);
				
				if(result[0].Code == ResultCode.ComponentEmpty)
				{
					((IKeywordSetup)child).KeywordKey = _derivedKeywordBaseData.KEYWORDKEY;
				}
				else if(child != null)
				{
					_derivedKeywordBaseData.KEYWORDKEY = ((IKeywordSetup)child).KeywordKey;
					
					this.InternalOnPropertyChanged("KEYWORDKEY", _derivedKeywordBaseData.KEYWORDKEY);
				}
				
				return (IKeywordSetup)child;
			}
			set
			{
				if(CanAutoLoad("KEYWORDKEY"))
				{
					LoadByKey();
				}
				bool changed = false;
				
				if(value == null && _derivedKeywordBaseData.KEYWORDKEY != NullDefault.IntDefault || value != null && _derivedKeywordBaseData.KEYWORDKEY != ((IKeywordSetupBase)value).KeywordKey)
				{
					_derivedKeywordBaseData.SetDirty("KEYWORDKEY");
					changed = true;
				}
				
				if(value == null || ((IKeywordSetupBase)value).KeywordKey == 0)
				{
					RemoveChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword");
					
					_derivedKeywordBaseData.KEYWORDKEY = 1;
				}
				else
				{
					SetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", value);
					
					_derivedKeywordBaseData.KEYWORDKEY = ((IKeywordSetupBase)value).KeywordKey;
				}
				
				_derivedKeywordBaseData.SetNotNull("KEYWORDKEY");
				
				if(changed)
				{
					this.InternalOnPropertyChanged("KEYWORDKEY", _derivedKeywordBaseData.KEYWORDKEY);
				}
			}
		}
		
		public virtual string Usage
		{
			get
			{
				if(CanAutoLoad("USAGE"))
				{
					LoadByKey();
				}
				return this._derivedKeywordBaseData.USAGE;
			}
			set
			{
				if(CanAutoLoad("USAGE"))
				{
					LoadByKey();
				}
				bool changed = false;
				
				if(_derivedKeywordBaseData.USAGE != value)
				{
					_derivedKeywordBaseData.SetDirty("USAGE");
					changed = true;
				}
				
				if(Component.IsEmptyValue(value))
				{
					_derivedKeywordBaseData.SetNull("USAGE");
					
					_derivedKeywordBaseData.USAGE = NullDefault.StringDefault;
				}
				else
				{
					_derivedKeywordBaseData.SetNotNull("USAGE");
					
					_derivedKeywordBaseData.USAGE = value;
				}
				
				if(changed)
				{
					this.InternalOnPropertyChanged("USAGE", _derivedKeywordBaseData.USAGE);
				}
			}
		}
		
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}
		
		[ClientVisibility(ClientVisibility.VisibilityLevel.Protected)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return this._derivedKeywordBaseData;
			}
		}
		
		protected override Result CheckAllRequired()
		{
			Result myResult =  Result.Success;
			
			myResult = base.CheckAllRequired();
			
			if(IsNull("CATEGORY"))
			{
				myResult = myResult.Add(new Result(6926000, ResultSeverity.Critical, LoadLocalString("Component_ErrorRequired", "Category", "DerivedKeyword")));
			}
			
			if(IsNull("USAGE"))
			{
				myResult = myResult.Add(new Result(6926002, ResultSeverity.Critical, LoadLocalString("Component_ErrorRequired", "Usage", "DerivedKeyword")));
			}
			
			return myResult;
		}
		
		protected override Result CheckChildrenInDatabase()
		{
			Result myResult =  Result.Success;
			Result result =  Result.Success;
			
			myResult = base.CheckChildrenInDatabase();
			
			
			if(this.Keyword != null)
			{
				result = Keyword.CheckInDatabase();
				
				if(!result.IsSuccess)
				{
					myResult = myResult.Add(new Result(6926001, ResultSeverity.Critical, LoadLocalString("Component_ErrorInvalidRecord", "Keyword")));
					myResult = myResult.Add(result);
				}
				else if(IsDirty("KEYWORDKEY") && !Keyword.IsEffective && Keyword.IsLoaded)
				{
					myResult = myResult.Add(new Result(2029, ResultSeverity.Critical, LoadLocalString("Component_ErrorNotEffective", "Keyword")));
				}
				else
				{
					this.Keyword = this.Keyword;
				}
			}
			
			return myResult;
		}

        public override object GetDataValue(string name)
        {
        object aReturn = null;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.ADDDTTM;
					break;
				case "CATEGORY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.CATEGORY;
					break;
				case "DERIVEDKEYWORDKEY":
						aReturn = this._derivedKeywordBaseData.DERIVEDKEYWORDKEY;
					break;
				case "KEYWORDKEY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.KEYWORDKEY;
					break;
				case "MODBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.MODBY;
					break;
				case "MODDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.MODDTTM;
					break;
				case "USAGE":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					aReturn = this._derivedKeywordBaseData.USAGE;
					break;
				default:
					aReturn = base.GetDataValue(name);
					 break;
			}
			 return aReturn;
        }
        
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;
			if(!oFKRelationships.ContainsKey("FK_DERIVEDKEYWORD_KEYWORD1"))
			{
				CRelation oRelation = new CRelation();
				
				oRelation.Name = "FK_DERIVEDKEYWORD_KEYWORD";
				oRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORD";
				oRelation.FromKey = "KEYWORDKEY";
				oRelation.ToProdFamAndTable = "Core.DataOutput.KEYWORD";
				oRelation.ToKey = "KEYWORDKEY";
				oRelation.CommonID = "DerivedKeywords";
				
				oFKRelationships.Add("FK_DERIVEDKEYWORD_KEYWORD1", oRelation);
			}
			
		return oResult;
		}
		
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result result =  Result.Success;
        
			if(m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if(m_SchemaTable == null)
					{
						// Creating new instance of schema
						oTable = new SchemaTable();
						
						oTable.Name = "DERIVEDKEYWORD";
						oTable.Owner = "Core_DataOutput";
						oTable.CommonID = "DerivedKeyword";
						oTable.ProductFamily = "Core.DataOutput";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.DataOutput.DerivedKeyword";
						oTable.TableType = TableType.Table;
						
						SchemaColumn colADDBY = new SchemaColumn();
						colADDBY.Name = "ADDBY";
						colADDBY.CommonID = "AddedBy";
						colADDBY.DataType = "V";
						colADDBY.ParentObject = oTable;
						colADDBY.Length = 30;
						colADDBY.UseSearchOrder = 0;
						colADDBY.ShowSearchOrder = 0;
						colADDBY.DefaultValue = "";
						colADDBY.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", colADDBY);
						
						SchemaColumn colADDDTTM = new SchemaColumn();
						colADDDTTM.Name = "ADDDTTM";
						colADDDTTM.CommonID = "AddedDateTime";
						colADDDTTM.DataType = "T";
						colADDDTTM.ParentObject = oTable;
						colADDDTTM.Length = 0;
						colADDDTTM.UseSearchOrder = 0;
						colADDDTTM.ShowSearchOrder = 0;
						colADDDTTM.DefaultValue = "GETDATE()";
						colADDDTTM.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", colADDDTTM);
						
						SchemaColumn colCATEGORY = new SchemaColumn();
						colCATEGORY.Name = "CATEGORY";
						colCATEGORY.CommonID = "Category";
						colCATEGORY.DataType = "V";
						colCATEGORY.ParentObject = oTable;
						colCATEGORY.Length = 100;
						colCATEGORY.UseSearchOrder = 0;
						colCATEGORY.ShowSearchOrder = 0;
						colCATEGORY.DefaultValue = "";
						colCATEGORY.HasCheckConstraint = false;
						oTable.Columns.Add("CATEGORY", colCATEGORY);
						
						SchemaColumn colDERIVEDKEYWORDKEY = new SchemaColumn();
						colDERIVEDKEYWORDKEY.Name = "DERIVEDKEYWORDKEY";
						colDERIVEDKEYWORDKEY.CommonID = "DerivedKeywordKey";
						colDERIVEDKEYWORDKEY.DataType = "I";
						colDERIVEDKEYWORDKEY.ParentObject = oTable;
						colDERIVEDKEYWORDKEY.Length = 0;
						colDERIVEDKEYWORDKEY.UseSearchOrder = 0;
						colDERIVEDKEYWORDKEY.ShowSearchOrder = 0;
						colDERIVEDKEYWORDKEY.DefaultValue = "";
						colDERIVEDKEYWORDKEY.HasCheckConstraint = false;
						colDERIVEDKEYWORDKEY.Key = "PRIMARY";
						colDERIVEDKEYWORDKEY.RefTable = "ZEQ_DERIVEDKEYWORD";
						oTable.PrimaryKeyColl.Add("DERIVEDKEYWORDKEY");
						oTable.Columns.Add("DERIVEDKEYWORDKEY", colDERIVEDKEYWORDKEY);
						
						SchemaColumn colKEYWORDKEY = new SchemaColumn();
						colKEYWORDKEY.Name = "KEYWORDKEY";
						colKEYWORDKEY.CommonID = "Keyword";
						colKEYWORDKEY.DataType = "I";
						colKEYWORDKEY.ParentObject = oTable;
						colKEYWORDKEY.Length = 0;
						colKEYWORDKEY.UseSearchOrder = 0;
						colKEYWORDKEY.ShowSearchOrder = 0;
						colKEYWORDKEY.DefaultValue = "1";
						colKEYWORDKEY.HasCheckConstraint = false;
						colKEYWORDKEY.FKey = "Core.DataOutput.KEYWORD";
						colKEYWORDKEY.FKeyAsCommonID = "Core.DataOutput.KeywordSetup";
						colKEYWORDKEY.FKeyColName = "KEYWORDKEY";
						oTable.Columns.Add("KEYWORDKEY", colKEYWORDKEY);
						
						SchemaColumn colMODBY = new SchemaColumn();
						colMODBY.Name = "MODBY";
						colMODBY.CommonID = "LastModifiedBy";
						colMODBY.DataType = "V";
						colMODBY.ParentObject = oTable;
						colMODBY.Length = 30;
						colMODBY.UseSearchOrder = 0;
						colMODBY.ShowSearchOrder = 0;
						colMODBY.DefaultValue = "";
						colMODBY.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", colMODBY);
						
						SchemaColumn colMODDTTM = new SchemaColumn();
						colMODDTTM.Name = "MODDTTM";
						colMODDTTM.CommonID = "LastModifiedDateTime";
						colMODDTTM.DataType = "T";
						colMODDTTM.ParentObject = oTable;
						colMODDTTM.Length = 0;
						colMODDTTM.UseSearchOrder = 0;
						colMODDTTM.ShowSearchOrder = 0;
						colMODDTTM.DefaultValue = "";
						colMODDTTM.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", colMODDTTM);
						
						SchemaColumn colUSAGE = new SchemaColumn();
						colUSAGE.Name = "USAGE";
						colUSAGE.CommonID = "Usage";
						colUSAGE.DataType = "V";
						colUSAGE.ParentObject = oTable;
						colUSAGE.Length = 1024;
						colUSAGE.UseSearchOrder = 0;
						colUSAGE.ShowSearchOrder = 0;
						colUSAGE.DefaultValue = "";
						colUSAGE.HasCheckConstraint = false;
						oTable.Columns.Add("USAGE", colUSAGE);
						m_SchemaTable = oTable;
					}
				}
			}
			
			oTable = m_SchemaTable;
			return result;
		}
		
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			if(sFKCommonID.CompareTo("DerivedKeywordRules") == 0)
			{
				return "Core.DataOutput.DerivedKeywordRule";
			}
			return null;
		}
		
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result =  Result.Success;
			
			oTable = null;
			result = GetSchemaTable(out oTable);
			
			if(result.IsSuccess)
			{
				result = base.AppendParentClassColumnsToSchema(ref oTable);
			}
			return result;
		}
		
		public override Result SetDataValue(string name, object value)
		{
			Result result =  Result.Success;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if((string)value != this._derivedKeywordBaseData.ADDBY)
						{
							this._derivedKeywordBaseData.SetDirty("ADDBY");
							
							this._derivedKeywordBaseData.ADDBY = (string)value;
							
							this.InternalOnPropertyChanged("ADDBY", this._derivedKeywordBaseData.ADDBY);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("ADDBY");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("ADDBY");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "ADDDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is DateTime)
					{
						if((DateTime)value != this._derivedKeywordBaseData.ADDDTTM)
						{
							this._derivedKeywordBaseData.SetDirty("ADDDTTM");
							
							this._derivedKeywordBaseData.ADDDTTM = (DateTime)value;
							
							this.InternalOnPropertyChanged("ADDDTTM", this._derivedKeywordBaseData.ADDDTTM);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("ADDDTTM");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "CATEGORY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if((string)value != this._derivedKeywordBaseData.CATEGORY)
						{
							this._derivedKeywordBaseData.SetDirty("CATEGORY");
							
							this._derivedKeywordBaseData.CATEGORY = (string)value;
							
							this.InternalOnPropertyChanged("CATEGORY", this._derivedKeywordBaseData.CATEGORY);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("CATEGORY");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("CATEGORY");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "DERIVEDKEYWORDKEY":
					if(value is int)
					{
						if((int)value != this._derivedKeywordBaseData.DERIVEDKEYWORDKEY)
						{
							this._derivedKeywordBaseData.SetDirty("DERIVEDKEYWORDKEY");
							
							IsValid = false;
							IsLoaded = false;
							
							this._derivedKeywordBaseData.DERIVEDKEYWORDKEY = (int)value;
							
							NotifyParent();
							
							this.InternalOnPropertyChanged("DERIVEDKEYWORDKEY", this._derivedKeywordBaseData.DERIVEDKEYWORDKEY);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("DERIVEDKEYWORDKEY");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("DERIVEDKEYWORDKEY");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "KEYWORDKEY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is int)
					{
						if((int)value != this._derivedKeywordBaseData.KEYWORDKEY)
						{
							this._derivedKeywordBaseData.SetDirty("KEYWORDKEY");
							
							this._derivedKeywordBaseData.KEYWORDKEY = (int)value;
							
							this.InternalOnPropertyChanged("KEYWORDKEY", this._derivedKeywordBaseData.KEYWORDKEY);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("KEYWORDKEY");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("KEYWORDKEY");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "MODBY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if((string)value != this._derivedKeywordBaseData.MODBY)
						{
							this._derivedKeywordBaseData.SetDirty("MODBY");
							
							this._derivedKeywordBaseData.MODBY = (string)value;
							
							this.InternalOnPropertyChanged("MODBY", this._derivedKeywordBaseData.MODBY);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("MODBY");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("MODBY");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				case "MODDTTM":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is DateTime)
					{
						if((DateTime)value != this._derivedKeywordBaseData.MODDTTM)
						{
							this._derivedKeywordBaseData.SetDirty("MODDTTM");
							
							this._derivedKeywordBaseData.MODDTTM = (DateTime)value;
							
							this.InternalOnPropertyChanged("MODDTTM", this._derivedKeywordBaseData.MODDTTM);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("MODDTTM");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("MODDTTM");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
					}
					break;
				case "USAGE":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if(value is string)
					{
						if((string)value != this._derivedKeywordBaseData.USAGE)
						{
							this._derivedKeywordBaseData.SetDirty("USAGE");
							
							this._derivedKeywordBaseData.USAGE = (string)value;
							
							this.InternalOnPropertyChanged("USAGE", this._derivedKeywordBaseData.USAGE);
						}
						
						if(Component.IsEmptyValue(value))
						{
							this._derivedKeywordBaseData.SetNull("USAGE");
						}
						else
						{
							this._derivedKeywordBaseData.SetNotNull("USAGE");
						}
					}
					else
					{
						result =  new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
					}
					break;
				default:
					result = base.SetDataValue(name, value);
					break;
			}
			return result;
		}
		
		public override void SetDefaultValues()
		{
			this._derivedKeywordBaseData.ADDBY = NullDefault.StringDefault;
			
			this._derivedKeywordBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			
			this._derivedKeywordBaseData.CATEGORY = NullDefault.StringDefault;
			
			this._derivedKeywordBaseData.DERIVEDKEYWORDKEY = NullDefault.IntDefault;
			
			this._derivedKeywordBaseData.KEYWORDKEY = NullDefault.IntDefault;
			
			this._derivedKeywordBaseData.MODBY = NullDefault.StringDefault;
			
			this._derivedKeywordBaseData.MODDTTM = NullDefault.DateTimeDefault;
			
			this._derivedKeywordBaseData.USAGE = NullDefault.StringDefault;
			
			base.SetDefaultValues();
		}

		private static object m_SchemaTableSync = new object();

		[GeneratedCode("Sample Vendor - Sample Product Rev 8.4.0.0","8.4.0.0")]
		public class DerivedKeywordBaseData : ComponentData<DerivedKeywordBaseData>
		{
			public string ADDBY;
			public DateTime ADDDTTM;
			public string CATEGORY;
			public int DERIVEDKEYWORDKEY;
			public int KEYWORDKEY;
			public string MODBY;
			public DateTime MODDTTM;
			public string USAGE;
			
			public DerivedKeywordBaseData()
			 : base(8)
			{
			}
			
			public override int GetColumnIndex(string name)
			{
				int aReturn = -1;
				switch(name.ToUpper())
				{
					case "ADDBY":
						aReturn = 0;
						break;
						
					case "ADDDTTM":
						aReturn = 1;
						break;
						
					case "CATEGORY":
						aReturn = 2;
						break;
						
					case "DERIVEDKEYWORDKEY":					
						aReturn = 3;
						break;
						
					case "KEYWORDKEY":
						aReturn = 4;
						break;
						
					case "MODBY":
						aReturn = 5;
						break;
						
					case "MODDTTM":
						aReturn = 6;
						break;
						
					case "USAGE":
						aReturn = 7;
						break;
						
				}
				return aReturn;
			}
			
			protected override void Copy(DerivedKeywordBaseData from, DerivedKeywordBaseData to)
			{
					to.ADDBY = from.ADDBY;
					to.ADDDTTM = from.ADDDTTM;
					to.CATEGORY = from.CATEGORY;
					to.DERIVEDKEYWORDKEY = from.DERIVEDKEYWORDKEY;
					to.KEYWORDKEY = from.KEYWORDKEY;
					to.MODBY = from.MODBY;
					to.MODDTTM = from.MODDTTM;
					to.USAGE = from.USAGE;
			}
		}
	}
}
