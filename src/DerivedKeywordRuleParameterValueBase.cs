 using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;

namespace Welririx.Core.DataOutput
{
	#region DerivedKeywordRuleParameterValueBase Class

	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class DerivedKeywordRuleParameterValueBase : Component, IDerivedKeywordRuleParameterValueBase
	{

		#region DerivedKeywordRuleParameterValueBaseData Structure
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class DerivedKeywordRuleParameterValueBaseData : ComponentData<DerivedKeywordRuleParameterValueBaseData>
		{
			public string ADDBY;
			public DateTime ADDDTTM;
			public Int32 BASEKEYWORDKEY;
			public Int32 DERIVEDKEYWORDRULE;
			public Int32 DRVDKWRULEPARAMKEY;
			public string MODBY;
			public DateTime MODDTTM;
			public Int32 RULEPARAMETER;
			public string VALUE;

			public DerivedKeywordRuleParameterValueBaseData() : base(9) { }


			public override int GetColumnIndex(string name)
			{
				int iIndex = -1;
				switch (name.ToUpper())
				{
					case "ADDBY":
						iIndex = 0;
						break;

					case "ADDDTTM":
						iIndex = 1;
						break;

					case "BASEKEYWORDKEY":
						iIndex = 2;
						break;

					case "DERIVEDKEYWORDRULE":
						iIndex = 3;
						break;

					case "DRVDKWRULEPARAMKEY":
						iIndex = 4;
						break;

					case "MODBY":
						iIndex = 5;
						break;

					case "MODDTTM":
						iIndex = 6;
						break;

					case "RULEPARAMETER":
						iIndex = 7;
						break;

					case "VALUE":
						iIndex = 8;
						break;

				}
				return iIndex;
			}

			protected override void Copy(DerivedKeywordRuleParameterValueBase.DerivedKeywordRuleParameterValueBaseData from, DerivedKeywordRuleParameterValueBase.DerivedKeywordRuleParameterValueBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.BASEKEYWORDKEY = from.BASEKEYWORDKEY;
				to.DERIVEDKEYWORDRULE = from.DERIVEDKEYWORDRULE;
				to.DRVDKWRULEPARAMKEY = from.DRVDKWRULEPARAMKEY;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.RULEPARAMETER = from.RULEPARAMETER;
				to.VALUE = from.VALUE;
			}
		}
		#endregion

		private DerivedKeywordRuleParameterValueBaseData _underlyingDataStore = new DerivedKeywordRuleParameterValueBaseData();

		#region Initialization
		public DerivedKeywordRuleParameterValueBase()
		{
			m_sTableName = "DERIVEDKEYWORDRULEPARAMETERVAL";

			KeyColumns.Add( new DBRef(m_sTableName, "DRVDKWRULEPARAMKEY") );

			ParentLinkages.Add( new DBParentLinkage("BASEKEYWORDKEY", "KEYWORDKEY", "KEYWORD"));

			ParentLinkages.Add( new DBParentLinkage("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY", "DERIVEDKEYWORDRULE"));

			ParentLinkages.Add( new DBParentLinkage("RULEPARAMETER", "RULEPARAMETERKEY", "RULEPARAMETER"));

			SetDefaultValues();
		}

		public DerivedKeywordRuleParameterValueBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "DERIVEDKEYWORDRULEPARAMETERVAL";

			KeyColumns.Add( new DBRef(m_sTableName, "DRVDKWRULEPARAMKEY") );

			ParentLinkages.Add( new DBParentLinkage("BASEKEYWORDKEY", "KEYWORDKEY", "KEYWORD"));

			ParentLinkages.Add( new DBParentLinkage("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY", "DERIVEDKEYWORDRULE"));

			ParentLinkages.Add( new DBParentLinkage("RULEPARAMETER", "RULEPARAMETERKEY", "RULEPARAMETER"));

			SetDefaultValues();
		}
		#endregion

		#region CheckRequired
		protected override Result CheckAllRequired()
		{
			Result result = Result.Success;
			Result r = Result.Success;

			result = base.CheckAllRequired();
			if (this.DerivedKeywordRule != null )
			{
				r = this.DerivedKeywordRule.CheckRequiredIDs();
			}
			if (this.DerivedKeywordRule.IsNullRec || IsNull("DERIVEDKEYWORDRULE") || !r.IsSuccess )
			{
				result = result.Add( r );
				result = result.Add( new Result( 6936001, ResultSeverity.Error, base.LoadLocalString("Component_ErrorRequired", new string[] { "DerivedKeywordRule", "DerivedKeywordRuleParameterValue" } )));
			}
			if (this.RuleParameter != null )
			{
				r = this.RuleParameter.CheckRequiredIDs();
			}
			if (this.RuleParameter.IsNullRec || IsNull("RULEPARAMETER") || !r.IsSuccess )
			{
				result = result.Add( r );
				result = result.Add( new Result( 6936003, ResultSeverity.Error, base.LoadLocalString("Component_ErrorRequired", new string[] { "RuleParameter", "DerivedKeywordRuleParameterValue" } )));
			}
			if (IsNull("VALUE") )
				result = result.Add( new Result(6936005, ResultSeverity.Error, base.LoadLocalString("Component_ErrorRequired", new string[] { "Value", "DerivedKeywordRuleParameterValue"} )));
			return result;
		}
		#endregion

		#region CheckChildrenInDatabase
		protected override Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result r = Result.Success;

			result = base.CheckChildrenInDatabase();
			if (BaseKeyword != null)
			{
				r = BaseKeyword.CheckInDatabase();
				if (!r.IsSuccess)
				{
					result = result.Add( new Result(6936000, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidRecord", new string[]{"BaseKeyword"} )));
					result = result.Add( r );
				}
				else if (IsDirty("BASEKEYWORDKEY") && !BaseKeyword.IsEffective && BaseKeyword.IsLoaded )
				{
					result = result.Add( new Result(2029, ResultSeverity.Error, base.LoadLocalString("Component_ErrorNotEffective", new string[] {"BaseKeyword"})));
				}
				else
				{
					BaseKeyword = BaseKeyword;
				}
			}
			if (this.DerivedKeywordRule != null)
			{
				r = this.DerivedKeywordRule.CheckInDatabase();
				if (!r.IsSuccess)
				{
					result = result.Add( new Result(6936002, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidRecord", new string[]{"DerivedKeywordRule"} )));
					result = result.Add( r );
				}
				else if (IsDirty("DERIVEDKEYWORDRULE") && !this.DerivedKeywordRule.IsEffective && this.DerivedKeywordRule.IsLoaded )
				{
					result = result.Add( new Result(2029, ResultSeverity.Error, base.LoadLocalString("Component_ErrorNotEffective", new string[] {"DerivedKeywordRule"})));
				}
				else
				{
					this.DerivedKeywordRule = this.DerivedKeywordRule;
				}
			}
			if (this.RuleParameter != null)
			{
				r = this.RuleParameter.CheckInDatabase();
				if (!r.IsSuccess)
				{
					result = result.Add( new Result(6936004, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidRecord", new string[]{"RuleParameter"} )));
					result = result.Add( r );
				}
				else if (IsDirty("RULEPARAMETER") && !this.RuleParameter.IsEffective && this.RuleParameter.IsLoaded )
				{
					result = result.Add( new Result(2029, ResultSeverity.Error, base.LoadLocalString("Component_ErrorNotEffective", new string[] {"RuleParameter"})));
				}
				else
				{
					this.RuleParameter = this.RuleParameter;
				}
			}
			return result;
		}

		#endregion

		#region Default Values
		public override void SetDefaultValues()
		{
			_underlyingDataStore.ADDBY = NullDefault.StringDefault;
			_underlyingDataStore.ADDDTTM = NullDefault.DateTimeDefault;
			_underlyingDataStore.BASEKEYWORDKEY = NullDefault.IntDefault;
			_underlyingDataStore.DERIVEDKEYWORDRULE = NullDefault.IntDefault;
			_underlyingDataStore.DRVDKWRULEPARAMKEY = NullDefault.IntDefault;
			_underlyingDataStore.MODBY = NullDefault.StringDefault;
			_underlyingDataStore.MODDTTM = NullDefault.DateTimeDefault;
			_underlyingDataStore.RULEPARAMETER = NullDefault.IntDefault;
			_underlyingDataStore.VALUE = NullDefault.StringDefault;
			base.SetDefaultValues();
		}
		#endregion

		#region GetSchemaTable
		private static object m_SchemaTableSync = new object();
		protected static SchemaTable m_SchemaTable;

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;

			if (m_SchemaTable == null)
			{
				lock(m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = "DERIVEDKEYWORDRULEPARAMETERVAL";
						oTable.Owner = "Core_DataOutput";
						oTable.CommonID = "DerivedKeywordRuleParameterValue";
						oTable.ProductFamily = "Core.DataOutput";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.DataOutput.DerivedKeywordRuleParameterValue";
						oTable.TableType = TableType.Dynamic;
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "ADDBY";
							oColumn.CommonID = "AddedBy";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 30;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("ADDBY", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "ADDDTTM";
							oColumn.CommonID = "AddedDateTime";
							oColumn.DataType = "T";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"GETDATE()";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("ADDDTTM", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "BASEKEYWORDKEY";
							oColumn.CommonID = "BaseKeyword";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"1";
							oColumn.HasCheckConstraint = false;
							oColumn.FKey = @"Core.DataOutput.KEYWORD";
							oColumn.FKeyAsCommonID = @"Core.DataOutput.KeywordSetup";
							oColumn.FKeyColName = @"KEYWORDKEY";
							oTable.Columns.Add("BASEKEYWORDKEY", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "DERIVEDKEYWORDRULE";
							oColumn.CommonID = "DerivedKeywordRule";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"1";
							oColumn.HasCheckConstraint = false;
							oColumn.FKey = @"Core.DataOutput.DERIVEDKEYWORDRULE";
							oColumn.FKeyAsCommonID = @"Core.DataOutput.DerivedKeywordRule";
							oColumn.FKeyColName = @"DERIVEDKEYWORDRULEKEY";
							oTable.Columns.Add("DERIVEDKEYWORDRULE", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "DRVDKWRULEPARAMKEY";
							oColumn.CommonID = "DERIVEDKEYWORDRULEPARAMETEKey";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"";
							oColumn.HasCheckConstraint = false;
							oColumn.Key = @"PRIMARY";
							oColumn.RefTable = @"ZEQ_DERIVEDKEYWORDRULEPARAMETE";
							oTable.PrimaryKeyColl.Add("DRVDKWRULEPARAMKEY");
							oTable.Columns.Add("DRVDKWRULEPARAMKEY", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "MODBY";
							oColumn.CommonID = "LastModifiedBy";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 30;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("MODBY", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "MODDTTM";
							oColumn.CommonID = "LastModifiedDateTime";
							oColumn.DataType = "T";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("MODDTTM", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "RULEPARAMETER";
							oColumn.CommonID = "RuleParameter";
							oColumn.DataType = "I";
							oColumn.ParentObject = oTable;
							oColumn.Length = 0;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"1";
							oColumn.HasCheckConstraint = false;
							oColumn.FKey = @"Core.DataOutput.RULEPARAMETER";
							oColumn.FKeyAsCommonID = @"Core.DataOutput.RuleParameter";
							oColumn.FKeyColName = @"RULEPARAMETERKEY";
							oTable.Columns.Add("RULEPARAMETER", oColumn);
						}
						{
							SchemaColumn oColumn = new SchemaColumn();
							oColumn.Name = "VALUE";
							oColumn.CommonID = "Value";
							oColumn.DataType = "V";
							oColumn.ParentObject = oTable;
							oColumn.Length = 200;
							oColumn.UseSearchOrder = 0;
							oColumn.ShowSearchOrder = 0;
							oColumn.DefaultValue = @"";
							oColumn.HasCheckConstraint = false;
							oTable.Columns.Add("VALUE", oColumn);
						}
						m_SchemaTable = oTable;
					}
				}
			}

			oTable = m_SchemaTable;
			return oResult;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result result = Result.Success;
			oTable = null;
			result = GetSchemaTable(out oTable);
			if (result.IsSuccess)
			{
				result = AppendParentClassColumnsToSchema(ref oTable);
			}
			return result;
		}
		
		#endregion

		#region GetFKRelationships
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;
			if (!oFKRelationships.ContainsKey("FK_DKEYWORDRULE_BASEKEYWORD1"))
			{
				CRelation oRelation = new CRelation();
				oRelation.Name = "FK_DKEYWORDRULE_BASEKEYWORD";
				oRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULEPARAMETERVAL";
				oRelation.FromKey = "BASEKEYWORDKEY";
				oRelation.ToProdFamAndTable = "Core.DataOutput.KEYWORD";
				oRelation.ToKey = "KEYWORDKEY";
				oRelation.CommonID = "BaseKeywords";
				oFKRelationships.Add( "FK_DKEYWORDRULE_BASEKEYWORD1", oRelation );
			}
			if (!oFKRelationships.ContainsKey("FK_DKRPV_DKR1"))
			{
				CRelation oRelation = new CRelation();
				oRelation.Name = "FK_DKRPV_DKR";
				oRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULEPARAMETERVAL";
				oRelation.FromKey = "DERIVEDKEYWORDRULE";
				oRelation.ToProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULE";
				oRelation.ToKey = "DERIVEDKEYWORDRULEKEY";
				oRelation.CommonID = "DerivedKeywordRuleParameterValues";
				oFKRelationships.Add( "FK_DKRPV_DKR1", oRelation );
			}
			if (!oFKRelationships.ContainsKey("FK_DKRPVAL_RPV1"))
			{
				CRelation oRelation = new CRelation();
				oRelation.Name = "FK_DKRPVAL_RPV";
				oRelation.FromProdFamAndTable = "Core.DataOutput.DERIVEDKEYWORDRULEPARAMETERVAL";
				oRelation.FromKey = "RULEPARAMETER";
				oRelation.ToProdFamAndTable = "Core.DataOutput.RULEPARAMETER";
				oRelation.ToKey = "RULEPARAMETERKEY";
				oRelation.CommonID = "RuleParameterValues";
				oFKRelationships.Add( "FK_DKRPVAL_RPV1", oRelation );
			}
			return oResult;
		}

		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			return null;
		}

		#endregion

		#region UnderlyingDataStore Accessors
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _underlyingDataStore; }
		}
		#endregion

		#region BaseKeyword Accessors
		public virtual IKeywordSetup BaseKeyword
		{
			get
			{
				if (CanAutoLoad("BASEKEYWORDKEY")) LoadByKey();
				Result r = null;
				IComponent c = null;
				if (_underlyingDataStore.BASEKEYWORDKEY == NullDefault.IntDefault)
				{
					_underlyingDataStore.BASEKEYWORDKEY = 1;
					_underlyingDataStore.SetNotNull("BASEKEYWORDKEY");
				}
				r = base.GetChild("Welririx.Core.DataOutput.KeywordSetup", "BaseKeyword", ref c, true );
				if (r[0].Code == ResultCode.ComponentEmpty )
				{
					((IKeywordSetupBase)c).KeywordKey = _underlyingDataStore.BASEKEYWORDKEY;
				}
				else if (c != null)
				{
					_underlyingDataStore.BASEKEYWORDKEY = ((IKeywordSetupBase)c).KeywordKey;
					InternalOnPropertyChanged("BASEKEYWORDKEY", _underlyingDataStore.BASEKEYWORDKEY );
				}
				return (IKeywordSetup)c;
			}
			set
			{
				if (CanAutoLoad("BASEKEYWORDKEY")) LoadByKey();
				bool propChanged = false;
				if ((value == null && _underlyingDataStore.BASEKEYWORDKEY != NullDefault.IntDefault) || (value != null && _underlyingDataStore.BASEKEYWORDKEY != ((IKeywordSetupBase)value).KeywordKey) )
				{
					_underlyingDataStore.SetDirty("BASEKEYWORDKEY");
					propChanged = true;
				}
				if (value == null || ((IKeywordSetupBase)value).KeywordKey == 0)
				{
					base.RemoveChild("Welririx.Core.DataOutput.KeywordSetup", "BaseKeyword");
					_underlyingDataStore.BASEKEYWORDKEY = 1;
				}
				else
				{
					base.SetChild("Welririx.Core.DataOutput.KeywordSetup", "BaseKeyword", value);
					_underlyingDataStore.BASEKEYWORDKEY = ((IKeywordSetupBase)value).KeywordKey;
				}
				_underlyingDataStore.SetNotNull("BASEKEYWORDKEY");
				if (propChanged)
				{
					InternalOnPropertyChanged("BASEKEYWORDKEY", _underlyingDataStore.BASEKEYWORDKEY );
				}
			}
		}
		#endregion

		#region DerivedKeywordRule Accessors
		public virtual IDerivedKeywordRule DerivedKeywordRule
		{
			get
			{
				if (CanAutoLoad("DERIVEDKEYWORDRULE")) LoadByKey();
				Result r = null;
				IComponent c = null;
				if (_underlyingDataStore.DERIVEDKEYWORDRULE == NullDefault.IntDefault)
				{
					_underlyingDataStore.DERIVEDKEYWORDRULE = 1;
					_underlyingDataStore.SetNotNull("DERIVEDKEYWORDRULE");
				}
				r = base.GetChild("Welririx.Core.DataOutput.DerivedKeywordRule", "DerivedKeywordRule", ref c, true );
				if (r[0].Code == ResultCode.ComponentEmpty )
				{
					((IDerivedKeywordRuleBase)c).DerivedKeywordRuleKey = _underlyingDataStore.DERIVEDKEYWORDRULE;
				}
				else if (c != null)
				{
					_underlyingDataStore.DERIVEDKEYWORDRULE = ((IDerivedKeywordRuleBase)c).DerivedKeywordRuleKey;
					InternalOnPropertyChanged("DERIVEDKEYWORDRULE", _underlyingDataStore.DERIVEDKEYWORDRULE );
				}
				return (IDerivedKeywordRule)c;
			}
			set
			{
				if (CanAutoLoad("DERIVEDKEYWORDRULE")) LoadByKey();
				bool propChanged = false;
				if ((value == null && _underlyingDataStore.DERIVEDKEYWORDRULE != NullDefault.IntDefault) || (value != null && _underlyingDataStore.DERIVEDKEYWORDRULE != ((IDerivedKeywordRuleBase)value).DerivedKeywordRuleKey) )
				{
					_underlyingDataStore.SetDirty("DERIVEDKEYWORDRULE");
					propChanged = true;
				}
				if (value == null || ((IDerivedKeywordRuleBase)value).DerivedKeywordRuleKey == 0)
				{
					base.RemoveChild("Welririx.Core.DataOutput.DerivedKeywordRule", "DerivedKeywordRule");
					_underlyingDataStore.DERIVEDKEYWORDRULE = 1;
				}
				else
				{
					base.SetChild("Welririx.Core.DataOutput.DerivedKeywordRule", "DerivedKeywordRule", value);
					_underlyingDataStore.DERIVEDKEYWORDRULE = ((IDerivedKeywordRuleBase)value).DerivedKeywordRuleKey;
				}
				_underlyingDataStore.SetNotNull("DERIVEDKEYWORDRULE");
				if (propChanged)
				{
					InternalOnPropertyChanged("DERIVEDKEYWORDRULE", _underlyingDataStore.DERIVEDKEYWORDRULE );
				}
			}
		}
		#endregion

		#region DERIVEDKEYWORDRULEPARAMETEKey Accessors
		public virtual Int32 DERIVEDKEYWORDRULEPARAMETEKey
		{
			get
			{
				return _underlyingDataStore.DRVDKWRULEPARAMKEY;
			}

			set
			{
				bool propChanged = false;
				bool keyColumnChanged = false;

				if (_underlyingDataStore.DRVDKWRULEPARAMKEY != value)
				{
					_underlyingDataStore.SetDirty("DRVDKWRULEPARAMKEY");
					keyColumnChanged = true;
					IsValid = false;
					IsLoaded = false; 
					propChanged = true;
				}
				if (IsEmptyValue(value))
				{
					_underlyingDataStore.SetNull("DRVDKWRULEPARAMKEY");
					_underlyingDataStore.DRVDKWRULEPARAMKEY = NullDefault.IntDefault;
				}
				else
				{
					_underlyingDataStore.SetNotNull("DRVDKWRULEPARAMKEY");
					_underlyingDataStore.DRVDKWRULEPARAMKEY = value;
				}
				if (keyColumnChanged)
				{
					NotifyParent();
				}
				if (propChanged)
				{
					InternalOnPropertyChanged("DRVDKWRULEPARAMKEY", _underlyingDataStore.DRVDKWRULEPARAMKEY );
				}
			}
		}
		#endregion

		#region RuleParameter Accessors
		public virtual IRuleParameter RuleParameter
		{
			get
			{
				if (CanAutoLoad("RULEPARAMETER")) LoadByKey();
				Result r = null;
				IComponent c = null;
				if (_underlyingDataStore.RULEPARAMETER == NullDefault.IntDefault)
				{
					_underlyingDataStore.RULEPARAMETER = 1;
					_underlyingDataStore.SetNotNull("RULEPARAMETER");
				}
				r = base.GetChild("Welririx.Core.DataOutput.RuleParameter", "RuleParameter", ref c, true );
				if (r[0].Code == ResultCode.ComponentEmpty )
				{
					((IRuleParameterBase)c).RuleParameterKey = _underlyingDataStore.RULEPARAMETER;
				}
				else if (c != null)
				{
					_underlyingDataStore.RULEPARAMETER = ((IRuleParameterBase)c).RuleParameterKey;
					InternalOnPropertyChanged("RULEPARAMETER", _underlyingDataStore.RULEPARAMETER );
				}
				return (IRuleParameter)c;
			}
			set
			{
				if (CanAutoLoad("RULEPARAMETER")) LoadByKey();
				bool propChanged = false;
				if ((value == null && _underlyingDataStore.RULEPARAMETER != NullDefault.IntDefault) || (value != null && _underlyingDataStore.RULEPARAMETER != ((IRuleParameterBase)value).RuleParameterKey) )
				{
					_underlyingDataStore.SetDirty("RULEPARAMETER");
					propChanged = true;
				}
				if (value == null || ((IRuleParameterBase)value).RuleParameterKey == 0)
				{
					base.RemoveChild("Welririx.Core.DataOutput.RuleParameter", "RuleParameter");
					_underlyingDataStore.RULEPARAMETER = 1;
				}
				else
				{
					base.SetChild("Welririx.Core.DataOutput.RuleParameter", "RuleParameter", value);
					_underlyingDataStore.RULEPARAMETER = ((IRuleParameterBase)value).RuleParameterKey;
				}
				_underlyingDataStore.SetNotNull("RULEPARAMETER");
				if (propChanged)
				{
					InternalOnPropertyChanged("RULEPARAMETER", _underlyingDataStore.RULEPARAMETER );
				}
			}
		}
		#endregion

		#region Value Accessors
		public virtual String Value
		{
			get
			{
				if (CanAutoLoad("VALUE")) LoadByKey();
				return _underlyingDataStore.VALUE;
			}
			set
			{
				if (CanAutoLoad("VALUE")) LoadByKey();
				bool propChanged = false;
				if (_underlyingDataStore.VALUE != value)
				{
					_underlyingDataStore.SetDirty("VALUE");
					propChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_underlyingDataStore.SetNull("VALUE");
					_underlyingDataStore.VALUE = NullDefault.StringDefault;
				}
				else
				{
					_underlyingDataStore.SetNotNull("VALUE");
					_underlyingDataStore.VALUE = value;
				}

				if (propChanged)
				{
					InternalOnPropertyChanged("VALUE", _underlyingDataStore.VALUE );
				}
			}
		}
		#endregion

		#region SystemLicense Accessor
		public override string SystemLicense
		{
			get
			{
				return "";
			}
		}
		#endregion

		#region SetDataValue/GetDataValue
		public override object GetDataValue(string name)
		{
			object val = null;
			switch (name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.ADDBY;
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.ADDDTTM;
					break;
				case "BASEKEYWORDKEY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.BASEKEYWORDKEY;
					break;
				case "DERIVEDKEYWORDRULE":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.DERIVEDKEYWORDRULE;
					break;
				case "DRVDKWRULEPARAMKEY":
					val = _underlyingDataStore.DRVDKWRULEPARAMKEY;
					break;
				case "MODBY":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.MODBY;
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.MODDTTM;
					break;
				case "RULEPARAMETER":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.RULEPARAMETER;
					break;
				case "VALUE":
					if (CanAutoLoad(name)) LoadByKey();
					val = _underlyingDataStore.VALUE;
					break;
				default:
					val = base.GetDataValue(name);
					break;
			}
			return val;
		}

		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			switch (name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is string)
					{
						if ((string)value != _underlyingDataStore.ADDBY)
						{
							_underlyingDataStore.SetDirty("ADDBY");
							_underlyingDataStore.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", _underlyingDataStore.ADDBY );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("ADDBY");
						}
						else
						{
							_underlyingDataStore.SetNotNull("ADDBY");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)} ));
					}
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is DateTime)
					{
						if ((DateTime)value != _underlyingDataStore.ADDDTTM)
						{
							_underlyingDataStore.SetDirty("ADDDTTM");
							_underlyingDataStore.ADDDTTM = (DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", _underlyingDataStore.ADDDTTM );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("ADDDTTM");
						}
						else
						{
							_underlyingDataStore.SetNotNull("ADDDTTM");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)} ));
					}
					break;
				case "BASEKEYWORDKEY":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is Int32)
					{
						if ((Int32)value != _underlyingDataStore.BASEKEYWORDKEY)
						{
							_underlyingDataStore.SetDirty("BASEKEYWORDKEY");
							_underlyingDataStore.BASEKEYWORDKEY = (Int32)value;
							InternalOnPropertyChanged("BASEKEYWORDKEY", _underlyingDataStore.BASEKEYWORDKEY );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("BASEKEYWORDKEY");
						}
						else
						{
							_underlyingDataStore.SetNotNull("BASEKEYWORDKEY");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)} ));
					}
					break;
				case "DERIVEDKEYWORDRULE":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is Int32)
					{
						if ((Int32)value != _underlyingDataStore.DERIVEDKEYWORDRULE)
						{
							_underlyingDataStore.SetDirty("DERIVEDKEYWORDRULE");
							_underlyingDataStore.DERIVEDKEYWORDRULE = (Int32)value;
							InternalOnPropertyChanged("DERIVEDKEYWORDRULE", _underlyingDataStore.DERIVEDKEYWORDRULE );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("DERIVEDKEYWORDRULE");
						}
						else
						{
							_underlyingDataStore.SetNotNull("DERIVEDKEYWORDRULE");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)} ));
					}
					break;
				case "DRVDKWRULEPARAMKEY":
					if(value is Int32)
					{
						if ((Int32)value != _underlyingDataStore.DRVDKWRULEPARAMKEY)
						{
							_underlyingDataStore.SetDirty("DRVDKWRULEPARAMKEY");
							IsValid = false;
							IsLoaded = false; 
							_underlyingDataStore.DRVDKWRULEPARAMKEY = (Int32)value;
							NotifyParent();
							InternalOnPropertyChanged("DRVDKWRULEPARAMKEY", _underlyingDataStore.DRVDKWRULEPARAMKEY );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("DRVDKWRULEPARAMKEY");
						}
						else
						{
							_underlyingDataStore.SetNotNull("DRVDKWRULEPARAMKEY");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)} ));
					}
					break;
				case "MODBY":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is string)
					{
						if ((string)value != _underlyingDataStore.MODBY)
						{
							_underlyingDataStore.SetDirty("MODBY");
							_underlyingDataStore.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", _underlyingDataStore.MODBY );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("MODBY");
						}
						else
						{
							_underlyingDataStore.SetNotNull("MODBY");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)} ));
					}
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is DateTime)
					{
						if ((DateTime)value != _underlyingDataStore.MODDTTM)
						{
							_underlyingDataStore.SetDirty("MODDTTM");
							_underlyingDataStore.MODDTTM = (DateTime)value;
							InternalOnPropertyChanged("MODDTTM", _underlyingDataStore.MODDTTM );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("MODDTTM");
						}
						else
						{
							_underlyingDataStore.SetNotNull("MODDTTM");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)} ));
					}
					break;
				case "RULEPARAMETER":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is Int32)
					{
						if ((Int32)value != _underlyingDataStore.RULEPARAMETER)
						{
							_underlyingDataStore.SetDirty("RULEPARAMETER");
							_underlyingDataStore.RULEPARAMETER = (Int32)value;
							InternalOnPropertyChanged("RULEPARAMETER", _underlyingDataStore.RULEPARAMETER );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("RULEPARAMETER");
						}
						else
						{
							_underlyingDataStore.SetNotNull("RULEPARAMETER");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", Convert.ToString(value)} ));
					}
					break;
				case "VALUE":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is string)
					{
						if ((string)value != _underlyingDataStore.VALUE)
						{
							_underlyingDataStore.SetDirty("VALUE");
							_underlyingDataStore.VALUE = (string)value;
							InternalOnPropertyChanged("VALUE", _underlyingDataStore.VALUE );
						}
						if (IsEmptyValue(value))
						{
							_underlyingDataStore.SetNull("VALUE");
						}
						else
						{
							_underlyingDataStore.SetNotNull("VALUE");
						}
					}
					else
					{
						result = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, base.LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)} ));
					}
					break;
				default:
					result = base.SetDataValue(name, value);
					break;
			}
			return result;
		}
		#endregion
	}
	#endregion
}
