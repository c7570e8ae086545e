using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.ERService;
using Welririx.Core.Attributes;
using Welririx.Core.Data.Paging;
using ComponentCollection = Welririx.Core.Business.ComponentCollection;

namespace Welririx.Core.DataOutput
{
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class DerivedKeywordRuleCollectionBase : ComponentCollection, IDerivedKeywordRuleCollectionBase
	{
		#region Special Data
		private DerivedKeywordRuleBase.DerivedKeywordRuleBaseData _derivedKeywordRuleBaseData = new DerivedKeywordRuleBase.DerivedKeywordRuleBaseData();
		#endregion

		#region Constructor
		public DerivedKeywordRuleCollectionBase() 
		{ 
			m_sTableName = "DERIVEDKEYWORDRULE";
			KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDRULEKEY"));
			ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("DERIVEDKEYWORDKEY","DERIVEDKEYWORDKEY", "DERIVEDKEYWORD"));
			ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("RULEKEY","RULEKEY","RULES"));
			SetDefaultValues();
		}
		public DerivedKeywordRuleCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{ 
			m_sTableName = "DERIVEDKEYWORDRULE";
			KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDRULEKEY"));
			ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("DERIVEDKEYWORDKEY","DERIVEDKEYWORDKEY", "DERIVEDKEYWORD"));
			ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("RULEKEY","RULEKEY","RULES"));
			SetDefaultValues();
		}
		#endregion


        #region Override

        protected override string ChildMoniker
        {
            get
            {
                return "Welririx.Core.DataOutput.DerivedKeywordRule";
            }   
        }   
        #endregion
        #region Public Properties
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.ClientOnly)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _derivedKeywordRuleBaseData;
            }
        }   
        public virtual Int32 DerivedKeyword
        {
            get
            {
                if (CanAutoLoad("DERIVEDKEYWORDKEY")) LoadByKey();
                return _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY;
            }
            set
            {
                if (CanAutoLoad("DERIVEDKEYWORDKEY")) LoadByKey();
                Boolean boolChanged = false;
                
                if (_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY != value) 
                {
                    _derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDKEY");
                    boolChanged = true;
                }

                if (IsEmptyValue(value))
                {
                    _derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDKEY");
                    _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDKEY");
                    _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = value;
                }

                if (boolChanged) InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY);
            }
        }   
        public virtual Int32 DerivedKeywordRuleKey
        {
            get
            {
                return _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY;
            }
            set
            {
                Boolean boolChanged = false;
                Boolean boolRefChange = false;

                if (_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY != value) 
                { 
                    _derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDRULEKEY"); 
                    boolRefChange = true; 
                    IsValid = false;
                    IsLoaded = false;
                    boolChanged = true; 
                }

                if (IsEmptyValue(value))
                {
                    _derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDRULEKEY");
                    _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDRULEKEY");
                    _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = value;
                }

                if (boolRefChange) NotifyParent();
                if (boolChanged) InternalOnPropertyChanged("DERIVEDKEYWORDRULEKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY);
            }
        }   
        public virtual Int32 Rule
        {
            get
            {
                if (CanAutoLoad("RULEKEY")) LoadByKey();
                return _derivedKeywordRuleBaseData.RULEKEY;
            }
            set
            {
                if (CanAutoLoad("RULEKEY")) LoadByKey();
                Boolean boolChanged = false;
                
                if (_derivedKeywordRuleBaseData.RULEKEY != value) 
                {
                    _derivedKeywordRuleBaseData.SetDirty("RULEKEY");
                    boolChanged = true;
                }

                if (IsEmptyValue(value))
                {
                    _derivedKeywordRuleBaseData.SetNull("RULEKEY");
                    _derivedKeywordRuleBaseData.RULEKEY = NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleBaseData.SetNotNull("RULEKEY");
                    _derivedKeywordRuleBaseData.RULEKEY = value;
                }

                if (boolChanged) InternalOnPropertyChanged("RULEKEY", _derivedKeywordRuleBaseData.RULEKEY);
            }
        }   
         
		#endregion
		
		#region Internal Methods
        public override string SystemLicense
        {
            get { return string.Empty; }
        }

        public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return DerivedKeywordRuleBase.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
            return DerivedKeywordRuleBase.GetSchemaTable(out oTable);
		}
		
		public override object GetDataValue(string name)
		{
			object oReturn = null;
			
			switch (name.ToUpper())
			{
				case "DERIVEDKEYWORDKEY": 
					if (CanAutoLoad(name)) LoadByKey();
					oReturn = _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY; 
					break;
				case "DERIVEDKEYWORDRULEKEY": 
					oReturn = _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY; 
					break;
				case "RULEKEY": 
					if (CanAutoLoad(name)) LoadByKey();
					oReturn = _derivedKeywordRuleBaseData.RULEKEY; 
					break;
				default: oReturn = base.GetDataValue(name); break;
			}
			
			return oReturn;
		}

		public override Result SetDataValue (string name, object value)
		{
			Result returnValue = Result.Success;
			switch (name.ToUpper())
			{
				case "DERIVEDKEYWORDKEY":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is Int32 )
					{
						if ((int)value != _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY) 
						{ 
							_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDKEY"); 
							_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = (int)value; 
							InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY);
						}
						if(IsEmptyValue(value))
							_derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDKEY");
						else
							_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDKEY");
					}
					else
					{
						returnValue = new Result((long)31011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break; 
				case "DERIVEDKEYWORDRULEKEY":
					if(value is Int32 )
					{
						if ((int)value != _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY) 
						{ 
							_derivedKeywordRuleBaseData.SetDirty("DERIVEDKEYWORDRULEKEY"); 
							IsValid = false;
							IsLoaded = false;
							_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = (int)value; 
							NotifyParent();
							InternalOnPropertyChanged("DERIVEDKEYWORDRULEKEY", _derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY);
						}
						if(IsEmptyValue(value))
							_derivedKeywordRuleBaseData.SetNull("DERIVEDKEYWORDRULEKEY");
						else
							_derivedKeywordRuleBaseData.SetNotNull("DERIVEDKEYWORDRULEKEY");
					}
					else
					{
						returnValue = new Result((long)30011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break; 
				case "RULEKEY":
					if (CanAutoLoad(name)) LoadByKey();
					if(value is Int32 )
					{
						if ((int)value != _derivedKeywordRuleBaseData.RULEKEY) 
						{ 
							_derivedKeywordRuleBaseData.SetDirty("RULEKEY"); 
							_derivedKeywordRuleBaseData.RULEKEY = (int)value; 
							InternalOnPropertyChanged("RULEKEY", _derivedKeywordRuleBaseData.RULEKEY);
						}
						if(IsEmptyValue(value))
							_derivedKeywordRuleBaseData.SetNull("RULEKEY");
						else
							_derivedKeywordRuleBaseData.SetNotNull("RULEKEY");
					}
					else
					{
						returnValue = new Result((long)32011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				default: returnValue = base.SetDataValue(name, value); break;
			}

		
			return returnValue;
		}
	
		public override void SetDefaultValues()
		{
			_derivedKeywordRuleBaseData.ADDBY = NullDefault.StringDefault;
			_derivedKeywordRuleBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_derivedKeywordRuleBaseData.DERIVEDKEYWORDKEY = NullDefault.IntDefault;
			_derivedKeywordRuleBaseData.DERIVEDKEYWORDRULEKEY = NullDefault.IntDefault;
			_derivedKeywordRuleBaseData.MODBY = NullDefault.StringDefault;
			_derivedKeywordRuleBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_derivedKeywordRuleBaseData.RULEKEY = NullDefault.IntDefault;
			_derivedKeywordRuleBaseData.RULEORDER = 0;
			_derivedKeywordRuleBaseData.SIGNATURE = NullDefault.StringDefault;
			_derivedKeywordRuleBaseData.USAGE = NullDefault.StringDefault;
			base.SetDefaultValues();
		}
		#endregion  		
	}
}
