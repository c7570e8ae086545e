using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Xml.Serialization;

using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Query;
using Welririx.Core.Data.Update;
using Welririx.Core.Data.Paging;
using Welririx.Core.Collections;
using Welririx.Core.Attributes;
using Welririx.Core.Exceptions;

namespace Welririx.Core.DataOutput
{
	[GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class KeywordRuleCollectionBase : Welririx.Core.Business.ComponentCollection, IKeywordRuleCollectionBase
	{
		private KeywordRuleBase.KeywordRuleBaseData _keywordRuleBaseData = new KeywordRuleBase.KeywordRuleBaseData();

		public KeywordRuleCollectionBase()
		{
			m_sTableName = "RULES"; 
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RULEKEY")); 
			SetDefaultValues();
		}

		public KeywordRuleCollectionBase(SerializationInfo info,StreamingContext context ) : base(info,context)
		{
			m_sTableName = "RULES"; 
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "RULEKEY")); 
			SetDefaultValues();
		}

		protected override string ChildMoniker
		{ 
			get { return "Welririx.Core.DataOutput.KeywordRule";}
		}

		public virtual int RuleKey
		{
			get { return _keywordRuleBaseData.RULEKEY; }
			set
			{
				bool bDirty = false;
				bool bChanged = false;

				if (_keywordRuleBaseData.RULEKEY != value)
				{
					_keywordRuleBaseData.SetDirty("RULEKEY");
					bChanged = true;
					IsValid = false;
					IsLoaded = false;
					bDirty = true;
				}

				if (IsEmptyValue(value))
				{
					_keywordRuleBaseData.SetNull("RULEKEY");
					_keywordRuleBaseData.RULEKEY = NullDefault.IntDefault;
				}
				else
				{
					_keywordRuleBaseData.SetNotNull("RULEKEY");
					_keywordRuleBaseData.RULEKEY = value;
				}

				if (bDirty)
					NotifyParent();
				if (bChanged)
					InternalOnPropertyChanged("RULEKEY",_keywordRuleBaseData.RULEKEY);
			}
		}
		public override string SystemLicense
		{
			get { return ""; }
		}


		[ClientVisibilityAttribute(ClientVisibility.VisibilityLevel.Hidden)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _keywordRuleBaseData; }
		}


		public override object GetDataValue(string name)
		{
			object oReturn = null;

			switch(name.ToUpper())
			{
				case "RULEKEY":
					oReturn = _keywordRuleBaseData.RULEKEY;
					break;
				default:
					oReturn = base.GetDataValue (name);
					break;
			}

			return oReturn;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return KeywordRuleBase.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;    
			return KeywordRuleBase.GetSchemaTable(out oTable);
		}

		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Welririx.Core.Result.Success;

			switch(name.ToUpper())
			{
				case "RULEKEY":
				{
					if (value is int)
					{	
						if ((int) value != _keywordRuleBaseData.RULEKEY)
						{
							_keywordRuleBaseData.SetDirty("RULEKEY");
							IsValid = false;
							IsLoaded = false;
							_keywordRuleBaseData.RULEKEY = (int) value;
							NotifyParent();
							InternalOnPropertyChanged("RULEKEY",_keywordRuleBaseData.RULEKEY);
						}

						if (IsEmptyValue(value))
						{
							_keywordRuleBaseData.SetNull("RULEKEY");
						}
						else
						{
							_keywordRuleBaseData.SetNotNull("RULEKEY");
						}
					}
					else
					{
						oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, Welririx.Core.ResultSeverity.Error, base.LoadLocalString( "Component_ErrorInvalidValue", new string[] {name , "System.Int32" , Convert.ToString(value)} ) );
					}
					break;
				}
				default:
				{
					oResult = base.SetDataValue (name, value);
					break;
				}
			}

			return oResult;
		}

		public override void SetDefaultValues()
		{ 
			_keywordRuleBaseData.ADDBY = NullDefault.StringDefault;
			_keywordRuleBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_keywordRuleBaseData.BUSINESSOBJECT = NullDefault.StringDefault;
			_keywordRuleBaseData.CATEGORY = NullDefault.StringDefault;
			_keywordRuleBaseData.COMMENTS = NullDefault.StringDefault;
			_keywordRuleBaseData.DATATYPE = 0;
			_keywordRuleBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
			_keywordRuleBaseData.METHOD = NullDefault.StringDefault;
			_keywordRuleBaseData.MODBY = NullDefault.StringDefault;
			_keywordRuleBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_keywordRuleBaseData.NAME = NullDefault.StringDefault;
			_keywordRuleBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
			_keywordRuleBaseData.RULEKEY = NullDefault.IntDefault;
			_keywordRuleBaseData.SIGNATURE = NullDefault.StringDefault;
			base.SetDefaultValues();
		}
	}
}
