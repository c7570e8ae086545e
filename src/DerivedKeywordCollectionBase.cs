using System;
using System.CodeDom.Compiler;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data.Paging;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Welririx.Core.Attributes;
using Welririx.Core.Data;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// Home of the DerivedKeywordCollectionBase component and relaited DerivedKeywordCollection component.
	/// </summary>
	[GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class DerivedKeywordCollectionBase : ComponentCollection
	{
		/// <summary>
		///  Creates a new instance of the DerivedKeywordCollectionBase class. 
		/// </summary>
		/// <remarks>
		///  Initializes a new instance of the DerivedKeywordCollectionBase class, This constructor 
		///  should only be used by a serialization formatter.
		/// </remarks>
		public DerivedKeywordCollectionBase() 
		{
			m_sTableName = "DERIVEDKEYWORD";
			this.KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDKEY"));
			
			this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY","KEYWORDKEY", "KEYWORD"));
			
			SetDefaultValues();
		}

		/// <summary>
        ///  Creates a new instance of the DerivedKeywordCollectionBase class.
		/// </summary>
		/// <remarks>
        ///  Initializes a new instance of the DerivedKeywordCollectionBase class, This constructor 
		///  should only be used by a serialization formatter.
		/// </remarks>
		/// <param name="info">The stream from which to read the serialized data.</param>
		/// <param name="context">The source and destination of the serialized stream.</param>
		 public DerivedKeywordCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "DERIVEDKEYWORD";
			this.KeyColumns.Add(new DBRef(m_sTableName, "DERIVEDKEYWORDKEY"));
			
			this.ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY","KEYWORDKEY", "KEYWORD"));
			
			SetDefaultValues();
		}

		/// <summary>
		/// Gets the name of the child component type.  Used when cloning and when adding.
		/// </summary>
		protected override string ChildMoniker
		{
			get { return @"Welririx.Core.DataOutput.DerivedKeyword"; }
		}

		#region Properties

		/// <summary>
		/// Gets or sets the DERIVEDKEYWORDKEY property.
		/// </summary>
		public virtual int DerivedKeywordKey
		{
			get
			{
				return _derivedKeywordBaseData.DERIVEDKEYWORDKEY;
			}
			set
			{
				bool bChangeInIdentity = false;
				bool notify = false;
				if (_derivedKeywordBaseData.DERIVEDKEYWORDKEY != value) 
				{
					_derivedKeywordBaseData.SetDirty("DERIVEDKEYWORDKEY");
					notify = true;
					this.IsValid = false;
					this.IsLoaded = false;
					bChangeInIdentity = true;
				}
				//Set the IsNull flag as well as the member variable value.
				if (IsEmptyValue(value))
				{
					_derivedKeywordBaseData.SetNull("DERIVEDKEYWORDKEY");
					_derivedKeywordBaseData.DERIVEDKEYWORDKEY  = NullDefault.IntDefault;
				}
				else
				{
					_derivedKeywordBaseData.SetNotNull("DERIVEDKEYWORDKEY");
					_derivedKeywordBaseData.DERIVEDKEYWORDKEY = value;
				}
				if (bChangeInIdentity == true) 
				{
					NotifyParent();
				}
				if (notify) 
				{
					this.InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordBaseData.DERIVEDKEYWORDKEY);
				}
				
			}
		}

		/// <summary>
		/// Gets or sets the KEYWORDKEY property.
		/// </summary>
		public virtual int Keyword
		{
			get
			{
				if(CanAutoLoad("KEYWORDKEY"))
				{
					LoadByKey();
				}
				return _derivedKeywordBaseData.KEYWORDKEY;
			}
			set
			{
				if(CanAutoLoad("KEYWORDKEY"))
				{
					LoadByKey();
				}
				bool notify = false;
				if (_derivedKeywordBaseData.KEYWORDKEY != value) 
				{
					_derivedKeywordBaseData.SetDirty("KEYWORDKEY");
					notify = true;
				}
				//Set the IsNull flag as well as the member variable value.
				if (IsEmptyValue(value))
				{
					_derivedKeywordBaseData.SetNull("KEYWORDKEY");
					_derivedKeywordBaseData.KEYWORDKEY  = NullDefault.IntDefault;
				}
				else
				{
					_derivedKeywordBaseData.SetNotNull("KEYWORDKEY");
					_derivedKeywordBaseData.KEYWORDKEY = value;
				}
				if (notify) 
				{
					this.InternalOnPropertyChanged("KEYWORDKEY", _derivedKeywordBaseData.KEYWORDKEY);
				}
				
			}
		}

		/// <summary>
		/// Gets the name of the license.
		/// </summary>
		/// <value>The name of the license.</value>
		public override string SystemLicense
		{
			get 
			{
				  return "";
			}
		}

		/// <summary>
        /// This method is not intended to be used.
		/// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.System)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _derivedKeywordBaseData;
			}
		}

		#endregion

		#region Data Methods

		/// <summary>
		/// Gets the data value.
		/// </summary>
		/// <param name="name">The name of the value, this is the case insensitive database column name.</param>
		/// <returns>A data value for the current collection item.</returns>
		public override object GetDataValue(string name)
		{
			object val = null;
            switch (name.ToUpper())
			{
				case "DERIVEDKEYWORDKEY":
					val = _derivedKeywordBaseData.DERIVEDKEYWORDKEY;
					break;
				case "KEYWORDKEY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					val = _derivedKeywordBaseData.KEYWORDKEY;
					break;
				default:
					{
						val = base.GetDataValue(name);
						break;
					}
			}
			return val;
		}

		/// <summary>
		/// Returns a schema table based on the underlying database view.
		/// </summary>
		/// <param name="oTable">The schema table.</param>
		/// <returns>A result object.</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return DerivedKeywordBase.GetSchemaTable(out oTable);
		}

		/// <summary>
        /// This method returns a populated schema Table with the schema information found from a check out
        /// with the database via the provider.
		/// </summary>
		/// <param name="oTable">The schema table.</param>
		/// <returns>A result object.</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
            oTable = null;
			return DerivedKeywordBase.GetSchemaTable(out oTable);
		}

		/// <summary>
		/// Sets the data value.
		/// </summary>
		/// <param name="name">The name of the value, this is the case insensitive database column name.</param>
		/// <param name="value">The value to be assigned to the component.</param>
		/// <returns>A result object.</returns>
		public override Result SetDataValue(string name, object value)
		{
			Result res = Result.Success;
            switch (name.ToUpper())
			{
				case "DERIVEDKEYWORDKEY":
					if (value is int)
					{
						if ((int)value != _derivedKeywordBaseData.DERIVEDKEYWORDKEY)
						{
							_derivedKeywordBaseData.SetDirty("DERIVEDKEYWORDKEY");
							this.IsValid = false;
							this.IsLoaded = false;
							_derivedKeywordBaseData.DERIVEDKEYWORDKEY  = (int)value;
							NotifyParent();
							this.InternalOnPropertyChanged("DERIVEDKEYWORDKEY", _derivedKeywordBaseData.DERIVEDKEYWORDKEY);
						}
						//Set the IsNull flag as well as the member variable value.
						if (IsEmptyValue(value))
						{
							_derivedKeywordBaseData.SetNull("DERIVEDKEYWORDKEY");
						}
						else
						{
							_derivedKeywordBaseData.SetNotNull("DERIVEDKEYWORDKEY");
						}
					}
					else
					{
						res = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				case "KEYWORDKEY":
					if(CanAutoLoad(name))
					{
						LoadByKey();
					}
					if (value is int)
					{
						if ((int)value != _derivedKeywordBaseData.KEYWORDKEY)
						{
							_derivedKeywordBaseData.SetDirty("KEYWORDKEY");
							_derivedKeywordBaseData.KEYWORDKEY  = (int)value;
							this.InternalOnPropertyChanged("KEYWORDKEY", _derivedKeywordBaseData.KEYWORDKEY);
						}
						//Set the IsNull flag as well as the member variable value.
						if (IsEmptyValue(value))
						{
							_derivedKeywordBaseData.SetNull("KEYWORDKEY");
						}
						else
						{
							_derivedKeywordBaseData.SetNotNull("KEYWORDKEY");
						}
					}
					else
					{
						res = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
					}
					break;
				default:
					res = base.SetDataValue(name, value);
					break;
			}
			return res;
		}
        /// <summary>
		/// Sets the instance values to default, (this is the old ClearInstance method behavior prior to release 
        ///  6.2 and this method is called in constructors).
		/// </summary>
		public override void SetDefaultValues() 
		{			
			_derivedKeywordBaseData.ADDBY = NullDefault.StringDefault;
			_derivedKeywordBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_derivedKeywordBaseData.CATEGORY = NullDefault.StringDefault;
			_derivedKeywordBaseData.DERIVEDKEYWORDKEY  = NullDefault.IntDefault;
			_derivedKeywordBaseData.KEYWORDKEY  = NullDefault.IntDefault;
			_derivedKeywordBaseData.MODBY = NullDefault.StringDefault;
			_derivedKeywordBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_derivedKeywordBaseData.USAGE = NullDefault.StringDefault;
				base.SetDefaultValues();
		}

		#endregion

        #region Instance Variables

        private DerivedKeywordBase.DerivedKeywordBaseData _derivedKeywordBaseData = new DerivedKeywordBase.DerivedKeywordBaseData();

        #endregion
	}
}
