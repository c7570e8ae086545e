using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Collections;
using Welririx.Core.Attributes;
using Welririx.Core.Metadata;
using System.Xml.Serialization;

namespace Welririx.Core.DataOutput
{
	/// <summary>
	/// 	An AgencyKeyword object represents a field from a specific Agency that the
	///		user may want to filter on. 
	///		Dorveren Public Sector system uses a business object (example: Parcel) for the source
	///		agency field. The system internally uses the 'virtual' (expanded) columns into this business object
	///		instead
	/// </summary>

	[Serializable()]
	public class AgencyKeyword : AgencyKeywordBase, IAgencyKeyword
	{
		/// <summary>
		/// Save point names must differ per operation so nested Add, Update and Delete do not share
		/// a save point.
		/// </summary>
		const string AddSavePoint			= "A_1127_9359";
		const string UpdateSavePoint		= "U_1127_9359";
		const string DeleteSavePoint		= "D_1127_9359";
		
		//----------------------------------
		/// <summary>
		/// Default constructor
		/// </summary>
		//----------------------------------
		public AgencyKeyword()
			: base()
		{			
		}

		//----------------------------------
		/// <summary>
		/// Constructor for serialization
		/// </summary>
		//----------------------------------
		public AgencyKeyword( SerializationInfo info, StreamingContext context )
			: base( info, context ) 
		{		
		}
		//----------------------------------
		/// <summary>
		/// Creating all the AgencyKeywords for a business object            
		/// </summary>
		/// p_dtProperty : Table with list of table.column and the datatype setings for the keyword
		/// p_arrProperty : PROPERTY which already exist for this KeywordKey
		/// <returns>
		/// Result of the update.
		/// </returns>
		//----------------------------------
		public Result CreateAgencyKeywordsAllParentBO( DataTable p_dtProperty, out ArrayList p_arrProperty  )
		{
			Result r = Result.Success;
			ArrayList al_Property = new ArrayList();
			bool b_IsDuplicate = false;
			
			foreach( DataRow dr_Property in p_dtProperty.Rows )
			{
				// Property is "productfamily;agencyobject;property"; fewer than three parts makes
				// the index below throw, and parts past the third are ignored.
				string s_Property =  Converter.CastToString( dr_Property["Property"] ); 
				
				ProductFamily = s_Property.Split(';')[0];
				AgencyObject = s_Property.Split(';')[1];
				Property = s_Property.Split(';')[2];
					
				ArrayList arr;
				// r accumulates across rows, so once any row fails, IsSuccess stays false and
				// every later row is skipped rather than created.
				r += GetLinkedBusinessObjectMonikers (out arr );
				if( r.IsSuccess) 
				{
					foreach ( string s_ParentBOMoniker in arr )
					{
						// ParentBOMoniker is set before the duplicate check, so the duplicate
						// branch still records the current parent on this object.
						this.ParentBOMoniker = s_ParentBOMoniker;
						// Drops the owner up to the first dot, so "DBO.LAND.PARCEL" gives
						// "LAND.PARCEL" as the keyword suffix.
						string s_ParentBOSuffix = s_ParentBOMoniker.Substring (s_ParentBOMoniker.IndexOf(".") + 1);                            
						
						// One keyword per parent, named for example
						// "KW_DBO.LAND_PARCEL_ACRES:LAND.PARCEL", so the same field can exist once
						// for each parent without clashing.
						string s_KeywordName = "KW_" + ProductFamily +"_" + AgencyObject + "_" + Property  + ":" + s_ParentBOSuffix;
				
						r += Keyword.IsDuplicate ( this.Keyword.KeywordKey, s_KeywordName, out b_IsDuplicate );
						if( r.IsSuccess )
						{
							if (! b_IsDuplicate )
							{							
								string transactionName = "CreateAgencyKeyword";
								r += this.BeginTransaction( transactionName );
								if( r.IsSuccess )
								{
									// DataType must exactly name a KeywordDataType member; any
									// other text makes Enum.Parse throw, which is not caught and
									// leaves the transaction open.
									this.Keyword.DataType	= (KeywordDataType) Enum.Parse( typeof(KeywordDataType), Converter.CastToString( dr_Property["DataType"] ) );
									this.Keyword.Comments = Converter.CastToString( dr_Property["Comments"] );
									this.Keyword.Name = s_KeywordName;
									// The keyword must exist before the link row is added, and the
									// link key exists only after Add, so DetailsKey is set last
									// and written back with Keyword.Update.
									r += this.CreateKeyword();
									if( r.IsSuccess ) 
									{
										r += this.Add();
									}
				
									if ( r.IsSuccess ) 
									{
										// Points the keyword back at the new link row, replacing
										// the placeholder 1 set in CreateKeyword.
										this.Keyword.DetailsKey = AgencyKeywordKey;
										r += this.Keyword.Update();
									}

									if ( r.IsSuccess ) 
									{
										r += this.CommitTransaction( transactionName );
									}
									else
									{
										r += this.RollBackTransaction( transactionName );
									}
								}
							}
							else
							{
								// Duplicates are reported back by Property only; with several
								// parents the same Property can be added more than once.
								al_Property.Add( this.Property );
							}
						}
					}
				}
			}
			p_arrProperty = al_Property;
			return r;
		}
		//----------------------------------
		/// <summary>
		/// Creating the first AgencyKeyword for a business object            
		/// </summary>
		/// p_dtProperty : Table with list of table.column and the datatype setings for the keyword
		/// p_arrProperty : PROPERTY which already exist for this KeywordKey
		/// <returns>
		/// Result of the update.
		/// </returns>
		//----------------------------------
		public Result CreateAgencyKeywordsFirstParentBO( DataTable p_dtProperty, out ArrayList p_arrProperty  )
		{
			Result r = Result.Success;
			ArrayList al_Property = new ArrayList();
			bool b_IsDuplicate = false;
			
			foreach( DataRow dr_Property in p_dtProperty.Rows )
			{
				string s_Property =  Converter.CastToString( dr_Property["Property"] ); 
				
				ProductFamily = s_Property.Split(';')[0];
				AgencyObject = s_Property.Split(';')[1];
				Property = s_Property.Split(';')[2];				
				string s_KeywordName = "KW_" + ProductFamily +"_" + AgencyObject + "_" + Property ;
				
				r += Keyword.IsDuplicate ( this.Keyword.KeywordKey, s_KeywordName, out b_IsDuplicate );
				
				if( r.IsSuccess )
				{
					if (! b_IsDuplicate )
					{
						ArrayList arr;
						// Parents are looked up only after the duplicate check, so duplicates
						// never hit the metadata query.
						r += GetLinkedBusinessObjectMonikers (out arr );
						// As in CreateAgencyKeywordsAllParentBO, an object with no linked parent
						// gets no keyword.
						if( r.IsSuccess && arr.Count > 0 )
						{
							string transactionName = "CreateAgencyKeyword";
							r += this.BeginTransaction( transactionName );
							if( r.IsSuccess )
							{
								// Only the first linked parent is used.
								this.ParentBOMoniker = Converter.CastToString(arr[0]);
								this.Keyword.DataType	= (KeywordDataType) Enum.Parse( typeof(KeywordDataType), Converter.CastToString( dr_Property["DataType"] ) );
								this.Keyword.Comments = Converter.CastToString( dr_Property["Comments"] );
								this.Keyword.Name = s_KeywordName;
								r += this.CreateKeyword();
								if( r.IsSuccess ) 
								{
									r += this.Add();
								}
								
								if ( r.IsSuccess ) 
								{
									this.Keyword.DetailsKey = AgencyKeywordKey;
									r += this.Keyword.Update();
								}

								if ( r.IsSuccess ) 
								{
									r += this.CommitTransaction( transactionName );
								}
								else
								{
									r += this.RollBackTransaction( transactionName );
								}
							}
						}
					}
					else
					{
						al_Property.Add( this.Property );
					}
				}
			}
			p_arrProperty = al_Property;
			return r;
		}
		//----------------------------------
		/// <summary>
		/// Creating the first AgencyKeyword for an Agency            
		/// </summary>
		/// p_dtProperty : Table with list of table.column and the datatype setings for the keyword
		/// p_arrProperty : PROPERTY which already exist for this KeywordKey
		/// <returns>
		/// Result of the update.
		/// </returns>
		//----------------------------------

		public Result CreateAgencyKeywords( DataTable p_dtProperty, out ArrayList p_arrProperty )
		{
			Result r = Result.Success;
			ArrayList al_Property = new ArrayList();
			bool b_IsDuplicate = false;
			
			foreach( DataRow dr_Property in p_dtProperty.Rows )
			{				
				string s_Property =  Converter.CastToString( dr_Property["Property"] ); 

				ProductFamily = s_Property.Split(';')[0];
				AgencyObject = s_Property.Split(';')[1];
				Property = s_Property.Split(';')[2];
				
				string s_KeywordName = "KW_" + ProductFamily +"_" + AgencyObject + "_" + Property ;
				
				r += Keyword.IsDuplicate ( this.Keyword.KeywordKey, s_KeywordName, out b_IsDuplicate );
				if( r.IsSuccess )
				{
					if (! b_IsDuplicate )
					{							
						string transactionName = "CreateAgencyKeyword";
						r += this.BeginTransaction( transactionName );
						if( r.IsSuccess )
						{
							// A single space stands for "no parent" in this variant.
							this.ParentBOMoniker = " ";
							this.Keyword.DataType	= (KeywordDataType) Enum.Parse( typeof(KeywordDataType), Converter.CastToString( dr_Property["DataType"] ) );
							this.Keyword.Comments = Converter.CastToString( dr_Property["Comments"] );
							this.Keyword.Name = s_KeywordName;
							r += this.CreateKeyword();
							if( r.IsSuccess ) 
							{
								r += this.Add();
							}
							
							if ( r.IsSuccess ) 
							{
								this.Keyword.DetailsKey = AgencyKeywordKey;
								r += this.Keyword.Update();
							}

							if ( r.IsSuccess ) 
							{
								r += this.CommitTransaction( transactionName );
							}
							else
							{
								r += this.RollBackTransaction( transactionName );
							}
						}
					}
					else
					{
						al_Property.Add( this.Property );
					}
				}
			}
			p_arrProperty = al_Property;
			return r;
		}

		//----------------------------------
		/// <summary>
		/// Update AgencyKeyword   
		/// </summary>
		/// <returns>
		/// Result of the update.
		/// </returns>
		//----------------------------------
		public Result ModifyAgencyKeyword()
		{
			Result r = Result.Success;
			{
				string transactionName = "ModifyAgenyKeyword";
				r += this.BeginTransaction( transactionName );
				if( r.IsSuccess )
				{
					r += this.Keyword.Update();
					if( r.IsSuccess ) 
					{
						r += this.CommitTransaction( transactionName );
					}
					else
					{
						r += this.RollBackTransaction( transactionName );
					}
				}
			}
			return r;
		}
		
		//----------------------------------
		/// <summary>
		/// Remvoves the AgencyKeyword.
		/// </summary>
		/// <returns>
		/// Result of the remove.
		/// </returns>
		//----------------------------------
		public Result RemoveAgencyKeyword()
		{
            Result r = Result.Success;

            // A keyword used as a parameter of a derived keyword cannot be removed; a failure
            // result is returned and nothing is deleted.
            if ( Keyword.UseAsDerivedKeywordParameter.Count == 0 )
            {

			    string transactionName = "RemoveAgenyKeyword";
			    r += this.BeginTransaction(  transactionName  );
			    if( r.IsSuccess )
			    {
					// The key is kept before Delete because the link row, which holds the keyword
					// reference, is gone afterward.
					int iKeywordKey = Keyword.KeywordKey;
				    r += this.Delete();
                    if( r.IsSuccess )
                    {
                        // The link row is deleted first and the keyword second, both inside the
                        // same transaction so either both go or neither does.
                        r += this.RemoveKeyword( iKeywordKey);
                    }
				    if( r.IsSuccess ) 
				    {
					    r += this.CommitTransaction(  transactionName );
				    }
				    else
				    {
					    r += this.RollBackTransaction(  transactionName );
				    }
			    }   
            }
            else
            {
                r += new Result(this, 6922997L, ResultSeverity.Failure, "Derived keyword(s) found in RemoveBOKeyword");
            }

			return r;
		}
		
		//----------------------------------
		/// <summary>
		/// Returns the list of BusinessObjectMonikers that have a relationship with
		///	this Property.
		/// </summary>
		/// <param name="p_alLinkedMonikers">Array List containing list of the monikers </param>
		/// <returns>Result object indicating success or failure</returns>
		//----------------------------------
		public Result GetLinkedBusinessObjectMonikers( out ArrayList p_alLinkedMonikers  )
		{
			Result r = Result.Success;
			
			p_alLinkedMonikers = new ArrayList();
			
			// Split the input ProductFamily
			int iDotIndex = ProductFamily.IndexOf(".");
			// ProductFamily must hold "OWNER.FAMILY" with a dot; with no dot IndexOf gives -1 and
			// Substring throws. Only the first dot splits, so "A.B.C" gives owner "A" and family
			// "B.C".
			string sOwner = ProductFamily.Substring(0, iDotIndex);
			string sFamily = ProductFamily.Substring(iDotIndex + 1);

			StringBuilder sbSQL = new StringBuilder();
			
			// build SQL query string
			sbSQL.Append("SELECT PF_PK.OWNER, PF_PK.NAME, TBL_PK.COMMONID");
			sbSQL.Append(" FROM METADATA.PRODUCTFAMILY PF_PK, METADATA.DBTABLE TBL_PK,");
			sbSQL.Append(" METADATA.PRODUCTFAMILY PF_FK, METADATA.DBTABLE TBL_FK,");
			sbSQL.Append(" METADATA.DBCOLUMN COL_PK, METADATA.DBCOLUMN COL_FK,");
			sbSQL.Append(" METADATA.DBCONSTRAINT CON, METADATA.DBCOLUMNCONSTRAINTLINK LINK");
			sbSQL.Append(" WHERE PF_FK.PRODFAMILYKEY = TBL_FK.PRODFAMILYKEY");
			sbSQL.Append(" AND TBL_FK.TABLEKEY = COL_FK.TABLEKEY");
			sbSQL.Append(" AND COL_FK.COLUMNKEY = LINK.COLUMNKEY");
			sbSQL.Append(" AND LINK.REFCOLUMNKEY = COL_PK.COLUMNKEY");
			sbSQL.Append(" AND CON.CONSTRAINTKEY = LINK.CONSTRAINTKEY");
			// Only foreign key constraints count, so a parent is any table whose column is
			// referenced by a column of the agency table named by AgencyObject in this product
			// family.
			sbSQL.Append(" AND CON.TYPE LIKE 'F'");
			sbSQL.Append(" AND CON.TABLEKEY = TBL_FK.TABLEKEY");
			sbSQL.Append(" AND COL_PK.TABLEKEY = TBL_PK.TABLEKEY");
			sbSQL.Append(" AND TBL_PK.PRODFAMILYKEY = PF_PK.PRODFAMILYKEY");
			// LIKE is used with no wildcard added, so this matches exactly unless the value itself
			// holds % or _. Quotes are doubled first so a value with ' stays inside the literal.
			sbSQL.Append(" AND PF_FK.NAME LIKE '" + EscapeSqlLiteral(sFamily) + "'");
			sbSQL.Append(" AND TBL_FK.COMMONID LIKE '" + EscapeSqlLiteral(AgencyObject) + "'");
			sbSQL.Append(" AND PF_FK.OWNER LIKE '" + EscapeSqlLiteral(sOwner) + "'");
			
			DataSet dsTables	= null;
			DataSource ds = new DataSource();

			// execute the query
			CDBProvider provider = UserInfo.GetProvider();
			ds.Init( /* schema */ null, provider );
			// The result of ExecSQL replaces r rather than adding to it, so an earlier failure in
			// r is not carried.
			r = ds.ExecSQL( sbSQL.ToString(), ref dsTables );
			
			// if the query succeeds & found some data, construct the arraylist to return
			if( r.IsSuccess && !r.IsNoDataFound )
			{
				foreach( DataRow dr_ParentBO in dsTables.Tables[0].Rows )
				{
					// Each moniker is "OWNER.NAME.COMMONID" of the parent table, for example
					// "DBO.LAND.PARCEL".
					p_alLinkedMonikers.Add( dr_ParentBO["OWNER"].ToString() + "." + dr_ParentBO["NAME"].ToString() + "." + dr_ParentBO["COMMONID"].ToString() );
				}
			}

			return r;
		}

		//----------------------------------
		/// <summary>
		/// Doubles single quotes so a value can be used inside a SQL string literal.
		/// </summary>
		//----------------------------------
		private static string EscapeSqlLiteral( string p_sValue )
		{
			return p_sValue == null ? p_sValue : p_sValue.Replace("'", "''");
		}

		//----------------------------------
		/// <summary>
		/// Creates the Keyword required for the AgencyKeyword
		/// </summary>
		/// <returns>
		/// Result of the Create.
		/// </returns>
		//----------------------------------
		private Result CreateKeyword()
		{
			Result r = Result.Success;

			// 1 is a placeholder until the link row key is known; the caller overwrites it after
			// Add.
			this.Keyword.DetailsKey = 1;
			this.Keyword.Type	= KewordType.AGENCY;

			r += this.Keyword.Add();
							
			return r;
		}
			
		//----------------------------------
		/// <summary>
		/// Remvoves the KeyWord.
		/// </summary>
		/// <param name="p_iKeywordKey">Key of Keyword to Remove.  </param>
		/// <returns>
		/// Result of the remove.
		/// </returns>
		//----------------------------------
		private Result RemoveKeyword( int p_iKeywordKey)
		{
			Result r = Result.Success;
			
			Welririx.Core.DataOutput.IKeywordSetup  k =			
				ServerApplication.NewComponent( "Welririx.Core.DataOutput.KeywordSetup", UserInfo ) as Welririx.Core.DataOutput.IKeywordSetup ;
			
			if (k!=null)
			{				
				k.KeywordKey = p_iKeywordKey;
				r += k.Load();						
				if (r.IsSuccess)
				{
					// A keyword that no longer exists is treated as already removed and is not an
					// error.
					if (!r.IsNoDataFound)
					{
						r += k.Delete();						
					} 
				}
				else
				{
					r += new Result(this, 6922999L, ResultSeverity.Failure, "Unable to Load Keyword object in RemoveKeyword.");
				}				
			}
			else
			{
				r += new Result(this, 6922996L,  ResultSeverity.Failure, "Unable to allocate Memory for Keyword object in RemoveKeyword.");
			}
			return r;
		}


		//----------------------------------
		/// <summary>
		///  Custom Add in transaction. 
		///  Overrides the base Add to allow auditing updates to get stored.
		/// </summary>
		/// <returns>A result object that returns the status of the commands.</returns>
		//----------------------------------
		public override Result Add()
		{
			Result result = Result.Success;

			// Initiate Transaction
			result = this.BeginTransaction(AddSavePoint);

			if( result.IsSuccess)
			{
				try
				{
					// Perform Add
					result = this.AddInternal();

					if( result.IsSuccess )
					{
						// Commit transaction
						result = this.CommitTransaction( AddSavePoint );
					}
					else
					{
						// Rollback transaction
						result = result.Add(this.RollBackTransaction( AddSavePoint ));
					}
				}
				catch (Exception ex)
				{
					// Rollback transaction
					result = result.Add(this.RollBackTransaction(AddSavePoint));
					// The rollback result is added first so both the rollback outcome and the
					// exception are reported.
					result = result.Add(new Result(2031L, ResultSeverity.Failure, ex));
				}
			}
			return result;
		}

		//----------------------------------
		/// <summary>
		///  Custom Update in transaction. 
		///  Overrides the base Update to allow auditing updates to get stored.
		/// </summary>
		/// <returns>A result object that returns the status of the commands.</returns>
		//----------------------------------
		public override Result Update()
		{
			Result result = Result.Success;

			// Initiate Transaction
			result = this.BeginTransaction(UpdateSavePoint);

			if (result.IsSuccess)
			{
				try
				{
					 // Perform Update
					result = this.UpdateInternal();

					if (result.IsSuccess)
					{
						// Commit transaction
						result = this.CommitTransaction(UpdateSavePoint);
					}
					else
					{
						// Rollback transaction
						result = result.Add(this.RollBackTransaction(UpdateSavePoint));
					}
				}
				catch (Exception ex)
				{
					// Rollback transaction
					result = result.Add(this.RollBackTransaction(UpdateSavePoint));
					result = result.Add(new Result(2032L, ResultSeverity.Failure, ex));
				}
			}
			return result;
		}

		//----------------------------------
		/// <summary>
		///  Custom Delete in transaction. 
		///  Overrides the base Delete to allow auditing updates to get stored.
		/// </summary>
		/// <returns>A result object that returns the status of the commands.</returns>
		//----------------------------------
		public override Result Delete()
		{
			Result result = Result.Success;

			// Initiate Transaction
			result = this.BeginTransaction(DeleteSavePoint);

			if (result.IsSuccess)
			{
				try
				{
					 // Perform Delete
					result = this.DeleteInternal();

					if (result.IsSuccess)
					{
						// Commit transaction
						result = this.CommitTransaction(DeleteSavePoint);
					}
					else
					{
						// Rollback transaction
						result = result.Add(this.RollBackTransaction(DeleteSavePoint));
					}
				}
				catch (Exception ex)
				{
					// Rollback transaction
					result = result.Add(this.RollBackTransaction(DeleteSavePoint));
					result = result.Add(new Result(2033L, ResultSeverity.Failure, ex));
				}
			}
			return result;
		}
	}
}
