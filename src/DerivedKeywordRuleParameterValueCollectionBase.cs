using System.Data;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using Component = Welririx.Core.Business.Component;
using ComponentCollection = Welririx.Core.Business.ComponentCollection;


namespace Welririx.Core.DataOutput
{
    /// <summary>
    /// Generated from the table: DERIVEDKEYWORDRULEPARAMETERVAL. The base collection represents the data that is managed by the class DerivedKeywordRuleParameterValueCollection.  
    /// It has methods that perform operations on the data source.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Sample Vendor - Sample Generator Rev 8.4.0.0", "8.4.0.0")]
    public class DerivedKeywordRuleParameterValueCollectionBase : ComponentCollection, IDerivedKeywordRuleParameterValueCollectionBase
    {
	    #region Data Store

        /// <summary>An instance of the underlying data store.</summary>
        DerivedKeywordRuleParameterValueBase.DerivedKeywordRuleParameterValueBaseData _derivedKeywordRuleParameterValueBaseData = new DerivedKeywordRuleParameterValueBase.DerivedKeywordRuleParameterValueBaseData();

	    #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DerivedKeywordRuleParameterValueCollectionBase"/> class.
        /// </summary>
        /// <remarks>Use this default constructor to ensure the class
        /// is configured properly by the base class.</remarks>
        public DerivedKeywordRuleParameterValueCollectionBase() : base()
        {
            m_sTableName = "DERIVEDKEYWORDRULEPARAMETERVAL";
            KeyColumns.Add(new DBRef(m_sTableName, "DRVDKWRULEPARAMKEY"));            
            ParentLinkages.Add(new DBParentLinkage("BASEKEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
            ParentLinkages.Add(new DBParentLinkage("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY", "DERIVEDKEYWORDRULE"));
            ParentLinkages.Add(new DBParentLinkage("RULEPARAMETER", "RULEPARAMETERKEY", "RULEPARAMETER"));
            SetDefaultValues();         
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DerivedKeywordRuleParameterValueCollectionBase"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        /// <remarks>This constructor allows inheriting classes to override 
        /// and specifically implement serialization and deserialization.</remarks>
        public DerivedKeywordRuleParameterValueCollectionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_sTableName = "DERIVEDKEYWORDRULEPARAMETERVAL";
            KeyColumns.Add(new DBRef(m_sTableName, "DRVDKWRULEPARAMKEY"));            
            ParentLinkages.Add(new DBParentLinkage("BASEKEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
            ParentLinkages.Add(new DBParentLinkage("DERIVEDKEYWORDRULE", "DERIVEDKEYWORDRULEKEY", "DERIVEDKEYWORDRULE"));
            ParentLinkages.Add(new DBParentLinkage("RULEPARAMETER", "RULEPARAMETERKEY", "RULEPARAMETER"));
            SetDefaultValues();         
        }

	    #endregion

        #region Protected Methods

        /// <summary>
        /// Provides the moniker to the derived type that represents the Component class, i.e "Welririx.Core.DataOutput.DerivedKeywordRuleParameterValue"
        /// </summary>
        /// <value>A string that contains the child moniker.</value>
        protected override string ChildMoniker
        {
            get
            {
                return "Welririx.Core.DataOutput.DerivedKeywordRuleParameterValue";
            }
        }

	    #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the BaseKeyword for this object.  The underlying field is an integer.
        /// </summary>
        /// <value>An int contianing the BaseKeyword</value>
        /// <exception cref="InvalidOperationException">This component is not connected to a database.</exception>
        public virtual int BaseKeyword
        {
            get
            {
                if (CanAutoLoad("BASEKEYWORDKEY")) LoadByKey();
                return _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY;
            }
            set
            {
                if (CanAutoLoad("BASEKEYWORDKEY")) LoadByKey();
                bool bValueChanged = false;
                if (_derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY != value)
                {
                    _derivedKeywordRuleParameterValueBaseData.SetDirty("BASEKEYWORDKEY");
                    bValueChanged = true;
                }
                if (Welririx.Core.Business.Component.IsEmptyValue(value))
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNull("BASEKEYWORDKEY");
                    _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNotNull("BASEKEYWORDKEY");
                    _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY = value;
                }
                if (bValueChanged)
                {
                    InternalOnPropertyChanged("BASEKEYWORDKEY", _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DerivedKeywordRule for this object.  The underlying field is an integer.
        /// </summary>
        /// <value>An int contianing the DerivedKeywordRule</value>
        /// <exception cref="InvalidOperationException">This component is not connected to a database.</exception>
        public virtual int DerivedKeywordRule
        {
            get
            {
                if (CanAutoLoad("DERIVEDKEYWORDRULE")) LoadByKey();
                return _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE;
            }
            set
            {
                if (CanAutoLoad("DERIVEDKEYWORDRULE")) LoadByKey();
                bool bValueChanged = false;
                if (_derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE != value)
                {
                    _derivedKeywordRuleParameterValueBaseData.SetDirty("DERIVEDKEYWORDRULE");
                    bValueChanged = true;
                }
                if (Welririx.Core.Business.Component.IsEmptyValue(value))
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNull("DERIVEDKEYWORDRULE");
                    _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNotNull("DERIVEDKEYWORDRULE");
                    _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE = value;
                }
                if (bValueChanged)
                {
                    InternalOnPropertyChanged("DERIVEDKEYWORDRULE", _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE);
                }
            }
        }

        /// <summary>
        /// Provides access to the field DERIVEDKEYWORDRULEPARAMETEKey for this object.  The underlying field is an integer.
        /// </summary>
        /// <value>An int containing the DERIVEDKEYWORDRULEPARAMETEKey.</value>
        public virtual int DERIVEDKEYWORDRULEPARAMETEKey
        {
            get
            {
                return _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY;
            }
            set
            {
                bool bValueChanged = false;
                bool bNotifyPropertyChanged = false;
                if (_derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY != value)
                {
                    _derivedKeywordRuleParameterValueBaseData.SetDirty("DRVDKWRULEPARAMKEY");
                    bNotifyPropertyChanged = true;
                    IsValid = false;
                    IsLoaded = false;
                    bValueChanged = true;
                }
                if (Welririx.Core.Business.Component.IsEmptyValue(value))
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNull("DRVDKWRULEPARAMKEY");
                    _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNotNull("DRVDKWRULEPARAMKEY");
                    _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY = value;
                }
                if (bValueChanged) 
                {
                    NotifyParent();
                }

                if (bNotifyPropertyChanged)
                {
                    InternalOnPropertyChanged("DRVDKWRULEPARAMKEY", _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY);
                }
            }
        
        
            
        }

        /// <summary>
        /// Gets or sets the RuleParameter for this object.  The underlying field is an integer.
        /// </summary>
        /// <value>An int contianing the RuleParameter</value>
        /// <exception cref="InvalidOperationException">This component is not connected to a database.</exception>
        public virtual int RuleParameter
        {
            get
            {
                if (CanAutoLoad("RULEPARAMETER")) LoadByKey();
                return _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER;
            }
            set
            {
                if (CanAutoLoad("RULEPARAMETER")) LoadByKey();
                bool bValueChanged = false;
                if (_derivedKeywordRuleParameterValueBaseData.RULEPARAMETER != value)
                {
                    _derivedKeywordRuleParameterValueBaseData.SetDirty("RULEPARAMETER");
                    bValueChanged = true;
                }
                if (Welririx.Core.Business.Component.IsEmptyValue(value))
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNull("RULEPARAMETER");
                    _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else
                {
                    _derivedKeywordRuleParameterValueBaseData.SetNotNull("RULEPARAMETER");
                    _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER = value;
                }
                if (bValueChanged)
                {
                    InternalOnPropertyChanged("RULEPARAMETER", _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER);
                }
            }
        }

        /// <summary>
        /// System specific license of the component
        /// </summary>
        /// <value>A System.String containing the system specific license</value>
        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Provides direct access to the underlying data store.  This is only used by the Core engine
        /// to access the data store.
        /// </summary>
        /// <value>A DerivedKeywordRuleParameterValueCollectionBaseData an instance of the underlying data store.</value>
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hide)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _derivedKeywordRuleParameterValueBaseData;
            }
        }

        #endregion

        #region Public Methods		


        /// <summary>
        /// Gets a data value. Use this to access a component's underlying data store.
        /// </summary>
        /// <param name="name">The untranslated name of the field to load.</param>
        /// <returns>An object containing a value that's named in the field identified by name.</returns>
        /// <exception cref="InvalidOperationException">This component is not connected to a database.</exception>        
        public override object GetDataValue(string name)
        {
            object oReturn = null;
            switch (name.ToUpper())
            {
                case  "BASEKEYWORDKEY":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    oReturn = _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY;
                    break;
                case  "DERIVEDKEYWORDRULE":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    oReturn = _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE;
                    break;
                case  "DRVDKWRULEPARAMKEY":
                    oReturn = _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY;
                    break;
                case  "RULEPARAMETER":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    oReturn = _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER;
                    break;
                default:
                    oReturn = base.GetDataValue(name);
                    break;
            }
            return oReturn;
        }

        /// <summary>
        /// Returns the schema of DERIVEDKEYWORDRULEPARAMETERVAL.
        /// </summary>
        /// <param name="oTable">The schema table.</param>
        /// <returns>A Result.</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return DerivedKeywordRuleParameterValueBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// This static method returns a schematable associated with the component
        /// </summary>
        /// <param name="oTable">The schema table.</param>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return DerivedKeywordRuleParameterValueBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Sets the value in a data store field. Use this to edit the a component's underlying data store values.
        /// </summary>
        /// <param name="name">The untranslated name of the field to set.</param>
        /// <param name="value">The value to set in the underlying data store. The data store value will be set to DBNull if and only
        /// if the data type is valid for the underlying field and the value is System.DBNull.</param>
        public override Result SetDataValue(string name, object value)
        {
            Result ret = Result.Success;
            switch (name.ToUpper())
            {
                case  "BASEKEYWORDKEY":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    if (value is System.Int32)
                    {
                        if ((int)value != _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY)
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetDirty("BASEKEYWORDKEY");
                            _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY = (int)value;
                            InternalOnPropertyChanged("BASEKEYWORDKEY", _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY);
                        }
                        if (Welririx.Core.Business.Component.IsEmptyValue(value))
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNull("BASEKEYWORDKEY");
                        }
                        else
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNotNull("BASEKEYWORDKEY");
                        }
                    }
                    else
                    {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                case  "DERIVEDKEYWORDRULE":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    if (value is System.Int32)
                    {
                        if ((int)value != _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE)
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetDirty("DERIVEDKEYWORDRULE");
                            _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE = (int)value;
                            InternalOnPropertyChanged("DERIVEDKEYWORDRULE", _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE);
                        }
                        if (Welririx.Core.Business.Component.IsEmptyValue(value))
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNull("DERIVEDKEYWORDRULE");
                        }
                        else
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNotNull("DERIVEDKEYWORDRULE");
                        }
                    }
                    else
                    {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                case  "DRVDKWRULEPARAMKEY":
                    if (value is System.Int32)
                    {
                        if ((int)value != _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY)
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetDirty("DRVDKWRULEPARAMKEY");
                            IsValid = false;
                            IsLoaded = false;

                            _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY = (int)value;
                            NotifyParent();
                            InternalOnPropertyChanged("DRVDKWRULEPARAMKEY", _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY);
                        }
                        if (Welririx.Core.Business.Component.IsEmptyValue(value))
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNull("DRVDKWRULEPARAMKEY");
                        }
                        else
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNotNull("DRVDKWRULEPARAMKEY");
                        }
                    }
                    else
                    {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                case  "RULEPARAMETER":
                     if (CanAutoLoad(name)) LoadByKey(); 
                    if (value is System.Int32)
                    {
                        if ((int)value != _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER)
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetDirty("RULEPARAMETER");
                            _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER = (int)value;
                            InternalOnPropertyChanged("RULEPARAMETER", _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER);
                        }
                        if (Welririx.Core.Business.Component.IsEmptyValue(value))
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNull("RULEPARAMETER");
                        }
                        else
                        {
                            _derivedKeywordRuleParameterValueBaseData.SetNotNull("RULEPARAMETER");
                        }
                    }
                    else
                    {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                default:
                    ret = base.SetDataValue(name, value);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets default values in the fields of the underlying data store.
        /// </summary>
        public override void SetDefaultValues() 
        {
            _derivedKeywordRuleParameterValueBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
            _derivedKeywordRuleParameterValueBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
            _derivedKeywordRuleParameterValueBaseData.BASEKEYWORDKEY = Welririx.Core.Business.NullDefault.IntDefault;
            _derivedKeywordRuleParameterValueBaseData.DERIVEDKEYWORDRULE = Welririx.Core.Business.NullDefault.IntDefault;
            _derivedKeywordRuleParameterValueBaseData.DRVDKWRULEPARAMKEY = Welririx.Core.Business.NullDefault.IntDefault;
            _derivedKeywordRuleParameterValueBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
            _derivedKeywordRuleParameterValueBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
            _derivedKeywordRuleParameterValueBaseData.RULEPARAMETER = Welririx.Core.Business.NullDefault.IntDefault;
            _derivedKeywordRuleParameterValueBaseData.VALUE = Welririx.Core.Business.NullDefault.StringDefault;
            base.SetDefaultValues();  
        }

	    #endregion
    }
}
