using System;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data;
using Welririx.Core;
using Welririx.Core.Collections;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Welririx.Core.Data.Delegates;
using Welririx.Core.Utils;
using Welririx.Core.Interfaces;
using Welririx.Core.Query;
using Welririx.Core.Attributes;
using Component = Welririx.Core.Business.Component;
using ComponentCollection = Welririx.Core.Business.ComponentCollection;
namespace Welririx.Core.DataOutput
{
	[System.CodeDom.Compiler.GeneratedCode("Fabrikam Codegen Rev 8.4.0.0", "8.4.0.0")]
    public class RuleParameterCollectionBase : ComponentCollection, IRuleParameterCollectionBase{
#region Generated Constructor
		public  RuleParameterCollectionBase () : base()
		{
			m_sTableName = "RULEPARAMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName,"RULEPARAMETERKEY"));
			this.ParentLinkages.Add((new DBParentLinkage("RULEKEY","RULEKEY","RULES")));
			SetDefaultValues();
		}
		public  RuleParameterCollectionBase (SerializationInfo info, StreamingContext context) : base(info,context)
		{
			m_sTableName = "RULEPARAMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName,"RULEPARAMETERKEY"));
			this.ParentLinkages.Add((new DBParentLinkage("RULEKEY","RULEKEY","RULES")));
			SetDefaultValues();
		}
#endregion
#region Generated Properties
		RuleParameterBase.RuleParameterBaseData _ruleParameterBaseData = new RuleParameterBase.RuleParameterBaseData();
		protected override string ChildMoniker
		{
			get { return "Welririx.Core.DataOutput.RuleParameter"; }
		}
		
		public virtual int Rule
		{
			get
			{
				if (CanAutoLoad("RULEKEY")) { LoadByKey(); }
				return _ruleParameterBaseData.RULEKEY;
			}
			set
			{
				if (CanAutoLoad("RULEKEY")) { LoadByKey(); }

				bool bOnPropertyChanged = false;
				if (_ruleParameterBaseData.RULEKEY != value)
				{
					_ruleParameterBaseData.SetDirty("RULEKEY");
					bOnPropertyChanged = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_ruleParameterBaseData.SetNull("RULEKEY");
					_ruleParameterBaseData.RULEKEY = NullDefault.IntDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("RULEKEY");
					_ruleParameterBaseData.RULEKEY = value;
				}				if (bOnPropertyChanged)
				{
					InternalOnPropertyChanged("RULEKEY", _ruleParameterBaseData.RULEKEY);
				}
			}
		}
		public virtual int RuleParameterKey
		{
			get
			{
				return _ruleParameterBaseData.RULEPARAMETERKEY;
			}
			set
			{
				bool bOnPropertyChanged = false;
				bool bParentNotify = false;
				if (_ruleParameterBaseData.RULEPARAMETERKEY != value)
				{
					_ruleParameterBaseData.SetDirty("RULEPARAMETERKEY");
					bParentNotify = true;
					IsValid = false;
					IsLoaded = false;
					bOnPropertyChanged = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_ruleParameterBaseData.SetNull("RULEPARAMETERKEY");
					_ruleParameterBaseData.RULEPARAMETERKEY = NullDefault.IntDefault;
				}
				else
				{
					_ruleParameterBaseData.SetNotNull("RULEPARAMETERKEY");
					_ruleParameterBaseData.RULEPARAMETERKEY = value;
				}			if (bParentNotify)
				{
					NotifyParent();
				}
			if (bOnPropertyChanged)
			{
				InternalOnPropertyChanged("RULEPARAMETERKEY", _ruleParameterBaseData.RULEPARAMETERKEY);
			}
			}
		}
		
		public override string SystemLicense
		{
			get {
				return "";
			}
		}
		[ClientVisibility(ClientVisibility.VisibilityLevel.None)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _ruleParameterBaseData;
			}
		}
#endregion
#region Generated Methods
		public override object GetDataValue(string name)
		{
			object value = null;
			switch (name.ToUpper())
			{
				case "RULEKEY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					value = _ruleParameterBaseData.RULEKEY;
					break;
				case "RULEPARAMETERKEY":
					value = _ruleParameterBaseData.RULEPARAMETERKEY;
					break;
				default:
					value = base.GetDataValue(name);
					break;
			} // switch()
			return value;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return RuleParameterBase.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return RuleParameterBase.GetSchemaTable(out oTable);
		}

		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;
			switch (name.ToUpper())
			{
				case "RULEKEY":
				if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is Int32)
					{
						if ((Int32)value != _ruleParameterBaseData.RULEKEY)
						{
							_ruleParameterBaseData.SetDirty("RULEKEY");
							_ruleParameterBaseData.RULEKEY = (Int32)value;
							InternalOnPropertyChanged("RULEKEY", _ruleParameterBaseData.RULEKEY);
						}
						if (Component.IsEmptyValue(value))
						{
							_ruleParameterBaseData.SetNull("RULEKEY");
						}
						else
						{
							_ruleParameterBaseData.SetNotNull("RULEKEY");
						}
					}
					else
					{
						oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Severe, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int32", Convert.ToString(value) }));
					}
					break;
				case "RULEPARAMETERKEY":
				if (value is Int32)
				{
				if ((Int32)value != _ruleParameterBaseData.RULEPARAMETERKEY)
					{
						_ruleParameterBaseData.SetDirty("RULEPARAMETERKEY");
						IsValid = false;
						IsLoaded = false;
						_ruleParameterBaseData.RULEPARAMETERKEY = (Int32)value;
						NotifyParent();
						InternalOnPropertyChanged("RULEPARAMETERKEY", _ruleParameterBaseData.RULEPARAMETERKEY);
					}
					if (Component.IsEmptyValue(value))
					{
						_ruleParameterBaseData.SetNull("RULEPARAMETERKEY");
					}
					else
					{
						_ruleParameterBaseData.SetNotNull("RULEPARAMETERKEY");
					}
				}
				else
				{
					oResult = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Severe, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int32", Convert.ToString(value) }));
				}
					break;
				default:
					oResult = base.SetDataValue(name, value);
					break;
			} // switch()
			return oResult;
		}
		public override void SetDefaultValues()
		{
			_ruleParameterBaseData.ADDBY = NullDefault.StringDefault;
			_ruleParameterBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_ruleParameterBaseData.COMMENTS = NullDefault.StringDefault;
			_ruleParameterBaseData.DATATYPE = 0;
			_ruleParameterBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
			_ruleParameterBaseData.MODBY = NullDefault.StringDefault;
			_ruleParameterBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_ruleParameterBaseData.NAME = NullDefault.StringDefault;
			_ruleParameterBaseData.PARAMORDER = 1;
			_ruleParameterBaseData.RULEKEY = NullDefault.IntDefault;
			_ruleParameterBaseData.RULEPARAMETERKEY = NullDefault.IntDefault;
			base.SetDefaultValues();
		}
#endregion
	}
}
