using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Collections;
using Welririx.Core.Attributes;
using Welririx.Core.Metadata;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// 	A collection of AgencyKeyword objects
	/// </summary>

	[System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class AgencyKeywordCollectionBase : ComponentCollection 
	{
		private AgencyKeywordBase.AgencyKeywordBaseData _agencyKeywordBaseData = new AgencyKeywordBase.AgencyKeywordBaseData();

		//----------------------------------
		/// <summary>
		/// Default constructor
		/// </summary>
		//----------------------------------
		public AgencyKeywordCollectionBase()
		{
			m_sTableName = "AGENCYKEYWORD";

			KeyColumns.Add( new DBRef( m_sTableName, "AGENCYKEYWORDKEY") );

			ParentLinkages.Add( new DBParentLinkage( "KEYWORDKEY", "KEYWORDKEY", "KEYWORD" ) );

			this.SetDefaultValues();
		}

		//----------------------------------
		/// <summary>
		/// Constructor for serialization
		/// </summary>
		//----------------------------------
		public AgencyKeywordCollectionBase( SerializationInfo info, StreamingContext context )
			: base( info, context ) 
		{
			m_sTableName = "AGENCYKEYWORD";

			KeyColumns.Add( new DBRef( m_sTableName, "AGENCYKEYWORDKEY") );

			ParentLinkages.Add( new DBParentLinkage( "KEYWORDKEY", "KEYWORDKEY", "KEYWORD" ) );

			this.SetDefaultValues();
		}

		//----------------------------------
		/// <summary>
		/// Child moniker
		/// </summary>
		//----------------------------------
		protected override string ChildMoniker
		{
			get
			{
				return "Welririx.Core.DataOutput.AgencyKeyword";
			}
		}

		//----------------------------------
		/// <summary>
		/// Property that corresponds to the AGENCYKEYWORDKEY column
		/// </summary>
		//----------------------------------
		public virtual int AgencyKeywordKey
		{
			get{ return this._agencyKeywordBaseData.AGENCYKEYWORDKEY; }
			set{ 
				bool isDirty = false;
				bool bPropertyChanged = false;
				if(this._agencyKeywordBaseData.AGENCYKEYWORDKEY != value)
				{
					this._agencyKeywordBaseData.SetDirty("AGENCYKEYWORDKEY");

					bPropertyChanged = true;
					IsValid = false;
					IsLoaded = false;
					isDirty = true;
				}

				// If the value is an empty value i.e. (string.Empty or NullDefault.?)
				// call SetNull to remove the existing nullness, and set the value to NullDefault
				//
				if (Component.IsEmptyValue(value))
				{
					this._agencyKeywordBaseData.SetNull("AGENCYKEYWORDKEY");
					this._agencyKeywordBaseData.AGENCYKEYWORDKEY = NullDefault.IntDefault;
				}
				else
				{
					this._agencyKeywordBaseData.SetNotNull("AGENCYKEYWORDKEY");
					this._agencyKeywordBaseData.AGENCYKEYWORDKEY = value;
				}

				if( isDirty )
				{
					NotifyParent();
				}

				if( bPropertyChanged )
				{
					InternalOnPropertyChanged( "AGENCYKEYWORDKEY", this._agencyKeywordBaseData.AGENCYKEYWORDKEY );
				}
			}
		}


		//----------------------------------
		/// <summary>
		/// Property that corresponds to the KEYWORDKEY column
		/// </summary>
		//----------------------------------
		public virtual int Keyword
		{
			get
			{ 
				if( CanAutoLoad("KEYWORDKEY") )
				{
					this.LoadByKey();
				}
				return this._agencyKeywordBaseData.KEYWORDKEY; 
			}
			set{ 
				if( CanAutoLoad("KEYWORDKEY") )
				{
					this.LoadByKey();
				}
				bool isDirty = false;
				if(this._agencyKeywordBaseData.KEYWORDKEY != value)
				{
					this._agencyKeywordBaseData.SetDirty("KEYWORDKEY");

					isDirty = true;
				}

				// If the value is an empty value i.e. (string.Empty or NullDefault.?)
				// call SetNull to remove the existing nullness, and set the value to NullDefault
				//
				if (Component.IsEmptyValue(value))
				{
					this._agencyKeywordBaseData.SetNull("KEYWORDKEY");
					this._agencyKeywordBaseData.KEYWORDKEY = NullDefault.IntDefault;
				}
				else
				{
					this._agencyKeywordBaseData.SetNotNull("KEYWORDKEY");
					this._agencyKeywordBaseData.KEYWORDKEY = value;
				}

				if( isDirty )
				{
					InternalOnPropertyChanged( "KEYWORDKEY", this._agencyKeywordBaseData.KEYWORDKEY );
				}
			}
		}


		//----------------------------------
		/// <summary>
		/// The license tags associated with the class
		/// </summary>
		//----------------------------------
		public override string SystemLicense
		{
			get{ return "";}
		}

		//----------------------------------
		/// <summary>
		/// Returns the underlying data store.
		/// </summary>
		//----------------------------------
		[ ClientVisibility( ClientVisibility.VisibilityLevel.Internal ) ]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return this._agencyKeywordBaseData;
			}
		}

		//----------------------------------
		/// <summary>
		/// Gets the data value for a column name. Used internally.
		/// </summary>
		//----------------------------------
		public override object GetDataValue(string name)
		{
			object val = null;		

			switch (name.ToUpper())
			{
				case "AGENCYKEYWORDKEY":
				{
					val = this._agencyKeywordBaseData.AGENCYKEYWORDKEY;
					break;
				}
				case "KEYWORDKEY":
				{
					if( CanAutoLoad(name) )
					{
						this.LoadByKey();
					}
					val = this._agencyKeywordBaseData.KEYWORDKEY;
					break;
				}
				default:
				{
					val = base.GetDataValue(name);
					break;
				}
			}		

			return val;
		}

		//----------------------------------
		/// <summary>
		/// Gets the schema table corresponding to the data class.
		/// </summary>
		/// <param name="oTable" type="Welririx.Data.SchemaTable">
		///		<para>
		/// 	The schema table corresponding to the data class
		///		</para>
		/// </param>
		/// <returns>
		/// A result object indicating success or failure.
		/// </returns>
		//----------------------------------
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return AgencyKeywordBase.GetSchemaTable(out oTable);
		}


		//----------------------------------
		/// <summary>
		/// Delegate method for getting the schema table corresponding to the data class.
		/// </summary>
		//----------------------------------
		protected override Result GetTheSchemaTable(out SchemaTable oTable) 
		{
			oTable = null;
			return AgencyKeywordBase.GetSchemaTable(out oTable);
		}

		//----------------------------------
		/// <summary>
		/// Sets the data value for a column.
		/// </summary>
		//----------------------------------
		public override Result SetDataValue(string name, object value)
		{
			Result r = Result.Success;

			switch (name.ToUpper())
			{
				case "AGENCYKEYWORDKEY" :
				{
					if( value is int )
					{
						if( (int) value != this._agencyKeywordBaseData.AGENCYKEYWORDKEY )
						{
							this._agencyKeywordBaseData.SetDirty("AGENCYKEYWORDKEY");
							IsValid = false;
							IsLoaded = false;
							this._agencyKeywordBaseData.AGENCYKEYWORDKEY= (int) value;
							NotifyParent();
							InternalOnPropertyChanged( "AGENCYKEYWORDKEY", this._agencyKeywordBaseData.AGENCYKEYWORDKEY );
						}
						if (Component.IsEmptyValue(value))
						{
							this._agencyKeywordBaseData.SetNull("AGENCYKEYWORDKEY");
						}
						else
						{
							this._agencyKeywordBaseData.SetNotNull("AGENCYKEYWORDKEY");
						}
					}
					else
					{
						r = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Failure, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)) );
					}
					break;
				}
				case "KEYWORDKEY" :
				{
					if( CanAutoLoad(name) )
					{
						this.LoadByKey();
					}
					if( value is int )
					{
						if( (int) value != this._agencyKeywordBaseData.KEYWORDKEY )
						{
							this._agencyKeywordBaseData.SetDirty("KEYWORDKEY");
							this._agencyKeywordBaseData.KEYWORDKEY= (int) value;
							InternalOnPropertyChanged( "KEYWORDKEY", this._agencyKeywordBaseData.KEYWORDKEY );
						}
						if (Component.IsEmptyValue(value))
						{
							this._agencyKeywordBaseData.SetNull("KEYWORDKEY");
						}
						else
						{
							this._agencyKeywordBaseData.SetNotNull("KEYWORDKEY");
						}
					}
					else
					{
						r = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Failure, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)) );
					}
					break;
				}
				default : 
				{
					r = base.SetDataValue(name, value);
					break;
				}
			}
			return r;
		}

		//----------------------------------
		/// <summary>
		/// Set the default values of the properties/fields to the table defaults
		/// </summary>
		//----------------------------------
		public override void SetDefaultValues()
		{
			this._agencyKeywordBaseData.ADDBY = NullDefault.StringDefault;
			this._agencyKeywordBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			this._agencyKeywordBaseData.AGENCYKEYWORDKEY = NullDefault.IntDefault;
			this._agencyKeywordBaseData.AGENCYOBJECT = NullDefault.StringDefault;
			this._agencyKeywordBaseData.KEYWORDKEY = NullDefault.IntDefault;
			this._agencyKeywordBaseData.MODBY = NullDefault.StringDefault;
			this._agencyKeywordBaseData.MODDTTM = NullDefault.DateTimeDefault;
			this._agencyKeywordBaseData.PARENTBOMONIKER = NullDefault.StringDefault;
			this._agencyKeywordBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
			this._agencyKeywordBaseData.PROPERTY = NullDefault.StringDefault;
			base.SetDefaultValues();
		}
	}
}
