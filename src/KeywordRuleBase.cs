using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;


namespace Welririx.Core.DataOutput
{
    /// <summary>
    /// The base class that defines all of the business rules and data access
    /// for the KeywordRule business object.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class KeywordRuleBase : Component, Welririx.Core.DataOutput.IKeywordRuleBase, System.Xml.Serialization.IXmlSerializable
    {
        #region fields

        private const string COLUMN_ADDBY = "ADDBY";
        private const string COLUMN_ADDDTTM = "ADDDTTM";
        private const string COLUMN_BUSINESSOBJECT = "BUSINESSOBJECT";
        private const string COLUMN_CATEGORY = "CATEGORY";
        private const string COLUMN_COMMENTS = "COMMENTS";
        private const string COLUMN_DATATYPE = "DATATYPE";
        private const string COLUMN_DATATYPEMONIKER = "DATATYPEMONIKER";
        private const string COLUMN_METHOD = "METHOD";
        private const string COLUMN_MODBY = "MODBY";
        private const string COLUMN_MODDTTM = "MODDTTM";
        private const string COLUMN_NAME = "NAME";
        private const string COLUMN_PRODUCTFAMILY = "PRODUCTFAMILY";
        private const string COLUMN_RULEKEY = "RULEKEY";
        private const string COLUMN_SIGNATURE = "SIGNATURE";

        protected static SchemaTable m_SchemaTable;
        private static object m_SchemaTableSync = new object();
        private KeywordRuleBaseData _keywordRuleBaseData = new KeywordRuleBaseData();

        #endregion fields

        #region properties

        #region BusinessObject

        /// <summary>
        /// Gets and sets the field that maps to the column BUSINESSOBJECT
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String BusinessObject
        {
            get
            {
                if (CanAutoLoad(COLUMN_BUSINESSOBJECT))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.BUSINESSOBJECT;
            }
            set
            {
                if (CanAutoLoad(COLUMN_BUSINESSOBJECT))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.BUSINESSOBJECT != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_BUSINESSOBJECT);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_BUSINESSOBJECT);
                    _keywordRuleBaseData.BUSINESSOBJECT = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_BUSINESSOBJECT);
                    _keywordRuleBaseData.BUSINESSOBJECT = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_BUSINESSOBJECT, _keywordRuleBaseData.BUSINESSOBJECT);
                }
            }
        }
        #endregion

        #region Category

        /// <summary>
        /// Gets and sets the field that maps to the column CATEGORY
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String Category
        {
            get
            {
                if (CanAutoLoad(COLUMN_CATEGORY))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.CATEGORY;
            }
            set
            {
                if (CanAutoLoad(COLUMN_CATEGORY))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.CATEGORY != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_CATEGORY);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_CATEGORY);
                    _keywordRuleBaseData.CATEGORY = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_CATEGORY);
                    _keywordRuleBaseData.CATEGORY = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_CATEGORY, _keywordRuleBaseData.CATEGORY);
                }
            }
        }
        #endregion

        #region Comments

        /// <summary>
        /// Gets and sets the field that maps to the column COMMENTS
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String Comments
        {
            get
            {
                if (CanAutoLoad(COLUMN_COMMENTS))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.COMMENTS;
            }
            set
            {
                if (CanAutoLoad(COLUMN_COMMENTS))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.COMMENTS != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_COMMENTS);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_COMMENTS);
                    _keywordRuleBaseData.COMMENTS = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_COMMENTS);
                    _keywordRuleBaseData.COMMENTS = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_COMMENTS, _keywordRuleBaseData.COMMENTS);
                }
            }
        }
        #endregion

        #region DataType

        /// <summary>
        /// Gets and sets the field that maps to the column DATATYPE
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual Welririx.Core.DataOutput.KeywordDataType DataType
        {
            get
            {
                if (CanAutoLoad(COLUMN_DATATYPE))
                {
                    LoadByKey();
                }
                return (Welririx.Core.DataOutput.KeywordDataType) _keywordRuleBaseData.DATATYPE;
            }
            set
            {
                
                bool isDirty = false;
                if (CanAutoLoad(COLUMN_DATATYPE))
                {
                    LoadByKey();
                }
                if (_keywordRuleBaseData.DATATYPE != (int)value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_DATATYPE);
                	isDirty = true;
                }
                if (value == Welririx.Core.DataOutput.KeywordDataType.Default)
                {
                    _keywordRuleBaseData.SetNull(COLUMN_DATATYPE);
                    _keywordRuleBaseData.DATATYPE = NullDefault.IntDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_DATATYPE);
                    _keywordRuleBaseData.DATATYPE = (int)value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_DATATYPE, _keywordRuleBaseData.DATATYPE);
                }
            }
        }
        #endregion

        #region DataTypeMoniker

        /// <summary>
        /// Gets and sets the field that maps to the column DATATYPEMONIKER
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String DataTypeMoniker
        {
            get
            {
                if (CanAutoLoad(COLUMN_DATATYPEMONIKER))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.DATATYPEMONIKER;
            }
            set
            {
                if (CanAutoLoad(COLUMN_DATATYPEMONIKER))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.DATATYPEMONIKER != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_DATATYPEMONIKER);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_DATATYPEMONIKER);
                    _keywordRuleBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_DATATYPEMONIKER);
                    _keywordRuleBaseData.DATATYPEMONIKER = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_DATATYPEMONIKER, _keywordRuleBaseData.DATATYPEMONIKER);
                }
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Gets and sets the field that maps to the column METHOD
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String Method
        {
            get
            {
                if (CanAutoLoad(COLUMN_METHOD))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.METHOD;
            }
            set
            {
                if (CanAutoLoad(COLUMN_METHOD))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.METHOD != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_METHOD);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_METHOD);
                    _keywordRuleBaseData.METHOD = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_METHOD);
                    _keywordRuleBaseData.METHOD = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_METHOD, _keywordRuleBaseData.METHOD);
                }
            }
        }
        #endregion

        #region Name

        /// <summary>
        /// Gets and sets the field that maps to the column NAME
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String Name
        {
            get
            {
                if (CanAutoLoad(COLUMN_NAME))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.NAME;
            }
            set
            {
                if (CanAutoLoad(COLUMN_NAME))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.NAME != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_NAME);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_NAME);
                    _keywordRuleBaseData.NAME = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_NAME);
                    _keywordRuleBaseData.NAME = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_NAME, _keywordRuleBaseData.NAME);
                }
            }
        }
        #endregion

        #region ProductFamily

        /// <summary>
        /// Gets and sets the field that maps to the column PRODUCTFAMILY
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String ProductFamily
        {
            get
            {
                if (CanAutoLoad(COLUMN_PRODUCTFAMILY))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.PRODUCTFAMILY;
            }
            set
            {
                if (CanAutoLoad(COLUMN_PRODUCTFAMILY))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.PRODUCTFAMILY != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_PRODUCTFAMILY);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_PRODUCTFAMILY);
                    _keywordRuleBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_PRODUCTFAMILY);
                    _keywordRuleBaseData.PRODUCTFAMILY = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_PRODUCTFAMILY, _keywordRuleBaseData.PRODUCTFAMILY);
                }
            }
        }
        #endregion

        #region RuleKey

        /// <summary>
        /// Gets and sets the field that maps to the column RULEKEY
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.Int32 RuleKey
        {
            get
            {
                return _keywordRuleBaseData.RULEKEY;
            }
            set
            {
                
                bool isKeyDirty = false;
                bool isDirty = false;
                if (_keywordRuleBaseData.RULEKEY != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_RULEKEY);
                	isKeyDirty = true;
                    IsValid = false;
                    IsLoaded = false;
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_RULEKEY);
                    _keywordRuleBaseData.RULEKEY = NullDefault.IntDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_RULEKEY);
                    _keywordRuleBaseData.RULEKEY = value;
                }
                
                if (isDirty)
                {
                    NotifyParent();
                }
                if (isKeyDirty)
                {
                    InternalOnPropertyChanged(COLUMN_RULEKEY, _keywordRuleBaseData.RULEKEY); 
                }	
            }
        }
        #endregion

        #region RuleParameters

        /// <summary>
        /// Collection of RuleParameter objects associated with this object.
        /// </summary>
		public virtual IRuleParameterCollection RuleParameters
		{
			get
			{
				IComponent component = null;
				Result result = GetChild("Welririx.Core.DataOutput.RuleParameterCollection", "RuleParameters", ref component);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((IRuleParameterCollectionBase)component).Rule = _keywordRuleBaseData.RULEKEY;
				}
				return (IRuleParameterCollection) component;
			}
		}
		#endregion

        #region Signature

        /// <summary>
        /// Gets and sets the field that maps to the column SIGNATURE
        /// on data store.
        /// </summary>
        /// <value></value>
        public virtual System.String Signature
        {
            get
            {
                if (CanAutoLoad(COLUMN_SIGNATURE))
                {
                    LoadByKey();
                }
                return _keywordRuleBaseData.SIGNATURE;
            }
            set
            {
                if (CanAutoLoad(COLUMN_SIGNATURE))
                {
                    LoadByKey();
                }
                
                bool isDirty = false;
                if (_keywordRuleBaseData.SIGNATURE != value)
                {
                	_keywordRuleBaseData.SetDirty(COLUMN_SIGNATURE);
                	isDirty = true;
                }
                if (IsEmptyValue(value))
                {
                    _keywordRuleBaseData.SetNull(COLUMN_SIGNATURE);
                    _keywordRuleBaseData.SIGNATURE = NullDefault.StringDefault;
                }
                else
                {
                    _keywordRuleBaseData.SetNotNull(COLUMN_SIGNATURE);
                    _keywordRuleBaseData.SIGNATURE = value;
                }
                
                if (isDirty)
                {
                    InternalOnPropertyChanged(COLUMN_SIGNATURE, _keywordRuleBaseData.SIGNATURE);
                }
            }
        }
        #endregion

        #region UsedByDerivedKeywords

        /// <summary>
        /// Collection of DerivedKeywordRule objects associated with this object.
        /// </summary>
		public virtual IDerivedKeywordRuleCollection UsedByDerivedKeywords
		{
			get
			{
				IComponent component = null;
				Result result = GetChild("Welririx.Core.DataOutput.DerivedKeywordRuleCollection", "UsedByDerivedKeywords", ref component);
				if (result[0].Code == ResultCode.ComponentEmpty)
				{
					((IDerivedKeywordRuleCollectionBase)component).Rule = _keywordRuleBaseData.RULEKEY;
				}
				return (IDerivedKeywordRuleCollection) component;
			}
		}
		#endregion
        #endregion
        #region constructors
        /// <summary>
        /// No-arg constructor for object which sets the table name and
        /// primary key, and adds 
        /// any default data.
        /// </summary>
        /// <remarks>
        /// </remarks>
        public KeywordRuleBase()
        {
            m_sTableName = "RULES";
            
            KeyColumns.Add(new DBRef(m_sTableName, "RULEKEY"));
            SetDefaultValues();
        }

        /// <summary>
        /// Serializable-implemented constructor for this class.
        /// </summary> 
        public KeywordRuleBase(SerializationInfo info, StreamingContext context) : base(info,context)
        {
            m_sTableName = "RULES";
            
            KeyColumns.Add(new DBRef(m_sTableName, "RULEKEY"));
            SetDefaultValues();
        }
        #endregion constructors

        /// <summary>
        /// Checks to see if all columns listed as Required=true are not null.
        /// </summary>
        /// <returns>Result holding an Error entry for each required column that is null.</returns>
        protected override Result CheckAllRequired()
        {
            Result result = Result.Success;

            result = base.CheckAllRequired();
            if (IsNull(COLUMN_BUSINESSOBJECT))
            {
                result = result.Add(new Result(6928000L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "BusinessObject", "KeywordRule")));
            }
            if (IsNull(COLUMN_CATEGORY))
            {
                result = result.Add(new Result(6928001L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "Category", "KeywordRule")));
            }
            if (IsNull(COLUMN_DATATYPE))
            {
                result = result.Add(new Result(6928002L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "DataType", "KeywordRule")));
            }
            if (IsNull(COLUMN_METHOD))
            {
                result = result.Add(new Result(6928003L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "Method", "KeywordRule")));
            }
            if (IsNull(COLUMN_NAME))
            {
                result = result.Add(new Result(6928004L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "Name", "KeywordRule")));
            }
            if (IsNull(COLUMN_PRODUCTFAMILY))
            {
                result = result.Add(new Result(6928005L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "ProductFamily", "KeywordRule")));
            }
            if (IsNull(COLUMN_SIGNATURE))
            {
                result = result.Add(new Result(6928006L,
                        ResultSeverity.Error, LoadLocalString("Component_ErrorRequired",
                        "Signature", "KeywordRule")));
            }
            return result;
        }
        
        /// <summary>
        /// Checks to see if the key of dependents is in the database.  Dependents are Common
        /// FK relationship that uses Create, Database or CreateDB in the TableAction.
        /// Currently only ComponentCollections are allowed to have such FK relationships.
        /// If they use other Component class as dependent object, please create your own
        /// business rule.
        /// </summary>
        /// <returns>Result object to determine if the key of dependents can be found
        /// in the database</returns>
        protected override Result CheckChildrenInDatabase()
        {
            return base.CheckChildrenInDatabase();
        }
        #region GetData

        /// <summary>
        /// Retrieves the specified column.
        /// </summary>
        /// <param name="name">column name to retrieve, not case sensitive</param>
        /// <returns>column data</returns>
		public override object GetDataValue(string name)
		{
			object obj = null;
			switch (name.ToUpper())
			{
                case (COLUMN_ADDBY):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.ADDBY;
					break;
                case (COLUMN_ADDDTTM):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.ADDDTTM;
					break;
                case (COLUMN_BUSINESSOBJECT):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.BUSINESSOBJECT;
					break;
                case (COLUMN_CATEGORY):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.CATEGORY;
					break;
                case (COLUMN_COMMENTS):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.COMMENTS;
					break;
                case (COLUMN_DATATYPE):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.DATATYPE;
					break;
                case (COLUMN_DATATYPEMONIKER):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.DATATYPEMONIKER;
					break;
                case (COLUMN_METHOD):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.METHOD;
					break;
                case (COLUMN_MODBY):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.MODBY;
					break;
                case (COLUMN_MODDTTM):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.MODDTTM;
					break;
                case (COLUMN_NAME):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.NAME;
					break;
                case (COLUMN_PRODUCTFAMILY):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.PRODUCTFAMILY;
					break;
                case (COLUMN_RULEKEY):
					obj = _keywordRuleBaseData.RULEKEY;
					break;
                case (COLUMN_SIGNATURE):
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					obj = _keywordRuleBaseData.SIGNATURE;
					break;
				default:
					obj = base.GetDataValue(name);
					break;
			}
			
			return obj;
		}
		#endregion

        #region SetData
        /// <summary>
        /// Sets the specified column to the specified value.
        /// </summary>
        /// <param name="name">column name to set, not case sensitive</param>
        /// <param name="value">column value to write to data store</param>
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;
			switch (name.ToUpper())
			{
                #region ADDBY

				case (COLUMN_ADDBY):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.ADDBY)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_ADDBY);
                                _keywordRuleBaseData.ADDBY = (string) value;
                                InternalOnPropertyChanged(COLUMN_ADDBY,
                                                  _keywordRuleBaseData.ADDBY);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_ADDBY);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_ADDBY);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion ADDBY

                #region ADDDTTM

				case (COLUMN_ADDDTTM):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is DateTime)
						{
                            if ((DateTime)value != _keywordRuleBaseData.ADDDTTM)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_ADDDTTM);
                                _keywordRuleBaseData.ADDDTTM = (DateTime) value;
                                InternalOnPropertyChanged(COLUMN_ADDDTTM,
                                                  _keywordRuleBaseData.ADDDTTM);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_ADDDTTM);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_ADDDTTM);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.DateTime",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion ADDDTTM

                #region BUSINESSOBJECT

				case (COLUMN_BUSINESSOBJECT):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.BUSINESSOBJECT)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_BUSINESSOBJECT);
                                _keywordRuleBaseData.BUSINESSOBJECT = (string) value;
                                InternalOnPropertyChanged(COLUMN_BUSINESSOBJECT,
                                                  _keywordRuleBaseData.BUSINESSOBJECT);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_BUSINESSOBJECT);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_BUSINESSOBJECT);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion BUSINESSOBJECT

                #region CATEGORY

				case (COLUMN_CATEGORY):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.CATEGORY)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_CATEGORY);
                                _keywordRuleBaseData.CATEGORY = (string) value;
                                InternalOnPropertyChanged(COLUMN_CATEGORY,
                                                  _keywordRuleBaseData.CATEGORY);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_CATEGORY);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_CATEGORY);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion CATEGORY

                #region COMMENTS

				case (COLUMN_COMMENTS):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.COMMENTS)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_COMMENTS);
                                _keywordRuleBaseData.COMMENTS = (string) value;
                                InternalOnPropertyChanged(COLUMN_COMMENTS,
                                                  _keywordRuleBaseData.COMMENTS);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_COMMENTS);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_COMMENTS);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion COMMENTS

                #region DATATYPE

				case (COLUMN_DATATYPE):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is Welririx.Core.DataOutput.KeywordDataType)
						{
                            base.SetProperty("DataType", value);
						}
						else if (value is Int32)
						{
                            if ((int)value != _keywordRuleBaseData.DATATYPE)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_DATATYPE);
                                _keywordRuleBaseData.DATATYPE = (int) value;
                                InternalOnPropertyChanged(COLUMN_DATATYPE,
                                                  _keywordRuleBaseData.DATATYPE);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_DATATYPE);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_DATATYPE);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.Int32",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion DATATYPE

                #region DATATYPEMONIKER

				case (COLUMN_DATATYPEMONIKER):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.DATATYPEMONIKER)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_DATATYPEMONIKER);
                                _keywordRuleBaseData.DATATYPEMONIKER = (string) value;
                                InternalOnPropertyChanged(COLUMN_DATATYPEMONIKER,
                                                  _keywordRuleBaseData.DATATYPEMONIKER);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_DATATYPEMONIKER);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_DATATYPEMONIKER);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion DATATYPEMONIKER

                #region METHOD

				case (COLUMN_METHOD):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.METHOD)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_METHOD);
                                _keywordRuleBaseData.METHOD = (string) value;
                                InternalOnPropertyChanged(COLUMN_METHOD,
                                                  _keywordRuleBaseData.METHOD);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_METHOD);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_METHOD);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion METHOD

                #region MODBY

				case (COLUMN_MODBY):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.MODBY)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_MODBY);
                                _keywordRuleBaseData.MODBY = (string) value;
                                InternalOnPropertyChanged(COLUMN_MODBY,
                                                  _keywordRuleBaseData.MODBY);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_MODBY);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_MODBY);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion MODBY

                #region MODDTTM

				case (COLUMN_MODDTTM):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is DateTime)
						{
                            if ((DateTime)value != _keywordRuleBaseData.MODDTTM)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_MODDTTM);
                                _keywordRuleBaseData.MODDTTM = (DateTime) value;
                                InternalOnPropertyChanged(COLUMN_MODDTTM,
                                                  _keywordRuleBaseData.MODDTTM);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_MODDTTM);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_MODDTTM);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.DateTime",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion MODDTTM

                #region NAME

				case (COLUMN_NAME):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.NAME)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_NAME);
                                _keywordRuleBaseData.NAME = (string) value;
                                InternalOnPropertyChanged(COLUMN_NAME,
                                                  _keywordRuleBaseData.NAME);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_NAME);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_NAME);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion NAME

                #region PRODUCTFAMILY

				case (COLUMN_PRODUCTFAMILY):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.PRODUCTFAMILY)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_PRODUCTFAMILY);
                                _keywordRuleBaseData.PRODUCTFAMILY = (string) value;
                                InternalOnPropertyChanged(COLUMN_PRODUCTFAMILY,
                                                  _keywordRuleBaseData.PRODUCTFAMILY);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_PRODUCTFAMILY);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_PRODUCTFAMILY);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion PRODUCTFAMILY

                #region RULEKEY

				case (COLUMN_RULEKEY):
					{
						if (value is Int32)
						{
                            if ((int)value != _keywordRuleBaseData.RULEKEY)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_RULEKEY);
                                IsValid = false;
                                IsLoaded = false;
                                _keywordRuleBaseData.RULEKEY = (int) value;
                                NotifyParent();
                                InternalOnPropertyChanged(COLUMN_RULEKEY,
                                                  _keywordRuleBaseData.RULEKEY);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_RULEKEY);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_RULEKEY);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.Int32",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion RULEKEY

                #region SIGNATURE

				case (COLUMN_SIGNATURE):
					{
                        if (CanAutoLoad(name))
						{
							LoadByKey();
						}
						
						if (value is string)
						{
                            if ((string)value != _keywordRuleBaseData.SIGNATURE)
                            {
                                _keywordRuleBaseData.SetDirty(COLUMN_SIGNATURE);
                                _keywordRuleBaseData.SIGNATURE = (string) value;
                                InternalOnPropertyChanged(COLUMN_SIGNATURE,
                                                  _keywordRuleBaseData.SIGNATURE);
                            }
                            if (IsEmptyValue(value))
                            {
                                _keywordRuleBaseData.SetNull(COLUMN_SIGNATURE);
                            }
                            else
                            {
                                _keywordRuleBaseData.SetNotNull(COLUMN_SIGNATURE);
                            }
						}
						else
						{
							result = new Result(ComponentErrorList.Component_ErrorInvalidValue,
								ResultSeverity.Error,
								LoadLocalString("Component_ErrorInvalidValue",
												name, "System.String",
												Convert.ToString(value)));
						}
						break;
					}
                #endregion SIGNATURE

				default:
					result = base.SetDataValue (name, value);
					break;
			}
			
			return result;
		}
		#endregion

        #region FK Relation methods
        /// <summary>
        /// Builds a Relation Pool for all FK relations need to find child objects.
        /// </summary>
        /// <param name="oFKRelationships">Relation Pool that will hold all relations.</param>
        /// <returns>Result code.</returns>
        public static Result GetFKRelationships(ref RelationPool oFKRelationships)
        {
            return Result.Success;
        }
        #endregion

        /// <summary>
        /// Queries the Schema Table for the type of table being developed for (table vs view)
        /// Sets the Schema Table if it has not already been set.
        /// </summary>
        /// <param name="oTable"> Schema Table attribute</param>
        /// <returns>Result code.</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result result = Result.Success;

			if (m_SchemaTable == null)
			{	
				lock (m_SchemaTableSync)
				{
					if(m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						
						oTable.Name = "RULES";
						oTable.Owner = "Core_DataOutput";
						oTable.CommonID = "KeywordRule";
						oTable.ProductFamily = "Core.DataOutput";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.DataOutput.KeywordRule";
						oTable.TableType = TableType.Table;

                        SchemaColumn oADDBY = new SchemaColumn();
                        oADDBY.Name = "ADDBY";
                        oADDBY.CommonID = "AddedBy";
                        oADDBY.DataType = "V";
                        oADDBY.ParentObject = oTable;
                        oADDBY.Length = 30;
                        oADDBY.UseSearchOrder = 0;
                        oADDBY.ShowSearchOrder = 0;
                        oADDBY.DefaultValue = "";
                        oADDBY.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_ADDBY, oADDBY);
                        SchemaColumn oADDDTTM = new SchemaColumn();
                        oADDDTTM.Name = "ADDDTTM";
                        oADDDTTM.CommonID = "AddedDateTime";
                        oADDDTTM.DataType = "T";
                        oADDDTTM.ParentObject = oTable;
                        oADDDTTM.Length = 0;
                        oADDDTTM.UseSearchOrder = 0;
                        oADDDTTM.ShowSearchOrder = 0;
                        oADDDTTM.DefaultValue = "GETDATE()";
                        oADDDTTM.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_ADDDTTM, oADDDTTM);
                        SchemaColumn oBUSINESSOBJECT = new SchemaColumn();
                        oBUSINESSOBJECT.Name = "BUSINESSOBJECT";
                        oBUSINESSOBJECT.CommonID = "BusinessObject";
                        oBUSINESSOBJECT.DataType = "V";
                        oBUSINESSOBJECT.ParentObject = oTable;
                        oBUSINESSOBJECT.Length = 64;
                        oBUSINESSOBJECT.UseSearchOrder = 0;
                        oBUSINESSOBJECT.ShowSearchOrder = 0;
                        oBUSINESSOBJECT.DefaultValue = "";
                        oBUSINESSOBJECT.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_BUSINESSOBJECT, oBUSINESSOBJECT);
                        SchemaColumn oCATEGORY = new SchemaColumn();
                        oCATEGORY.Name = "CATEGORY";
                        oCATEGORY.CommonID = "Category";
                        oCATEGORY.DataType = "V";
                        oCATEGORY.ParentObject = oTable;
                        oCATEGORY.Length = 32;
                        oCATEGORY.UseSearchOrder = 0;
                        oCATEGORY.ShowSearchOrder = 0;
                        oCATEGORY.DefaultValue = "";
                        oCATEGORY.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_CATEGORY, oCATEGORY);
                        SchemaColumn oCOMMENTS = new SchemaColumn();
                        oCOMMENTS.Name = "COMMENTS";
                        oCOMMENTS.CommonID = "Comments";
                        oCOMMENTS.DataType = "N";
                        oCOMMENTS.ParentObject = oTable;
                        oCOMMENTS.Length = 0;
                        oCOMMENTS.UseSearchOrder = 0;
                        oCOMMENTS.ShowSearchOrder = 0;
                        oCOMMENTS.DefaultValue = "";
                        oCOMMENTS.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_COMMENTS, oCOMMENTS);
                        SchemaColumn oDATATYPE = new SchemaColumn();
                        oDATATYPE.Name = "DATATYPE";
                        oDATATYPE.CommonID = "DataType";
                        oDATATYPE.DataType = "I";
                        oDATATYPE.ParentObject = oTable;
                        oDATATYPE.Length = 0;
                        oDATATYPE.UseSearchOrder = 0;
                        oDATATYPE.ShowSearchOrder = 0;
                        oDATATYPE.DefaultValue = "0";
                        oDATATYPE.HasCheckConstraint = true;

                        oTable.Columns.Add(COLUMN_DATATYPE, oDATATYPE);
                        SchemaColumn oDATATYPEMONIKER = new SchemaColumn();
                        oDATATYPEMONIKER.Name = "DATATYPEMONIKER";
                        oDATATYPEMONIKER.CommonID = "DataTypeMoniker";
                        oDATATYPEMONIKER.DataType = "V";
                        oDATATYPEMONIKER.ParentObject = oTable;
                        oDATATYPEMONIKER.Length = 64;
                        oDATATYPEMONIKER.UseSearchOrder = 0;
                        oDATATYPEMONIKER.ShowSearchOrder = 0;
                        oDATATYPEMONIKER.DefaultValue = "";
                        oDATATYPEMONIKER.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_DATATYPEMONIKER, oDATATYPEMONIKER);
                        SchemaColumn oMODBY = new SchemaColumn();
                        oMODBY.Name = "MODBY";
                        oMODBY.CommonID = "LastModifiedBy";
                        oMODBY.DataType = "V";
                        oMODBY.ParentObject = oTable;
                        oMODBY.Length = 30;
                        oMODBY.UseSearchOrder = 0;
                        oMODBY.ShowSearchOrder = 0;
                        oMODBY.DefaultValue = "";
                        oMODBY.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_MODBY, oMODBY);
                        SchemaColumn oMODDTTM = new SchemaColumn();
                        oMODDTTM.Name = "MODDTTM";
                        oMODDTTM.CommonID = "LastModifiedDateTime";
                        oMODDTTM.DataType = "T";
                        oMODDTTM.ParentObject = oTable;
                        oMODDTTM.Length = 0;
                        oMODDTTM.UseSearchOrder = 0;
                        oMODDTTM.ShowSearchOrder = 0;
                        oMODDTTM.DefaultValue = "";
                        oMODDTTM.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_MODDTTM, oMODDTTM);
                        SchemaColumn oMETHOD = new SchemaColumn();
                        oMETHOD.Name = "METHOD";
                        oMETHOD.CommonID = "Method";
                        oMETHOD.DataType = "V";
                        oMETHOD.ParentObject = oTable;
                        oMETHOD.Length = 64;
                        oMETHOD.UseSearchOrder = 0;
                        oMETHOD.ShowSearchOrder = 0;
                        oMETHOD.DefaultValue = "";
                        oMETHOD.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_METHOD, oMETHOD);
                        SchemaColumn oNAME = new SchemaColumn();
                        oNAME.Name = "NAME";
                        oNAME.CommonID = "Name";
                        oNAME.DataType = "V";
                        oNAME.ParentObject = oTable;
                        oNAME.Length = 64;
                        oNAME.UseSearchOrder = 0;
                        oNAME.ShowSearchOrder = 0;
                        oNAME.DefaultValue = "";
                        oNAME.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_NAME, oNAME);
                        SchemaColumn oPRODUCTFAMILY = new SchemaColumn();
                        oPRODUCTFAMILY.Name = "PRODUCTFAMILY";
                        oPRODUCTFAMILY.CommonID = "ProductFamily";
                        oPRODUCTFAMILY.DataType = "V";
                        oPRODUCTFAMILY.ParentObject = oTable;
                        oPRODUCTFAMILY.Length = 64;
                        oPRODUCTFAMILY.UseSearchOrder = 0;
                        oPRODUCTFAMILY.ShowSearchOrder = 0;
                        oPRODUCTFAMILY.DefaultValue = "";
                        oPRODUCTFAMILY.HasCheckConstraint = false;

                        oTable.Columns.Add(COLUMN_PRODUCTFAMILY, oPRODUCTFAMILY);
                        SchemaColumn oRULEKEY = new SchemaColumn();
                        oRULEKEY.Name = "RULEKEY";
                        oRULEKEY.CommonID = "RuleKey";
                        oRULEKEY.DataType = "I";
                        oRULEKEY.ParentObject = oTable;
                        oRULEKEY.Length = 0;
                        oRULEKEY.UseSearchOrder = 0;
                        oRULEKEY.ShowSearchOrder = 0;
                        oRULEKEY.DefaultValue = "";
                        oRULEKEY.HasCheckConstraint = false;
                        oRULEKEY.Key = "PRIMARY";
                        oRULEKEY.RefTable = "ZEQ_RULES";
                        oTable.PrimaryKeyColl.Add("RULEKEY");

                        oTable.Columns.Add(COLUMN_RULEKEY, oRULEKEY);
                        SchemaColumn oSIGNATURE = new SchemaColumn();
                        oSIGNATURE.Name = "SIGNATURE";
                        oSIGNATURE.CommonID = "Signature";
                        oSIGNATURE.DataType = "V";
                        oSIGNATURE.ParentObject = oTable;
                        oSIGNATURE.Length = 1024;
                        oSIGNATURE.UseSearchOrder = 0;
                        oSIGNATURE.ShowSearchOrder = 0;
                        oSIGNATURE.DefaultValue = "";
                        oSIGNATURE.HasCheckConstraint = false;
                        oTable.Columns.Add(COLUMN_SIGNATURE, oSIGNATURE);

						m_SchemaTable=oTable;
					}
				}
			}
            oTable = m_SchemaTable;
			return result;
        }

        /// <summary>
        /// Common FK relationship name to collection/classname mapping.
        /// </summary>
        /// <param name="sFKCommonID">Common FK relationship name</param>
        /// <returns>class name</returns>
        public static string GetTableNameOfChildCollection(string sFKCommonID)
        {
            if (sFKCommonID.CompareTo("UsedByDerivedKeywords") == 0)
            {
                return "Core.DataOutput.DerivedKeywordRule";
            }
            if (sFKCommonID.CompareTo("RuleParameters") == 0)
            {
                return "Core.DataOutput.RuleParameter";
            }
            return null;
        }

        #region GetSchemaTable
        /// <summary>
        /// Initializes schema table
        /// </summary>
        /// <returns>Result code.</returns>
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
        #region SetDefaultValues

        /// <summary>
        /// Sets the default values for each column
        /// </summary>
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
		#endregion

        #region UnderlyingDataStore
        /// <summary>
        /// Contains the data for this object when serializable or remote.
        /// </summary>
        [ClientVisibility(ClientVisibility.VisibilityLevel.Static)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _keywordRuleBaseData;
            }
        }
        #endregion

        #region SystemLicense

        /// <summary>
        /// Product license that this component requires to be in use
        /// </summary>
        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }
        #endregion

        #region KeywordRuleBaseData
        /// <summary>
        /// Contains the columns that make this object unique 
        /// in the data store.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class KeywordRuleBaseData: ComponentData<KeywordRuleBaseData>
        {
            #region Class properties
            public System.String ADDBY;

            public System.DateTime ADDDTTM;

            public System.String BUSINESSOBJECT;

            public System.String CATEGORY;

            public System.String COMMENTS;

            public System.Int32 DATATYPE;

            public System.String DATATYPEMONIKER;

            public System.String METHOD;

            public System.String MODBY;

            public System.DateTime MODDTTM;

            public System.String NAME;

            public System.String PRODUCTFAMILY;

            public System.Int32 RULEKEY;

            public System.String SIGNATURE;
            #endregion Class properties

            #region constructors
            /// <summary>
            /// No-arg constructor for data object.
            /// </summary>
            public KeywordRuleBaseData(): base(14)
            {
            }
            #endregion constructors
            #region GetColumnIndex
            /// <summary>
            /// Gets the index by data member name.
            /// </summary>
            public override int GetColumnIndex(string name)
            {
                int nIndex = -1;
                switch (name.ToUpper())
                {
                    case (COLUMN_ADDBY):
                        nIndex = 0;
                        break;
                    case (COLUMN_ADDDTTM):
                        nIndex = 1;
                        break;
                    case (COLUMN_BUSINESSOBJECT):
                        nIndex = 2;
                        break;
                    case (COLUMN_CATEGORY):
                        nIndex = 3;
                        break;
                    case (COLUMN_COMMENTS):
                        nIndex = 4;
                        break;
                    case (COLUMN_DATATYPE):
                        nIndex = 5;
                        break;
                    case (COLUMN_DATATYPEMONIKER):
                        nIndex = 6;
                        break;
                    case (COLUMN_METHOD):
                        nIndex = 7;
                        break;
                    case (COLUMN_MODBY):
                        nIndex = 8;
                        break;
                    case (COLUMN_MODDTTM):
                        nIndex = 9;
                        break;
                    case (COLUMN_NAME):
                        nIndex = 10;
                        break;
                    case (COLUMN_PRODUCTFAMILY):
                        nIndex = 11;
                        break;
                    case (COLUMN_RULEKEY):
                        nIndex = 12;
                        break;
                    case (COLUMN_SIGNATURE):
                        nIndex = 13;
                        break;
                }
                return nIndex;
            }
            #endregion GetColumnIndex
            #region copy
            /// <summary>
            /// Copies from one structure to another.
            /// </summary>
            /// <remarks>
            /// This is a unidirectional copy, it copies the destination 
            /// structure from the source structure.
            /// </remarks>
            /// <param name="from">Structure to copy from</param>
            /// <param name="to">Structure to copy to</param>
            protected override void Copy(KeywordRuleBaseData from, KeywordRuleBaseData to)
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.BUSINESSOBJECT = from.BUSINESSOBJECT;
                to.CATEGORY = from.CATEGORY;
                to.COMMENTS = from.COMMENTS;
                to.DATATYPE = from.DATATYPE;
                to.DATATYPEMONIKER = from.DATATYPEMONIKER;
                to.METHOD = from.METHOD;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.NAME = from.NAME;
                to.PRODUCTFAMILY = from.PRODUCTFAMILY;
                to.RULEKEY = from.RULEKEY;
                to.SIGNATURE = from.SIGNATURE;
            }
            #endregion copy
        }
        #endregion KeywordRuleBaseData
    }// KeywordRuleBase
}//Welririx.Core.DataOutput
