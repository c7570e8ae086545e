using System;
using System.IO;
using System.Collections;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using Welririx.Core ;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Water = Welririx.MeterManagement.Water;

namespace Welririx.Core.DataOutput 
{
	/// <summary>
	/// This is our KeywordSetup component class
	/// </summary>
	[Serializable()]
	public partial class KeywordSetup: KeywordSetupBase, IKeywordSetup
	{
		#region IKeywordSetup Implemented Methods

		/// <summary>
		/// Returns the Derived keywords that have the current keyword name as a parameter.
		/// </summary>
		public IDerivedKeywordRuleCollection UseAsDerivedKeywordParameter
		{
			get
			{
				// Builds a new collection on each read, listing every derived keyword rule that
				// names this keyword as a parameter value. Assert is called on the load and on
				// each add.
				IDerivedKeywordRuleCollection derivedKeywordCollection = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRuleCollection", UserInfo) as IDerivedKeywordRuleCollection;
				IDerivedKeywordRuleParameterValueCollection derivedKeywordParameterCollection = ServerApplication.NewComponent("Welririx.Core.DataOutput.DerivedKeywordRuleParameterValueCollection", UserInfo) as IDerivedKeywordRuleParameterValueCollection;
				derivedKeywordParameterCollection.GetDerivedKeywordsByParameterValue(this.Name).Assert();

				foreach(IDerivedKeywordRuleParameterValue derivedKeywordParameter in derivedKeywordParameterCollection)
				{
					derivedKeywordCollection.Add(derivedKeywordParameter.DerivedKeywordRule).Assert();
				}
				return derivedKeywordCollection;
			}
		}
		

		/// <summary>
		/// This method has been deprecated, use the Add method
		/// </summary>
		[Obsolete("This method has been deprecated, use the Add method")]
		public Result AddKeyword()
		{
			return Add();
		}

		/// <summary>
		/// This method has been deprecated, use the Delete method
		/// </summary>
		[Obsolete("This method has been deprecated, use the Delete method")]
		public Result DeleteKeyword()
		{
			return Delete();
		}

		/// <summary>
		/// This method has been deprecated, use the Update method
		/// </summary>
		[Obsolete("This method has been deprecated, use the Update method")]
		public Result UpdateKeyword()
		{
			return Update();
		}


		/// <summary>
		/// 	Checks if this keyword is a duplicate.
		/// </summary>
		/// <param name="p_iKeywordKey">The Keyword Key to be used for comparison</param>
		/// <param name="p_sKeywordName">The Keyword Name to be used for comparison</param>
		/// <param name="p_bDuplicate">A flag to indicate if this is a Duplicate</param>
		/// <returns>A Result object</returns>
		/// <seealso cref="IKeywordSetup.IsDuplicate(int, string, out bool)"/>
		public Result IsDuplicate(int p_iKeywordKey, string p_sKeywordName, out bool p_bDuplicate)
		{
			Result result = Result.Success;
			bool isDuplicate = false;
 
			// Looks up the name with a separate component so that this instance's own state is
			// left alone.
			IKeywordSetup keyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", UserInfo) as IKeywordSetup;
			if (keyword != null)
			{
				keyword.Name = p_sKeywordName;
				result += keyword.LoadByID();
				if(result.IsSuccess)
				{
					// A name that is not found is not a duplicate. A name found under the same key
					// is this record itself.
					if(!result.IsNoDataFound)
					{
						if(keyword.KeywordKey != p_iKeywordKey)
						{
							isDuplicate = true;
						}
					}						
				}
				else
				{
					// When the load fails, p_bDuplicate stays false, so callers have to check the
					// returned result as well as the flag.
					result += new Result(this, 6922999, ResultSeverity.Warning, String.Format("Could not load keyword '{0}' while checking for duplicates", p_sKeywordName));
				}

			}
			else
			{
				result += new Result(this, 6922996, ResultSeverity.Warning, "Unable to create Keyword object in IsDuplicate.");
			}
			p_bDuplicate = isDuplicate;
			return result;
		}

		/// <summary>
		/// 	Loads a KeywordSetup record by details key and type
		/// </summary>
		/// <param name="p_iDetailsKey">The detail key.</param>
		/// <param name="p_Type">The keyword type.</param>
		/// <returns>A Result object</returns>
		public Result LoadKeyword(int p_iDetailsKey, KewordType p_Type)
		{
			DBOperativeCollection objOperatives = new DBOperativeCollection();
			objOperatives.Add(new IDOperativeByCommonID("Core.DataOutput","KeywordSetup.DetailsKey",ComparisonOperator.Equals,p_iDetailsKey));
			objOperatives.Add(new IDOperativeByCommonID("Core.DataOutput","KeywordSetup.Type",ComparisonOperator.Equals,(int)p_Type));
			return (this.Load(objOperatives));
		}

		/// <summary>
		/// This is an internal method to fetch the value associated with the agency variable.
		/// </summary>
		public Result GetAgencyVariableKeywordValue(ref string p_sValue)
		{
			Result result = Result.Success;
			// Only AgencyVariable keywords have a value. Any other type returns a warning and
			// leaves p_sValue as it was.
			if (KewordType.AgencyVariable == this.Type)
			{
 				Welririx.Core.AgencyVariables.IAgencyVariables objAgencyVariables = Welririx.Core.ServerApplication.NewComponent("Welririx.Core.AgencyVariables.AgencyVariables", UserInfo) as Welririx.Core.AgencyVariables.IAgencyVariables;
				if (objAgencyVariables != null)
				{
					objAgencyVariables.VariableKey = DetailsKey;
					result += objAgencyVariables.LoadByKey();
					if (result.IsSuccess && !result.IsNoDataFound)
					{
						switch (objAgencyVariables.Type)
						{
							case Welririx.Core.AgencyVariables.VariableType.Integer:
								// The number and date are formatted with the current culture, so
								// the text depends on the server's locale.
								p_sValue = objAgencyVariables.ValueAsInt.ToString();
								break;
							case  Welririx.Core.AgencyVariables.VariableType.Float:
								p_sValue = objAgencyVariables.ValueAsFloat.ToString();
								break;
							case  Welririx.Core.AgencyVariables.VariableType.DateTime:
								p_sValue = objAgencyVariables.ValueAsDateTime.ToString();
								break;
							case  Welririx.Core.AgencyVariables.VariableType.String:
								p_sValue = objAgencyVariables.ValueAsString;
								break;
							default:
								result += new Result(this, 6922000, ResultSeverity.Warning, "Invalid AgencyVariable type :" + objAgencyVariables.Type + ": in GetAgencyVariableKeywordValue().");
								break;
						}
					}
					else
					{
						result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load AgencyVariable in GetAgencyVariableKeywordValue().");
					}
				}
				else
				{
					result += new Result(this, 6922994, ResultSeverity.Warning, "NULL AgencyVariable in GetAgencyVariableKeywordValue().");
				}
			}
			else
			{
				result += new Result(this, 6922991, ResultSeverity.Warning, "Not an AgencyVariable in GetAgencyVariableKeywordValue().");
			}
			return result;
		}

		/// <summary>
		/// This is an internal method to get the moniker and property from eWelririx for business objects
		/// </summary>
		public Result GetBOMonikerProperty(ref string p_sBOMoniker, ref string p_sBOProperty)
		{
			if (Type != KewordType.BusinessObject)
				return new Result(this, 6922991, ResultSeverity.Warning, String.Format("Tried to get moniker and property for '{0}' however only BusinessObject is supported", Type));

			Result result = Result.Success;
			p_sBOMoniker = NullDefault.StringDefault;
			p_sBOProperty = NullDefault.StringDefault;
			IBOKeyword objBOKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.BOKeyword", UserInfo) as IBOKeyword;
			if (objBOKeyword != null)
			{
				objBOKeyword.BOKeywordKey = DetailsKey;
				result += objBOKeyword.LoadByKey();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					// The moniker is the trimmed product family and business object joined by a
					// dot, for example "Welririx.Billing.Bill".
					p_sBOMoniker = objBOKeyword.ProductFamily.Trim() + "." + objBOKeyword.BusinessObject.Trim();
					p_sBOProperty = objBOKeyword.Property.Trim();
				}
				else
				{
					result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load BOKeyword in GetBOMonikerProperty().");
				}
			}
			else
			{
				result += new Result(this, 6922994, ResultSeverity.Warning, "NULL BOKeyword in GetBOMonikerProperty().");
			}
			return result;
		}

		/// <summary>
		/// Gets the moniker and property from eWelririx for business objects
		/// </summary>
		/// <param name="moniker">The moniker to set</param>
		/// <param name="property">The property to set</param>
		/// <returns>The result of the function</returns>
		public Result GetBoKeywordDetails(out string moniker, out string property)
		{
			moniker = NullDefault.StringDefault;
			property = NullDefault.StringDefault;

			if (Type != KewordType.BusinessObject)
				return new Result(this, 6922991, ResultSeverity.Warning, String.Format("Tried to get moniker and property for '{0}' DetailKey '{1}' however only BusinessObject is supported.", Type, DetailsKey));

			// Load the current BOKeyword
			Result result = Result.Success;
			// Uses the related BOKeywords when any are loaded and matches on DetailsKey. If
			// several match, the last one wins. If none match, the values stay empty and the
			// warning below is raised.
			if(BOKeywords.Count > 0)
			{
				foreach(IBOKeyword bo in BOKeywords)
				{
					if(bo.BOKeywordKey == DetailsKey)
					{
						moniker = bo.ProductFamily.Trim() + "." + bo.BusinessObject.Trim();
						property = bo.Property.Trim();
					}
				}

			}
			else
			{
				// If it wasn't on the relation then load up using BoProperty DetailsKey
				result += GetBOMonikerProperty(ref moniker, ref property);
			}

			// An empty moniker or property raises a warning, even when the lookup itself
			// succeeded.
			if (string.IsNullOrEmpty(moniker) || string.IsNullOrEmpty(property))
			{
				result += new Result(-1, ResultSeverity.Warning, "Could not get the moniker or property names for the detail " + DetailsKey);
			}

			return result;
		}

		/// <summary>
		/// This is an internal method to get the moniker and property for agency objects from eWelririx
		/// </summary>
		public Result GetAgencyMonikerProperty(ref string moniker, ref string property)
		{
			Result result = Result.Success;

			if (Type != KewordType.AgencyObject)
				return new Result(this, 6922991, ResultSeverity.Warning, String.Format("Tried to get moniker and property for '{0}' however only AgencyObject is supported", Type));

			// The outputs are cleared only after the type check, so for other types they keep the
			// caller's values.
			moniker = NullDefault.StringDefault;
			property = NullDefault.StringDefault;
			IAgencyKeyword objAgencyKeyword = ServerApplication.NewComponent("Welririx.Core.DataOutput.AgencyKeyword", UserInfo) as IAgencyKeyword;
			if (objAgencyKeyword != null)
			{
				objAgencyKeyword.AgencyKeywordKey= DetailsKey;
				result += objAgencyKeyword.LoadByKey();
				if (result.IsSuccess && !result.IsNoDataFound)
				{
					moniker = objAgencyKeyword.ProductFamily.Trim() + "." + objAgencyKeyword.AgencyObject.Trim();
					property = objAgencyKeyword.Property.Trim();
				}
				else
				{
					result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load AgencyKeyword in GetAgencyMonikerProperty().");
				}
			}
			else
			{
				result += new Result(this, 6922994, ResultSeverity.Warning, "NULL AgencyKeyword in GetAgencyMonikerProperty().");
			}
			return result;
		}
		/// <summary>
		/// This is an internal method to output the meter information to an xml file using a specific template.
		/// </summary>
		public Result DoMeterOutputStart(string p_sTemplateFilePath, string p_sOutputXMLDataFile, string p_sFormattedOutputDataFile)
		{
			Result result = Result.Success;
		
			try
			{
				//Open the writer
				this.m_sOutputDataXML = p_sOutputXMLDataFile;
				this.m_sFormattedOutputDataFile = p_sFormattedOutputDataFile;
				this.m_nLastRouteKey = NullDefault.IntDefault;
				this.m_DataWriter = new StreamWriter(this.m_sOutputDataXML, false);

				//Open the xml template file with the data
				m_objMEOTL = new OutputTemplateProcess(p_sTemplateFilePath,UserInfo);
				result += m_objMEOTL.LoadOutputTemplate();
				if (result.IsSuccess)
					result += m_objMEOTL.DoOutputStart();

				XmlNodeList objProcessSpecificNodes = null;
				if (result.IsSuccess)
 					objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//METEREXPORT/_METERREADING");
				
				if (result.IsSuccess)
				{
	        
					// A missing _METERREADING node leaves the tolerance fields at their defaults.
					// More than one node only warns, and the attributes are not read.
					if (objProcessSpecificNodes.Count==1)
					{
	 
						foreach (XmlAttribute objAttribute in objProcessSpecificNodes[0].Attributes)
						{
							// Attribute names are matched without regard to case, and any
							// attribute not listed is ignored.
							switch(objAttribute.Name.ToUpper())
							{
								case "_DAYSBEFORE":
									m_nDaysBefore = Converter.CastToInt(objAttribute.Value);
									break;
								case "_DAYSAFTER":
									m_nDaysAfter = Converter.CastToInt(objAttribute.Value);
									break;
								case "_MINPERCENT":
									m_nMinPercent = Converter.CastToInt(objAttribute.Value);
									break;
								case "_MAXPERCENT":
									m_nMaxPercent = Converter.CastToInt(objAttribute.Value);
									break;
							}
						}
					}
					else if (objProcessSpecificNodes.Count>1)
						result += new Result(-1, ResultSeverity.Warning, "Multiple METEREXPORT/_METERREADING nodes found");
				}
				//Write Header Xml for this PrintJob
				if (result.IsSuccess)
				{
					this.m_DataWriter.Write("<WELRIRIX>");
					this.m_DataWriter.Write("<ROUTES>");
				}
				else
				{
					// On failure the writer is closed and both files are deleted, so the caller is
					// not left with a half-started export.
					if (this.m_DataWriter!=null)
						this.m_DataWriter.Close();
					this.m_DataWriter = null;
					this.m_objMEOTL = null;
					this.m_sFormatterXSL = NullDefault.StringDefault ;

					//Delete empty XML file.
					if (System.IO.File.Exists(this.m_sOutputDataXML))
						System.IO.File.Delete(this.m_sOutputDataXML);

					//Delete empty outputfile.
					if (System.IO.File.Exists(p_sFormattedOutputDataFile))
						System.IO.File.Delete(p_sFormattedOutputDataFile);
			
					this.m_sOutputDataXML = NullDefault.StringDefault ;
					this.m_sFormattedOutputDataFile = NullDefault.StringDefault ;
				}
			}
			catch (Exception e)
			{
				if (this.m_DataWriter != null)
					this.m_DataWriter.Close();
				this.m_DataWriter = null;
				this.m_objMEOTL = null;
				if (System.IO.File.Exists(this.m_sOutputDataXML))
					System.IO.File.Delete(this.m_sOutputDataXML);
				result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled Exception in DoMeterOutputStart" + e.Message , e );
			}
			return result;
		}

		/// <summary>
		/// This is an internal method to output the meter information to an xml file on a per route basis.
		/// </summary>
		public Result DoMeterOutput(int p_nRouteKey, ArrayList p_arMeterIDs, int p_nReadingExportActivityKey)
		{
			Result result = Result.Success;
	
			m_nReadingExportActivityKey = p_nReadingExportActivityKey;
			try
			{
				bool blnFirstTimeForThisRoute = false;
	 


				if (m_objMEOTL != null)
				{
					//For every new Route found, dump the previous Routes' meter details.
					if (this.m_nLastRouteKey != p_nRouteKey)
					{
						//first time for this route
						blnFirstTimeForThisRoute=true;
						// There is nothing to close on the first call of an export, because
						// m_nLastRouteKey still holds its default.
						if (this.m_nLastRouteKey != NullDefault.IntDefault)
						{
							//if there was a previous route use the component otherwise no need
							try
							{
								//get from previous route
								Water.IReadingExportRouteDetailCollection objReadingExportRouteDetailCollection = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportRouteDetailCollection",UserInfo) as Water.IReadingExportRouteDetailCollection;
								Water.IReadingExportRouteDetail objReadingExportRouteDetail = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportRouteDetail",UserInfo) as Water.IReadingExportRouteDetail;
								Water.IReadingExportActivity objReadingExportActivity = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportActivity",UserInfo) as Water.IReadingExportActivity ;

								if (objReadingExportRouteDetailCollection!=null && objReadingExportRouteDetail!=null && objReadingExportActivity!=null)
								{

									//for this route we should always have one record in ReadingExportRouteDetails
									result += objReadingExportRouteDetailCollection.GetReadingExportRouteDetailsByRoute(p_nReadingExportActivityKey,this.m_nLastRouteKey);
									if (objReadingExportRouteDetailCollection.Count>0)
									{

										objReadingExportRouteDetail = (Water.IReadingExportRouteDetail)objReadingExportRouteDetailCollection[0];


										result += OutputExportedFooter(this.m_DataWriter, objReadingExportRouteDetail) ;

										this.m_DataWriter.Write("</EXPORTEDMETERS>");

										result += OutputExceptionMeter(this.m_DataWriter, objReadingExportActivity, objReadingExportRouteDetail) ;


									}
								}
								// The closing ROUTE tag is written even when no route detail
								// record was found for the previous route.
								m_DataWriter.Write("</ROUTE>");
							}
							catch (Exception e)
							{
								result += new Result(this, 6922995, ResultSeverity.Warning, "DataWriter could not write" + e.Message , e );
							}
						}
					}
					if (result.IsSuccess)
					{
						//Added for the first meter in this route.
						if (blnFirstTimeForThisRoute)
						{
							m_DataWriter.Write("<ROUTE KEY='" + p_nRouteKey  + "'>");
							//Output Route
						}


						Water.IRoute objRoute = ServerApplication.NewComponent("Welririx.MeterManagement.Water.Route",UserInfo) as Water.IRoute;

						//Collect all the meters for this route
						try
						{
							objRoute.RouteKey = p_nRouteKey;
							result += objRoute.LoadByKey();
							if (result.IsSuccess)
							{
								// The meter list is rebuilt from p_arMeterIDs alone, so the meters
								// loaded with the route are cleared first.
								if (objRoute.Meters != null)
									result += objRoute.Meters.Clear();

								AssetManagement.Water.IWaterMeterCollection objWaterMeterCollection = ServerApplication.NewComponent("Welririx.AssetManagement.Water.WaterMeterCollection",UserInfo) as AssetManagement.Water.IWaterMeterCollection ;
								AssetManagement.Water.IMeterReading objMeterReading = ServerApplication.NewComponent("Welririx.AssetManagement.Water.MeterReading",UserInfo) as AssetManagement.Water.IMeterReading ;
				
								foreach (Int32 iMeterID in p_arMeterIDs)
								{
									AssetManagement.Water.IWaterMeter objWaterMeter = ServerApplication.NewComponent("Welririx.AssetManagement.Water.WaterMeter",UserInfo) as AssetManagement.Water.IWaterMeter ;
									objWaterMeter.AssetKey = iMeterID;
									// result is shared across meters, so once one meter fails to
									// load, every later meter in this call is skipped.
									result += objWaterMeter.LoadByKey();

									if (result.IsSuccess)
									{
										// The reading bounds use the window in days and the
										// percentages read from the template in
										// DoMeterOutputStart.
										objWaterMeter.MinHighRegReading = objMeterReading.GetMinimumHighRegReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMinPercent, true);
										objWaterMeter.MaxHighRegReading = objMeterReading.GetMaximumHighRegReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMaxPercent, true);
										objWaterMeter.MinLowRegReading = objMeterReading.GetMinimumLowRegReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMinPercent, true);
										objWaterMeter.MaxLowRegReading = objMeterReading.GetMaximumLowRegReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMaxPercent, true);
										objWaterMeter.MinReading = objMeterReading.GetMinimumReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMinPercent, true);
										objWaterMeter.MaxReading = objMeterReading.GetMaximumReading(objWaterMeter.AssetKey, m_nDaysBefore, m_nDaysAfter, m_nMaxPercent, true);
										result += objWaterMeterCollection.Add(objWaterMeter);
									}
								}
								objRoute.Meters = objWaterMeterCollection;
							}

						}
						catch (Exception e)
						{
							result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions while adding Meters to Route for this call. " + e.Message, e);
						}

						if (result.IsSuccess)
						{

							//First Message for the Route Output Exported Tag and its details
							try
							{
								if (blnFirstTimeForThisRoute)
								{
									this.m_DataWriter.Write("<EXPORTEDMETERS>");
								}

								if (blnFirstTimeForThisRoute)
									result += OutputExportedHeader(this.m_DataWriter, objRoute);

								if (result.IsSuccess)
								{
									result += m_objMEOTL.DoOutput(objRoute , "ROUTE/", "ROUTE/EXPORTEDMETER", m_DataWriter);
								}

							}
							catch (Exception e)
							{
								result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions while Processing First message for the Route. " + e.Message);	
							}
							// The route is marked as the last one only once its header and meters
							// have been written, so a failed route is not closed on the next call.
							this.m_nLastRouteKey= p_nRouteKey;

							// The XSLT path is read once from the template and cached for
							// DoMeterOutputEnd.
							if (result.IsSuccess && this.m_sFormatterXSL == NullDefault.StringDefault)
								result += m_objMEOTL.GetXsltPath(ref this.m_sFormatterXSL);   

						}
					}
				}	
			}
			catch (Exception e)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, e.Message , e );
			}

			return result;
		}

		/// <summary>
		/// Output the exported header
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objRoute">The route.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExportedHeader(StreamWriter writer, Water.IRoute objRoute)
		{
			Result result = Result.Success;

			XmlNodeList objProcessSpecificNodes = null ;

			objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//EXPORTEDHEADER");

			if (objProcessSpecificNodes.Count == 1)
			{
				writer.Write("<EXPORTEDHEADER>");
				result += m_objMEOTL.DoOutput(objRoute, "EXPORTEDHEADER/", "EXPORTEDHEADER", writer);
				writer.Write("</EXPORTEDHEADER>");
			}
			else if (objProcessSpecificNodes.Count>1)
				result += new Result(-1, ResultSeverity.Warning, "Multiple EXPORTEDHEADER nodes found.");
                        
			return result ;
		}

		/// <summary>
		/// Output the exported footer. Run once per route.
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objReadingExportRouteDetail">An export route detailsitem containing the route details.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExportedFooter(StreamWriter writer, Water.IReadingExportRouteDetail objReadingExportRouteDetail)
		{
			Result result = Result.Success;

			XmlNodeList objProcessSpecificNodes = null ;

			objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//EXPORTEDFOOTER");

			if (objProcessSpecificNodes.Count == 1)
			{
				writer.Write("<EXPORTEDFOOTER>");
				result += m_objMEOTL.DoOutput(objReadingExportRouteDetail, "EXPORTEDFOOTER/", "EXPORTEDFOOTER", writer);
				writer.Write("</EXPORTEDFOOTER>");
			}
			else if (objProcessSpecificNodes.Count>1)
				result += new Result(-1, ResultSeverity.Warning, "Multiple EXPORTEDFOOTER nodes found.");

			return result ;
		}

		/// <summary>
		/// Output the header for the exception meters
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objReadingExportRouteDetail">An export route detailsitem containing the route details.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExceptionHeader(StreamWriter writer, Water.IReadingExportRouteDetail objReadingExportRouteDetail)
		{
			XmlNodeList objProcessSpecificNodes = null ;
			Result result = Result.Success;
			objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//EXCEPTIONHEADER");

			if (objProcessSpecificNodes.Count==1)
			{
				writer.Write("<EXCEPTIONHEADER>");
				result += m_objMEOTL.DoOutput(objReadingExportRouteDetail, "EXCEPTIONHEADER/", "EXCEPTIONHEADER", writer);
				writer.Write("</EXCEPTIONHEADER>");
			}
			else if (objProcessSpecificNodes.Count>1)
				result += new Result(-1, ResultSeverity.Warning, "Multiple EXCEPTIONHEADER nodes found");
                        
			return result ;
		}

		/// <summary>
		/// Output the footer for the exception meters
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objReadingExportRouteDetail">An export route detailsitem containing the route details.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExceptionFooter(StreamWriter writer, Water.IReadingExportRouteDetail objReadingExportRouteDetail)
		{
			Result result = Result.Success;

			XmlNodeList objProcessSpecificNodes = null ;
			
			objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//EXCEPTIONFOOTER");

			if (objProcessSpecificNodes.Count==1)
			{
				if (result.IsSuccess)
				{
					writer.Write("<EXCEPTIONFOOTER>");
					result += m_objMEOTL.DoOutput(objReadingExportRouteDetail, "EXCEPTIONFOOTER/", "EXCEPTIONFOOTER", writer);
					writer.Write("</EXCEPTIONFOOTER>");
				}
			}
			else if (objProcessSpecificNodes.Count>1)
				result += new Result(-1, ResultSeverity.Warning, "Multiple EXCEPTIONFOOTER nodes found.");

			return result ;

		}

		/// <summary>
		/// Output the exception meter. Run once per route.
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objReadingExportActivity">An export activity item containing the current activity details.</param>
		/// <param name="objReadingExportRouteDetail">An export route detailsitem containing the route details.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExceptionMeter(StreamWriter writer, Water.IReadingExportActivity objReadingExportActivity, Water.IReadingExportRouteDetail objReadingExportRouteDetail)
		{
			Result result = Result.Success;

			XmlNodeList objProcessSpecificNodes = null ;

			objProcessSpecificNodes = m_objMEOTL.GetProcessSpecificNode("//EXCEPTIONMETER");

			if (objProcessSpecificNodes.Count==1)
			{
				//Loads the schedule info 
				objReadingExportActivity.ReadingExportActivityKey = this.m_nReadingExportActivityKey ;
				result += objReadingExportActivity.Load();

				//Get flag to see if include or not exception meters.
				if (result.IsSuccess && !objReadingExportActivity.ReadingExportSchedule.IsExcludeExceptionMeters)
				{
					this.m_DataWriter.Write("<EXCEPTIONMETERS>");

					result += OutputExceptionHeader(this.m_DataWriter, objReadingExportRouteDetail) ;
					if (result.IsSuccess)
					{
						result += OutputExceptionMetersList(this.m_DataWriter, objReadingExportRouteDetail) ;
					}

					// The footer is written even if the list failed, so the EXCEPTIONMETERS
					// element stays balanced.
					result += OutputExceptionFooter(this.m_DataWriter, objReadingExportRouteDetail) ;
				
					this.m_DataWriter.Write("</EXCEPTIONMETERS>");
				}
			}
			else if (objProcessSpecificNodes.Count>1)
				result += new Result(-1, ResultSeverity.Warning, "Multiple EXCEPTIONMETER nodes found.");
   
			return result ;
		}

		/// <summary>
		/// Output the exceptions for exception meters.
		/// </summary>
		/// <param name="writer">Where to write the output information to.</param>
		/// <param name="objReadingExportRouteDetail">An export route detailsitem containing the route details.</param>
		/// <returns>The result of the function.</returns>
		private Result OutputExceptionMetersList(StreamWriter writer, Water.IReadingExportRouteDetail objReadingExportRouteDetail)
		{
			Result result = Result.Success;


			foreach (Water.IReadingExportMeterDetail objReadingExportMeterDetail in objReadingExportRouteDetail.ReadingExportMeterDetails)
			{
				// A meter counts as an exception when UserException is above 1 or an unhandled
				// exception description was recorded.
				if (objReadingExportMeterDetail.UserException > 1 || objReadingExportMeterDetail.UnHandledExceptionDesc != NullDefault.StringDefault)
				{
					writer.Write("<EXCEPTIONMETER>");
					result += m_objMEOTL.DoOutput(objReadingExportMeterDetail, "EXCEPTIONMETER/", "EXCEPTIONMETER", writer);
					writer.Write("</EXCEPTIONMETER>");
				}
			}

			return result ;
		}

		/// <summary>
		/// This is an internal method to do the output process of metering
		/// </summary>
		public Result DoMeterOutputEnd(bool p_bApplyFormat)
		{
			Result result = Result.Success;
			try
			{
				Water.IReadingExportRouteDetailCollection objReadingExportRouteDetailCollection = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportRouteDetailCollection",UserInfo) as Water.IReadingExportRouteDetailCollection;
				Water.IReadingExportRouteDetail objReadingExportRouteDetail = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportRouteDetail",UserInfo)	as  Water.IReadingExportRouteDetail ;
				Water.IReadingExportActivity objReadingExportActivity = ServerApplication.NewComponent("Welririx.MeterManagement.Water.ReadingExportActivity",UserInfo) as Water.IReadingExportActivity ;

				if (objReadingExportRouteDetailCollection!=null && objReadingExportRouteDetail!=null && objReadingExportActivity!=null)
				{

					//for this route we should always have one record in ReadingExportRouteDetails
					result += objReadingExportRouteDetailCollection.GetReadingExportRouteDetailsByRoute(m_nReadingExportActivityKey,this.m_nLastRouteKey);
					if (objReadingExportRouteDetailCollection.Count>0)
					{

						objReadingExportRouteDetail = (Water.IReadingExportRouteDetail)objReadingExportRouteDetailCollection[0];


						result += OutputExportedFooter(this.m_DataWriter, objReadingExportRouteDetail) ;

						this.m_DataWriter.Write("</EXPORTEDMETERS>");

						result += OutputExceptionMeter(this.m_DataWriter, objReadingExportActivity, objReadingExportRouteDetail) ;

					}
				}

				//Write the closing tags for complete xml file.
				if (this.m_nLastRouteKey != NullDefault.IntDefault)
					m_DataWriter.Write("</ROUTE>");
				m_DataWriter.Write("</ROUTES>");
				m_DataWriter.Write("</WELRIRIX>");
				//Close Writer
				m_DataWriter.Close();
			}
			catch (Exception e)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled Exception in DoMeterOutputEnd while Putting the End tags" + e.Message , e );
			}



			// Do the Xml File formatting
			try
			{   
				if (result.IsSuccess)
				{
					if (p_bApplyFormat)
					{
			                        
						//Loading XML DOM object with XML
						XmlDocument objDataXmldocument = new XmlDocument(); 
						// With the resolver set to null, no external entities or DTDs are resolved
						// while the generated data is loaded.
						objDataXmldocument.XmlResolver = null;
						objDataXmldocument.Load(this.m_sOutputDataXML);

						//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
						//the XSLT transformation. Compiles XSLT Template

						System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
						// XsltSettings(false, true) turns off the document() function and turns on
						// embedded script in the stylesheet.
						objXSLTCompiledTransformer.Load(this.m_sFormatterXSL,new XsltSettings(false,true), new System.Xml.XmlUrlResolver());
						//Create Output stream for write
						using FileStream objfsOutPutFile = new FileStream(m_sFormattedOutputDataFile, FileMode.Create);

						//transform the xml file to the output file. 
						objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

						objfsOutPutFile.Close();
					}
				}
 
				//Free resources
				m_DataWriter = null;
				m_objMEOTL = null;
				this.m_sOutputDataXML = NullDefault.StringDefault ;
				this.m_sFormattedOutputDataFile = NullDefault.StringDefault ;
				this.m_sFormatterXSL = NullDefault.StringDefault ;

			}
			catch (Exception e)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, " Error occurred when applying XSL to the XML" + e.Message , e );
			}
			return result ;
		}

		/// <summary>
		/// This method performs the output for the list of assets provided
		/// </summary>
		public Result DoBillOutput(ArrayList p_alBillKeys, string p_sInputXML, string p_sOutputXML)
		{
			Result result = Result.Success;
			using StreamWriter dataWriter = new StreamWriter(p_sOutputXML, false);
 
			dataWriter.Write("<WELRIRIX>");

			OutputTemplateProcess otProcess = new OutputTemplateProcess(p_sInputXML, UserInfo);
			result += otProcess.LoadOutputTemplate();
			if (result.IsSuccess)			
			{
				Welririx.Billing.IBill bill = ServerApplication.NewComponent("Welririx.Billing.Bill", UserInfo) as Welririx.Billing.IBill;

				if (bill != null)
				{
					Result currentResult;

					foreach(int billKey in p_alBillKeys)
					{
						currentResult = Result.Success;

						dataWriter.Write("<BILL ID=\"" + billKey + "\">");

						bill.BillKey = billKey;

						currentResult += bill.LoadByKey();
 
				
						if (currentResult.IsSuccess && !currentResult.IsNoDataFound)
						{
							try
							{
								currentResult += otProcess.DoOutput(bill, @"//BILL", dataWriter);
							}
							catch (Exception exc)
							{
								dataWriter.Write("<!-- Unable to output for Bill :" + billKey + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
								currentResult += new Result(this, 6922995, ResultSeverity.Warning, "Exception: " + exc.Message + ": in DoBillOutput().", exc);
							}
						}
						else
						{
							dataWriter.Write("<!-- Unable to load and process Bill :" + billKey + ": -->");
							currentResult += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load Bill :" + billKey + ": in DoBillOutput().");
						}

						dataWriter.Write("</BILL>");
						
						result += currentResult;
					}
				}
				else
				{
					result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Bill object in DoBillOutput().");
					// This text is written as bare text directly inside the root element, not as a
					// comment.
					dataWriter.Write("Unable to process OutputTemplateFile :" + p_sInputXML + ": due to :" + result.Description + ": in DoBillOutput().");
				}			
			}
			else
			{
				result += new Result(this, 6922993, ResultSeverity.Warning, "Unable to load OutputTemplateFile :" + p_sInputXML + ": in DoBillOutput().");
				dataWriter.Write("Unable to load OutputTemplateFile :" + p_sInputXML + ": due to :" + result.Description + ": in DoBillOutput().");
			}

			dataWriter.Write("</WELRIRIX>");
			dataWriter.Close();

			return result ;

		}

		/// <summary>
		/// This method performs the process of generating the ACH Output File's header
		/// </summary>
		public Result ACHFileOutputStart(string p_sTemplateFilePath, string p_sOutputXMLDataFile, string p_sFormattedACHOutputFile)
		{
			Result result = Result.Success;

			try
			{
				m_sACHFileOutputXML = p_sOutputXMLDataFile;
				m_sFormattedACHOutputFile = p_sFormattedACHOutputFile;
				m_nTotalBatchCount = m_nTotalEntriesCount = NullDefault.IntDefault;
				m_dEntryHash = NullDefault.DoubleDefault;
				m_dTotalSum = NullDefault.DecimalDefault;
				m_ACHFileDataWriter = new StreamWriter(m_sACHFileOutputXML, false);

				// The formatted ACH file is created empty up front so the path exists before the
				// transform writes to it. The failure branch deletes it again.
				StreamWriter objXMLWriter  = new StreamWriter(p_sFormattedACHOutputFile, false);
				objXMLWriter.Close();

				// Open the xml template file with the data
				m_objACHFileOTL = new OutputTemplateProcess(p_sTemplateFilePath, this.UserInfo);
				result += m_objACHFileOTL.LoadOutputTemplate();
				
				if (result.IsSuccess)
				{
					// Write Header XML for this ACH File
					m_ACHFileDataWriter.Write("<WELRIRIX>");
					m_ACHFileDataWriter.Write("<FILEHEADER>");
					// Each line calls GetDateNow separately, so the date and time come from two
					// separate reads of the clock.
					m_ACHFileDataWriter.Write("<FILECREATIONDATE>" + ServerApplication.GetDateNow().ToShortDateString() + "</FILECREATIONDATE>");
					m_ACHFileDataWriter.Write("<FILECREATIONTIME>" + ServerApplication.GetDateNow().ToShortTimeString() + "</FILECREATIONTIME>");
					m_ACHFileDataWriter.Write("</FILEHEADER>");
				}
				else
				{
					// Free up resources
					if (m_ACHFileDataWriter != null)
					{
						m_ACHFileDataWriter.Close();
						m_ACHFileDataWriter = null;
					}

					m_objACHFileOTL = null ;
					// This clears m_sFormatterXSL, the meter export's XSLT path, and not
					// m_sACHFormatterXSL.
					m_sFormatterXSL = NullDefault.StringDefault;

					//Delete empty XML file.
					if (System.IO.File.Exists(this.m_sACHFileOutputXML))
						System.IO.File.Delete(this.m_sACHFileOutputXML);

					//Delete empty outputfile.
					if (System.IO.File.Exists(p_sFormattedACHOutputFile))
						System.IO.File.Delete(p_sFormattedACHOutputFile);

					this.m_sACHFileOutputXML = NullDefault.StringDefault ;
					this.m_sFormattedACHOutputFile = NullDefault.StringDefault ;
				}
			}
			catch (Exception e)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled Exception in ACHFileOutputStart" + e.Message , e);
			}
			
			return result;
		}
 

		/// <summary>
		/// This method performs the output for the pre-note data and creates entry for the ach file. 
		/// </summary>
		public Result PreNoteACHFileOutput(ArrayList p_alPreNoteBankAccountKeys, DateTime p_dtExtractDate, DateTime p_dtDDRunDate)
		{
			Result result = Result.Success;
			 
			double dblRouteSum = NullDefault.DoubleDefault ;
			int iLineCount = NullDefault.IntDefault;

			if (m_objACHFileOTL != null)
			{
				try
				{
					// Write Header for the Payment Batch
					m_nTotalBatchCount += 1;

					this.m_ACHFileDataWriter.Write("<PRENOTE>");

					this.m_ACHFileDataWriter.Write("<BATCHHEADER>");
					this.m_ACHFileDataWriter.Write("<COMPANYDESCRIPTIVEDATE>" + ServerApplication.GetDateNow().ToShortDateString() + "</COMPANYDESCRIPTIVEDATE>");
					this.m_ACHFileDataWriter.Write("<EFFECTIVEENTRYDATE>" + p_dtExtractDate.ToShortDateString() + "</EFFECTIVEENTRYDATE>");
					this.m_ACHFileDataWriter.Write("<BATCHNUMBER>" + m_nTotalBatchCount + "</BATCHNUMBER>");

					this.m_ACHFileDataWriter.Write("</BATCHHEADER>");

					// Write the details of each Payment object in the PaymentCollection
					foreach (int iIDKey in p_alPreNoteBankAccountKeys)
					{
                        			
						Result currentResult = Result.Success;
						this.m_ACHFileDataWriter.Write("<EXTRACTDATE ID='" + p_dtDDRunDate.ToShortDateString() + "'>");

						Resources.IIdentityBanking objIdentityBanking = ServerApplication.NewComponent("Welririx.Resources.IdentityBanking",UserInfo) as Resources.IIdentityBanking ;
 
						objIdentityBanking.IdentityBankingKey = iIDKey;
						currentResult += objIdentityBanking.LoadByKey();                                

						if (currentResult.IsSuccess)
						{

							try
							{
								// Get the Transaction Code according to BankAccountType of the accountDirectDebit
								int iBankAccountType = (int)Enum.Parse(typeof(Resources.DirectDebitAcctType), Converter.CastToString(objIdentityBanking.BankAccountType));

								m_ACHFileDataWriter.Write("<TRANSACTIONCODE>" + this.CalculateTransactionCode("Prenote", iBankAccountType) + "</TRANSACTIONCODE>");

								//Calculate Route Summation
								currentResult += this.CalculateRouteSum(objIdentityBanking.BankRoutingNumber, ref dblRouteSum);

								//Output the full XML
								currentResult += m_objACHFileOTL.DoOutput(objIdentityBanking, "PRENOTE/", "PRENOTE", m_ACHFileDataWriter);

								if (currentResult.IsSuccess)
								{
									// The trace number is the running line count within this
									// batch, starting at NullDefault.IntDefault. It is written,
									// and the count advanced, only when this entry's output
									// succeeded.
									this.m_ACHFileDataWriter.Write("<TRACENUMBER>" + iLineCount + "</TRACENUMBER>");
									iLineCount += 1;
								}
							}
							catch (Exception exc)
							{
								m_ACHFileDataWriter.Write("<!-- Unable to output for PreNoteBankAccount :" + iIDKey + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
								currentResult += new Result(this, 6922995, ResultSeverity.Error, "Exception: " + exc.Message + ": in PreNoteACHFileOutput().", exc);
							}
						}
						else
						{
							// This writes the description of the overall batch result, not of this
							// entry's load failure.
							m_ACHFileDataWriter.Write( result.Description + "<!-- Unable to load and process IdentityBanking  :" + iIDKey + ": -->");
							currentResult += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load IdentityBanking  :" + iIDKey + ": in PreNoteACHFileOutput().");
						}

						// A prenote always carries a zero amount, so the batch footer below also
						// writes zero for the batch amount.
						this.m_ACHFileDataWriter.Write("<AMOUNT>0</AMOUNT>");
						this.m_ACHFileDataWriter.Write("</EXTRACTDATE>");
						result += currentResult;
					}   
					// Only entries that succeeded go into the file-level entry count that
					// ACHFileOutputEnd writes.
					m_nTotalEntriesCount += iLineCount;
			
					this.m_ACHFileDataWriter.Write("<BATCHFOOTER>");
					this.m_ACHFileDataWriter.Write("<ENTRYCOUNT>" + iLineCount + " </ENTRYCOUNT>");
					this.m_ACHFileDataWriter.Write("<ENTRYHASH>" + dblRouteSum + "</ENTRYHASH>");
					this.m_ACHFileDataWriter.Write("<BATCHAMOUNT>0</BATCHAMOUNT>");
					this.m_ACHFileDataWriter.Write("<BATCHNUMBER>" + m_nTotalBatchCount + "</BATCHNUMBER>");
					this.m_ACHFileDataWriter.Write("</BATCHFOOTER>");

					this.m_ACHFileDataWriter.Write("</PRENOTE>");
				}
				catch(Exception e)
				{
					result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions PreNoteACHFileOutput(). " + e.Message , e);
				}
			}
			return result;
		}
 

		/// <summary>
		/// This method performs the process of generating the ACH Output File for a Payment. Or this method performs the  output for the DD Payment Generic Process. 
		/// </summary>
		public Result DDBillsACHOutputStart(int p_nPaymentBatchKey, ArrayList p_alPaymentKeys)
		{
			Result result = Result.Success;

			if (m_objACHFileOTL != null)
			{
				try
				{
					result += DDBillsACHOutput(p_nPaymentBatchKey, p_alPaymentKeys);
				}
				catch (Exception e)
				{
					result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions in DDBillsACHOutputStart(). " + e.Message , e);
				}
			}
			return result;
		}
		/// <summary>
		/// Writes one DIRECTDEBIT batch: a header, one EXTRACTDATE per payment that is not on hold,
		/// and a footer with the entry count, the routing-number hash and the amount of its entries.
		/// ACHFileOutputStart must have run first so the template and writer exist.
		/// </summary>
		public Result DDBillsACHOutput(int p_nPaymentBatchKey, ArrayList p_alPaymentKeys)
		{
			Result result = Result.Success;

			double dblRouteSum = NullDefault.DoubleDefault;
			int iLineCount = NullDefault.IntDefault;
			decimal dBatchAmount = NullDefault.DecimalDefault;

			if (m_objACHFileOTL != null)
			{
				try
				{
					//Get the Payment Batch object from the PaymentBatchKey
					Welririx.Billing.IPaymentBatch objPaymentBatch = ServerApplication.NewComponent("Welririx.Billing.PaymentBatch", UserInfo) as Welririx.Billing.IPaymentBatch;
					objPaymentBatch.BatchKey = p_nPaymentBatchKey;

					result += objPaymentBatch.LoadByKey();
					if (result.IsSuccess && !result.IsNoDataFound)
					{
						m_nTotalBatchCount += 1;

						this.m_ACHFileDataWriter.Write("<DIRECTDEBIT>");

						this.m_ACHFileDataWriter.Write("<BATCHHEADER>");
						this.m_ACHFileDataWriter.Write("<COMPANYDESCRIPTIVEDATE>" + ServerApplication.GetDateNow().ToShortDateString() + "</COMPANYDESCRIPTIVEDATE>");
						this.m_ACHFileDataWriter.Write("<EFFECTIVEENTRYDATE>" + objPaymentBatch.PostedDateTime.ToShortDateString() + "</EFFECTIVEENTRYDATE>");
						this.m_ACHFileDataWriter.Write("<BATCHNUMBER>" + m_nTotalBatchCount + "</BATCHNUMBER>");
						this.m_ACHFileDataWriter.Write("</BATCHHEADER>");

						// Write the details of each Payment object in the PaymentCollection
						foreach(Welririx.Billing.IPayment objPayment in  objPaymentBatch.Payments)
						{
							// Payments whose direct debit is on hold are skipped completely and
							// get no EXTRACTDATE element.
							if (objPayment.AccountDirectDebit.IsTransmitOnHold == false)
							{
								Result currentResult = Result.Success;
								try
								{
									this.m_ACHFileDataWriter.Write("<EXTRACTDATE ID= '" + objPaymentBatch.PostedDateTime.ToShortDateString() + "'>");

									// Get the Transaction Code according to BankAccountType of the accountDirectDebit
									int iBankAccountType = (int)Enum.Parse(typeof(Resources.DirectDebitAcctType), Converter.CastToString(objPayment.AccountDirectDebit.IdentityBankingInformation.BankAccountType));

									m_ACHFileDataWriter.Write("<TRANSACTIONCODE>" + this.CalculateTransactionCode("DirectDebit", iBankAccountType) + "</TRANSACTIONCODE>");
				
									//To get Check Digit use CalculateCheckDigit(string p_sRoutingNumber, bool p_bCalculateCheckDigit), with p_sRoutingNumber as the bankrouting number and 
									//p_bCalculateCheckDigit is set as true indicates to get the check digit, it is set as false to get first 8 digits.
									m_ACHFileDataWriter.Write("<ROUTINGNUMBER>" + this.CalculateCheckDigit(objPayment.AccountDirectDebit.IdentityBankingInformation.BankRoutingNumber, false) + "</ROUTINGNUMBER>");
									m_ACHFileDataWriter.Write("<ROUTINGCHECKDIGIT>" + this.CalculateCheckDigit(objPayment.AccountDirectDebit.IdentityBankingInformation.BankRoutingNumber, true) + "</ROUTINGCHECKDIGIT>");

									//Calculate Route Summation
									currentResult += this.CalculateRouteSum(objPayment.AccountDirectDebit.IdentityBankingInformation.BankRoutingNumber, ref dblRouteSum);

									//Output the full XML
									currentResult += m_objACHFileOTL.DoOutput(objPayment, "DIRECTDEBIT/", "DIRECTDEBIT", m_ACHFileDataWriter);
									
									// Only a payment whose own output succeeded is counted, traced
									// and added to the batch amount.
									if (currentResult.IsSuccess)
									{
										iLineCount += 1;
										dBatchAmount += objPayment.Amount;
										m_ACHFileDataWriter.Write("<TRACENUMBER>" + objPayment.TraceNumber + "</TRACENUMBER>");
									}
								}
								catch (Exception exc)
								{
									m_ACHFileDataWriter.Write("<!-- Unable to output for Payment :" + objPayment.PaymentKey + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
									currentResult += new Result(this, 6922995, ResultSeverity.Error, "Exception: " + exc.Message + ": in DDBillsACHOutput().", exc);
								}

								this.m_ACHFileDataWriter.Write("</EXTRACTDATE>");
								result += currentResult;
							}
						}
						m_nTotalEntriesCount += iLineCount;
						// The batch and file totals are the amounts of the entries written, so a
						// payment on hold or one that failed is not in them.
						m_dTotalSum += dBatchAmount;
						this.m_ACHFileDataWriter.Write("<BATCHFOOTER>");
						this.m_ACHFileDataWriter.Write("<ENTRYCOUNT>" + iLineCount + "</ENTRYCOUNT>");
						this.m_ACHFileDataWriter.Write("<ENTRYHASH>" + dblRouteSum + "</ENTRYHASH>");
						this.m_ACHFileDataWriter.Write("<BATCHAMOUNT>" + dBatchAmount + "</BATCHAMOUNT>");
						this.m_ACHFileDataWriter.Write("<BATCHNUMBER>" + m_nTotalBatchCount + "</BATCHNUMBER>");
						this.m_ACHFileDataWriter.Write("</BATCHFOOTER>");
						this.m_ACHFileDataWriter.Write("</DIRECTDEBIT>");
					}

					else
					{
						this.m_ACHFileDataWriter.Write("<!-- Unable to load and process PaymentBatchKey  :" + p_nPaymentBatchKey + ": -->");
						result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load PaymentBatch  :" + p_nPaymentBatchKey + ": in DDBillsACHOutput().");
					}
				}
				catch(Exception e)
				{
					result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions in DDBillsACHOutput(). " + e.Message , e);
				}
			}
			return result;
		}

		/// <summary>
		/// This method performs the process of generating the ACH Output File's footer
		/// </summary>
		public Result ACHFileOutputEnd(string p_sXSLTTemplateFileAndPath)
		{
			Result result = Result.Success;

			try
			{
				this.m_ACHFileDataWriter.Write("<FILEFOOTER>");
				this.m_ACHFileDataWriter.Write("<BATCHCOUNT>" + m_nTotalBatchCount + "</BATCHCOUNT>");
				this.m_ACHFileDataWriter.Write("<ENTRYCOUNT>" + m_nTotalEntriesCount + "</ENTRYCOUNT>");
				// m_dEntryHash is the sum of the first eight routing digits over every batch in
				// the file. ACHFileOutputStart resets it and the other file totals.
				this.m_ACHFileDataWriter.Write("<ENTRYHASH>" + m_dEntryHash + "</ENTRYHASH>");
				this.m_ACHFileDataWriter.Write("<TOTALDEBITAMOUNT>" + m_dTotalSum +"</TOTALDEBITAMOUNT>");
				this.m_ACHFileDataWriter.Write("</FILEFOOTER>");
				this.m_ACHFileDataWriter.Write("</WELRIRIX>");
				this.m_ACHFileDataWriter.Close();
			}
			catch (Exception e)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled Exception in ACHFileOutputEnd while Putting the End tag" + e.Message , e);
			}
     


			// Do the Xml File formatting
			if(result.IsSuccess)
			{


				//Loading XML DOM object with XML
				XmlDocument objDataXmldocument = new XmlDocument();
				objDataXmldocument.XmlResolver = null;
				objDataXmldocument.Load(this.m_sACHFileOutputXML);
                
				//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
				//the XSLT transformation. Compiles XSLT Template
				System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
                    				
				// XsltSettings(false, true) turns off the document() function and turns on
				// embedded script in the stylesheet.
				objXSLTCompiledTransformer.Load(p_sXSLTTemplateFileAndPath,new XsltSettings(false,true), new System.Xml.XmlUrlResolver());
 
				//Create Output stream for write
				using FileStream objfsOutPutFile = new FileStream(this.m_sFormattedACHOutputFile, FileMode.Create);

				//transform the xml file to the output file. 
				objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

				objfsOutPutFile.Close();
			}

			//Free resources
			m_ACHFileDataWriter = null;
			m_objACHFileOTL = null;
			this.m_sACHFileOutputXML = NullDefault.StringDefault ;
			this.m_sFormattedACHOutputFile = NullDefault.StringDefault ;
			this.m_sACHFormatterXSL = NullDefault.StringDefault ;
			return result ;
		}
 
		/// <summary>
		/// This method performs the process of calculating Route Summation
		/// </summary>
		private Result CalculateRouteSum(string p_sRoutingNumber, ref double p_dRouteSum)
		{
			Result result = Result.Success;
			string sRoute = p_sRoutingNumber;
			int iRoute = NullDefault.IntDefault;

			// A routing number that is not exactly nine characters adds nothing to either hash
			// total. Only the first eight digits count, so "123456789" contributes 12345678.
			if (sRoute.Length == 9)
			{
				sRoute = sRoute.Substring(0, 8);
				iRoute = Converter.CastToInt(sRoute);
				p_dRouteSum += iRoute;									
				// The first eight digits also feed m_dEntryHash, which accumulates across every
				// batch until ACHFileOutputEnd writes it in the file footer. The per-batch total
				// in p_dRouteSum is separate and starts over for each call.
				this.m_dEntryHash += iRoute;
			}

			return result;
		}


		/// <summary>
		/// This method performs the process of calculating Check Digit
		/// </summary>
		private int CalculateCheckDigit(string p_sRoutingNumber, bool p_bCalculateCheckDigit)
		{
			int iReturn = NullDefault.IntDefault;
			string sRoute = p_sRoutingNumber;

			// A routing number of any other length returns NullDefault.IntDefault for both the
			// eight-digit part and the check digit, so the output gets the default value rather
			// than a truncated number.
			if (sRoute.Length == 9)	// We don't want to cut it if the length is 8.
			{
				if (p_bCalculateCheckDigit)
				{
					// With p_bCalculateCheckDigit true this returns the ninth character alone.
					// With it false it returns the first eight digits as a number. For "123456789"
					// that gives 9 and 12345678.
					sRoute = sRoute.Substring(8, 1);
					iReturn = Converter.CastToInt(sRoute);
				}
				else
				{
					sRoute = sRoute.Substring(0, 8);
					iReturn = Converter.CastToInt(sRoute);
				}
			}
            else
            {
                return NullDefault.IntDefault;
            }

			return iReturn;
		}

		/// <summary>
		/// This method performs the process of calculating Transaction Code
		/// </summary>
		private int CalculateTransactionCode(string p_sMode, int p_nAccountType)
		{
			int iReturn = NullDefault.IntDefault;

			// Maps the mode and account type to a transaction code. Checking gives 28 for a
			// prenote and 27 for a debit, and savings gives 38 and 37. Any other mode or account
			// type leaves NullDefault.IntDefault.
			if (p_nAccountType == (int)Resources.DirectDebitAcctType.Checking)
			{
				// The mode strings are compared case-sensitively, so they must be spelled exactly
				// "Prenote" or "DirectDebit".
				if (p_sMode.Equals("Prenote"))
					iReturn = 28;
				else if (p_sMode.Equals("DirectDebit"))
					iReturn = 27;
			}
			if (p_nAccountType == (int)Resources.DirectDebitAcctType.Savings)
			{
				if (p_sMode.Equals("Prenote"))
					iReturn = 38;
				else if (p_sMode.Equals("DirectDebit"))
					iReturn = 37;
			}

			return iReturn;
		}



		/// <summary>
		/// Default collections output
		/// </summary>
		/// <param name="p_objAccountDelinquencyCollection">The collection to output</param>
		/// <param name="p_sXMLOutputTemplateFile">The output template configuration file</param>
		/// <param name="p_sXMLOutputDataFile">The output data file</param>
		public Result DoDelinquencyCollectionsOutput(Welririx.Billing.IAccountDelinquencyCollection p_objAccountDelinquencyCollection, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile)
		{			
			Result result = Result.Success;

			try
			{
				// opening stream
				using StreamWriter dataWriter = new StreamWriter(p_sXMLOutputDataFile, false);
				if (dataWriter != null)
				{
					// xml root node
					dataWriter.Write("<WELRIRIX>");

					// create output process
					OutputTemplateProcess collectionsOT = new OutputTemplateProcess(p_sXMLOutputTemplateFile, this.UserInfo);
					result += collectionsOT.LoadOutputTemplate();
					if (result.IsSuccess)
					{
						if (p_objAccountDelinquencyCollection != null)
						{								
							// process all items
							foreach (Welririx.Billing.IAccountDelinquency collection in p_objAccountDelinquencyCollection)
							{
								int iCollectionsKey = collection.AccountDelinquencyKey;
								// write root node with the key
								dataWriter.Write("<COLLECTIONS ID=\"" + iCollectionsKey + "\">");

								// result holds the running total, so once an item fails every
								// later one is only marked as not loaded. The break below ends the
								// loop before that can happen.
								if (result.IsSuccess)
								{
									try
									{											
										// generate all output for the collections
										result += collectionsOT.DoOutput(collection, "//COLLECTIONS", dataWriter);
									}
									catch (Exception exc)
									{
										dataWriter.Write("<!-- Unable to output for Collections :" + iCollectionsKey + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
										result += new Result(this, 6922995, ResultSeverity.Warning, "Exception: " + exc.Message + ": in DoCollectionsOutput().", exc);
									}
								}
								else
								{
									dataWriter.Write("<!-- Unable to load and process Collections :" + iCollectionsKey + ": -->");
									result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load Collections :" + iCollectionsKey + ": in DoCollectionsOutput().");
								}

								// close the item node
								dataWriter.Write("</COLLECTIONS>");

								// Unlike DoBillOutput, this stops at the first failed item. The
								// elements already written are still closed properly.
								if (result.HasFailed)
								{
									break;
								}
							}
						}
						else
						{
							result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Collections object in DoCollectionsOutput().");
							dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
						}
					}
					else
					{
						result += new Result(this, 6922993, ResultSeverity.Warning, "Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": in DoCollectionsOutput().");
						dataWriter.Write("Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
					}

					// complete the xml by closing the root node
					dataWriter.Write("</WELRIRIX>");
					dataWriter.Close();
				}
				else
				{
					result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Writer for :" + p_sXMLOutputDataFile + ": in DoCollectionsOutput().");
				}
			}
			catch (Exception exc)
			{
				result += new Result(this, 6922995, ResultSeverity.Warning, "Unhandled exceptions in DoDelinquencyCollectionsOutput(). " + exc.Message);
			}

			return result;
		}

		/// <summary>
		/// Default collections output
		/// </summary>
		/// <param name="p_objComponentCollection">The collection to output</param>
		/// <param name="p_sXMLOutputTemplateFile">The output template configuration file</param>
		/// <param name="p_sXMLOutputDataFile">The output data file</param>
		public Result DoCollectionsOutput(IComponentCollection p_objComponentCollection, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile)
		{			
			Result result = Result.Success;

			if (File.Exists(p_sXMLOutputDataFile))
			{
				File.Delete(p_sXMLOutputDataFile);
			}

			try
			{
				// opening stream
				using (StreamWriter dataWriter = new StreamWriter(p_sXMLOutputDataFile, false))
				{
					// xml root node
					dataWriter.Write("<WELRIRIX>");

					// create output process
					m_objMEOTL = new OutputTemplateProcess(p_sXMLOutputTemplateFile, this.UserInfo);
					result += m_objMEOTL.LoadOutputTemplate();
					if (result.IsSuccess) result += m_objMEOTL.DoOutputStart();
					if (result.IsSuccess)
					{
						if (p_objComponentCollection != null)
						{
							result += m_objMEOTL.GetRootNode(ref m_sRootNode);

							if(m_sRootNode != NullDefault.StringDefault)
							{
								// process all items
								foreach (Welririx.Core.Business.IComponent objComponent in p_objComponentCollection)
								{
									object objKey = objComponent.PrimaryKey;
									// write root node with the key
									dataWriter.Write("<" + m_sRootNode + " ID=\"" + Converter.CastToInt(objKey) + "\">");

									if (result.IsSuccess)
									{
										try
										{											
											// generate all output for the collections
											result += m_objMEOTL.DoOutput(objComponent, "//" + m_sRootNode, dataWriter);

										}
										catch (Exception exc)
										{
											dataWriter.Write("<!-- Unable to output for Collections :" + Converter.CastToInt(objKey) + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
											result += new Result(this, 6922995, ResultSeverity.Warning, "Exception: " + exc.Message + ": in DoCollectionsOutput().", exc);
										}
									}
									else
									{
										dataWriter.Write("<!-- Unable to load and process Collections :" + Converter.CastToInt(objKey) + ": -->");
										result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load Collections :" + Converter.CastToInt(objKey) + ": in DoCollectionsOutput().");
									}

									// close the item node
									dataWriter.Write("</" + m_sRootNode + ">");

									// Each component's children are cleared after output, so their
									// memory does not build up across a large collection.
									result += objComponent.Children.Clear();
									if (result.HasFailed)
									{
										break;
									}
								}
							}
							else
							{
								result += new Result(this, 6922994, ResultSeverity.Warning, "Root Node has not been properly defined in the template file.");
								dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
								
							}
						}
						else
						{
							result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Collections object in DoCollectionsOutput().");
							dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
						}
					}
					else
					{
						result += new Result(this, 6922993, ResultSeverity.Warning, "Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": in DoCollectionsOutput().");
						dataWriter.Write("Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
					}

					// complete the xml by closing the root node
					dataWriter.Write("</WELRIRIX>");
					dataWriter.Close();
				}
			}
			catch (Exception exc)
			{
				// Any exception, including failing to open the file, ends the method with only a
				// warning result.
				result += new Result(6922994, ResultSeverity.Warning, exc); 
			}

			return result;
		}

		/// <summary>
		/// Default collections output
		/// </summary>
		/// <param name="p_objComponentCollection">The collection to output</param>
		/// <param name="p_sXMLOutputTemplateFile">The output template configuration file</param>
		/// <param name="p_sXMLOutputDataFile">The output data file</param>
		/// <param name="p_sPathXSLTFileToUse">The XSLT file to use: depending on if full path is provided this method will get the environment variables</param>
		/// <param name="p_sPathTransformedFile">The output file</param>
		public Result DoCollectionsOutput(IComponentCollection p_objComponentCollection, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile, string p_sPathXSLTFileToUse, string p_sPathTransformedFile)
		{
			Result result = Result.Success;

			if (File.Exists(p_sXMLOutputDataFile))
			{
				File.Delete(p_sXMLOutputDataFile);
			}

			if (File.Exists(p_sPathTransformedFile))
			{
				File.Delete(p_sPathTransformedFile);
			}

			// output the data
			result +=  DoCollectionsOutput(p_objComponentCollection, p_sXMLOutputTemplateFile, p_sXMLOutputDataFile);

			// apply the compiled xslt to the xml
			if (result.IsSuccess)
			{
				// load the data
				if (p_sPathXSLTFileToUse == NullDefault.StringDefault)
				{
					// get the xslt to use from the config file if
					// one wasnt specified in the method call.
					m_sFormatterXSL = NullDefault.StringDefault;
					if(m_sFormatterXSL == NullDefault.StringDefault)
					{
						result +=  m_objMEOTL.GetXsltPath(ref m_sFormatterXSL);

						if(m_sFormatterXSL != NullDefault.StringDefault)
						{
							XmlDocument objDataXmldocument = new XmlDocument(); 
							objDataXmldocument.XmlResolver = null;
							objDataXmldocument.Load(p_sXMLOutputDataFile);

							//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
							//the XSLT transformation.
							//
							//This is not required when you move to Shared Source CLI 2.0 - since it will support a 
							//delegate expression using "tree"
							//Compiles XSLT Template
							System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
							objXSLTCompiledTransformer.Load(m_sFormatterXSL, new XsltSettings(false,true), new System.Xml.XmlUrlResolver());

							//Create Output stream for write
							using FileStream objfsOutPutFile = new FileStream(p_sPathTransformedFile, FileMode.Create);

							//transform the xml file to the output file. 
							objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

							objfsOutPutFile.Close();
						}
						else
						{
							result += this.CopyTempFile(p_sXMLOutputDataFile);
						}
					}
					else
					{
						result += new Result(this, 6922994, ResultSeverity.Warning, " XSLT file not specified for the process.");
					}
				}
				else
				{
					if (result.IsSuccess)
					{
						//Loading XML DOM object with XML
						XmlDocument objDataXmldocument = new XmlDocument(); 
						objDataXmldocument.XmlResolver = null;
						objDataXmldocument.Load(p_sXMLOutputDataFile);

						//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
						//the XSLT transformation.
						//
						//This is not required when you move to Shared Source CLI 2.0 - since it will support a 
						//delegate expression using "tree"
						//Compiles XSLT Template
						System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
						objXSLTCompiledTransformer.Load(p_sPathXSLTFileToUse,new XsltSettings(false,true), new System.Xml.XmlUrlResolver());

						//Create Output stream for write
						using FileStream objfsOutPutFile = new FileStream(p_sPathTransformedFile, FileMode.Create);

						//transform the xml file to the output file. 
						objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

						objfsOutPutFile.Close();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Test component output tool
		/// </summary>
		/// <param name="p_objComponent">The component to test</param>
		/// <param name="p_sXMLOutputTemplateFile">The output template configuration file</param>
		/// <param name="p_sXMLOutputDataFile">The output data file</param>
		public Result DoComponentOutput(Welririx.Core.Business.IComponent p_objComponent, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile)
		{			
			Result result = Result.Success;

			if (File.Exists(p_sXMLOutputDataFile))
			{
				File.Delete(p_sXMLOutputDataFile);
			}

			try
			{
				// opening stream
				using (StreamWriter dataWriter = new StreamWriter(p_sXMLOutputDataFile, false))
				{
					// xml root node
					dataWriter.Write("<WELRIRIX>");

					// create output process
					m_objMEOTL = new OutputTemplateProcess(p_sXMLOutputTemplateFile, this.UserInfo);
					result += m_objMEOTL.LoadOutputTemplate();
					if (result.IsSuccess) result += m_objMEOTL.DoOutputStart();
					if (result.IsSuccess)
					{
						if (p_objComponent != null)
						{
							result += m_objMEOTL.GetRootNode(ref m_sRootNode);

							if(m_sRootNode != NullDefault.StringDefault)
							{
								object objKey = p_objComponent.PrimaryKey;
								// write root node with the key
								dataWriter.Write("<" + m_sRootNode + " ID=\"" + Converter.CastToInt(objKey) + "\">");

								if (result.IsSuccess)
								{
									try
									{											
										// generate all output for the collections
										result += m_objMEOTL.DoOutput(p_objComponent, "//" + m_sRootNode, dataWriter);
									}
									catch (Exception exc)
									{
										dataWriter.Write("<!-- Unable to output for Collections :" + Converter.CastToInt(objKey) + ": due to exception :" + Converter.ExceptionToString(exc) + ": -->");
										result += new Result(this, 6922995, ResultSeverity.Warning, "Exception: " + exc.Message + ": in DoCollectionsOutput().", exc);
									}
								}
								else
								{
									dataWriter.Write("<!-- Unable to load and process Collections :" + Converter.CastToInt(objKey) + ": -->");
									result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load Collections :" + Converter.CastToInt(objKey) + ": in DoCollectionsOutput().");
								}

								// close the item node
								dataWriter.Write("</" + m_sRootNode + ">");
							}
							else
							{
								result += new Result(this, 6922994, ResultSeverity.Warning, "Root Node has not been properly defined in the template file.");
								dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
								
							}
						}
						else
						{
							result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Collections object in DoCollectionsOutput().");
							dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
						}
					}
					else
					{
						result += new Result(this, 6922993, ResultSeverity.Warning, "Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": in DoCollectionsOutput().");
						dataWriter.Write("Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
					}

					// complete the xml by closing the root node
					dataWriter.Write("</WELRIRIX>");
					dataWriter.Close();
				}
			}
			catch (Exception exc)
			{
				result += new Result(6922994, ResultSeverity.Warning, exc); 
			}

			return result;
		}

		/// <summary>
		/// Copies the file into the parent folder of its directory
		/// </summary>
		/// <param name="filepath">The file to copy</param>
		/// <returns>The result of the function</returns>
		public Result CopyTempFile(string filepath)
		{
			// copy the file in another directory
			FileInfo fi = new FileInfo(filepath);
			// The copy goes to the parent of the file's folder, keeping the same name. File.Copy
			// throws if that file already exists, and the catch turns that into a failure result.
			string newPath = System.IO.Path.Combine(fi.Directory.Parent.FullName, fi.Name);

			try
			{
				File.Copy(filepath, newPath);
			}
			catch (Exception ex)
			{
				string sErrorMsg = string.Empty;
				// The error text is loaded from the resource file under the key
				// Error_FileCopyFailed, and the exception message is added to it.
				ServerApplication.Strings.LoadStringFromResourceFile(ref sErrorMsg, "Error_FileCopyFailed", "Welririx.Core.DataOutput", null);
				return new Result(6922995, sErrorMsg + " " + ex.Message);
			}

			return Result.Success;
		}

		/// <summary>
		/// Test component output tool
		/// </summary>
		/// <param name="p_objComponent">The component to test</param>
		/// <param name="p_sXMLOutputTemplateFile">The output template configuration file</param>
		/// <param name="p_sXMLOutputDataFile">The output data file</param>
		/// <param name="p_sPathXSLTFileToUse">The XSLT file to use: depending on if full path is provided this method will get the environment variables</param>
		/// <param name="p_sPathTransformedFile">The output file</param>
		public Result DoComponentOutput(Welririx.Core.Business.IComponent p_objComponent, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile, string p_sPathXSLTFileToUse, string p_sPathTransformedFile)
		{
			Result result = Result.Success;

			if (File.Exists(p_sXMLOutputDataFile))
			{
				File.Delete(p_sXMLOutputDataFile);
			}

			if (File.Exists(p_sPathTransformedFile))
			{
				File.Delete(p_sPathTransformedFile);
			}

			// output the data
			result +=  DoComponentOutput(p_objComponent, p_sXMLOutputTemplateFile, p_sXMLOutputDataFile);

			// apply the compiled xslt to the xml
			if (result.IsSuccess)
			{
				// load the data
				if (p_sPathXSLTFileToUse == NullDefault.StringDefault)
				{
					// get the xslt to use from the config file if
					// one wasnt specified in the method call.
					m_sFormatterXSL = NullDefault.StringDefault;
					if(m_sFormatterXSL == NullDefault.StringDefault)
					{
						result +=  m_objMEOTL.GetXsltPath(ref m_sFormatterXSL);

						if(m_sFormatterXSL != NullDefault.StringDefault)
						{
							XmlDocument objDataXmldocument = new XmlDocument(); 
							objDataXmldocument.XmlResolver = null;
							objDataXmldocument.Load(p_sXMLOutputDataFile);

							//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
							//the XSLT transformation.
							//
							//This is not required when you move to Shared Source CLI 2.0 - since it will support a 
							//delegate expression using "tree"
							//Compiles XSLT Template
							System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
							objXSLTCompiledTransformer.Load(m_sFormatterXSL, new XsltSettings(false,true), new System.Xml.XmlUrlResolver());

							//Create Output stream for write
							using FileStream objfsOutPutFile = new FileStream(p_sPathTransformedFile, FileMode.Create);

							//transform the xml file to the output file. 
							objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

							objfsOutPutFile.Close();
						}
						else
						{
							result += this.CopyTempFile(p_sXMLOutputDataFile);
						}
					}
					else
					{
						result += new Result(this, 6922994, ResultSeverity.Warning, " XSLT file not specified for the process.");
					}
				}
				else
				{
					if (result.IsSuccess)
					{
						//Loading XML DOM object with XML
						XmlDocument objDataXmldocument = new XmlDocument(); 
						objDataXmldocument.XmlResolver = null;
						objDataXmldocument.Load(p_sXMLOutputDataFile);

						//You need to convert an XmlDocument to an IXPathNavigable object before you can apply 
						//the XSLT transformation.
						//
						//This is not required when you move to Shared Source CLI 2.0 - since it will support a 
						//delegate expression using "tree"
						//Compiles XSLT Template
						System.Xml.Xsl.XslCompiledTransform objXSLTCompiledTransformer = new System.Xml.Xsl.XslCompiledTransform();
						objXSLTCompiledTransformer.Load(p_sPathXSLTFileToUse,new XsltSettings(false,true), new System.Xml.XmlUrlResolver());

						//Create Output stream for write
						using FileStream objfsOutPutFile = new FileStream(p_sPathTransformedFile, FileMode.Create);

						//transform the xml file to the output file. 
						objXSLTCompiledTransformer.Transform((IXPathNavigable)objDataXmldocument, null, objfsOutPutFile);

						objfsOutPutFile.Close();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// This is an internal method to do the output process for the template editor tool test
		/// </summary>
		public Result TemplateEditorTestExport(Welririx.Core.Business.IComponent p_objComponent, string p_sXMLOutputTemplateFile, string p_sXMLOutputDataFile, string p_sRootNode)
		{			
			Result result = Result.Success;

			if (File.Exists(p_sXMLOutputDataFile))
			{
				File.Delete(p_sXMLOutputDataFile);
			}

			try
			{
				// opening stream
				using (StreamWriter dataWriter = new StreamWriter(p_sXMLOutputDataFile, false))
				{
					if (dataWriter != null)
					{
						// xml root node
						dataWriter.Write("<WELRIRIX>");

						// create output process
						m_objMEOTL = new OutputTemplateProcess(p_sXMLOutputTemplateFile, this.UserInfo);
						result += m_objMEOTL.LoadOutputTemplate();
						if (result.IsSuccess) result += m_objMEOTL.DoOutputStart();
						if (result.IsSuccess)
						{
							if (p_objComponent != null)
							{
								// The root element name comes from the caller here rather than
								// from the template, and it is not cached.
								if(p_sRootNode != NullDefault.StringDefault)
								{
									object objKey = p_objComponent.PrimaryKey;
									// write root node with the key
									dataWriter.Write("<" + p_sRootNode + " ID=\"" + Converter.CastToInt(objKey) + "\">");

									if (result.IsSuccess)
									{
										try
										{											
											// generate all output for the collections
											result += m_objMEOTL.DoOutput(p_objComponent, "//" + p_sRootNode, dataWriter);

										}
										catch (Exception exc)
										{
											dataWriter.Write("<!-- Unable to output for Collections :" + Converter.CastToInt(objKey) + ": due to exception :" + exc.Message + ": -->");
											result += new Result(this, 6922995, ResultSeverity.Warning, "Exception: " + exc.Message + ": in DoCollectionsOutput().", exc);
										}
									}
									else
									{
										dataWriter.Write("<!-- Unable to load and process Collections :" + Converter.CastToInt(objKey) + ": -->");
										result += new Result(this, 6922999, ResultSeverity.Warning, "Unable to load Collections :" + Converter.CastToInt(objKey) + ": in DoCollectionsOutput().");
									}

									// close the item node
									dataWriter.Write("</" + p_sRootNode + ">");
								}
								else
								{
									result += new Result(this, 6922994, ResultSeverity.Warning, "Root Node has not been properly defined in the template file.");
									dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
									
								}
							}
							else
							{
								result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Collections object in DoCollectionsOutput().");
								dataWriter.Write("Unable to process OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
							}
						}
						else
						{
							result += new Result(this, 6922993, ResultSeverity.Warning, "Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": in DoCollectionsOutput().");
							dataWriter.Write("Unable to load OutputTemplateFile :" + p_sXMLOutputTemplateFile + ": due to :" + result.Description + ": in DoCollectionsOutput().");
						}

						// complete the xml by closing the root node
						dataWriter.Write("</WELRIRIX>");
						dataWriter.Close();
					}
					else
					{
						result += new Result(this, 6922994, ResultSeverity.Warning, "NULL Writer for :" + p_sXMLOutputDataFile + ": in DoCollectionsOutput().");
					}
				}
			}
			catch (Exception exc)
			{
				result += new Result(6922994, ResultSeverity.Warning, exc); 
			}

			return result;
		}

		#endregion

		#region Implemented Abstract Methods

		/// <summary>
		/// This method should cause underlying data element to be physically 
		/// inserted in the database on runing the code  
		/// i.e INSERT the data into the corresponding data table in the database
		/// </summary>
		/// <returns>Success or Failed</returns>
		public override Result Add()
		{
			Result result = Result.Success;

			string transactionName = "AddKeywordSetup";
			result = BeginTransaction(transactionName);
			if (result.IsSuccess)
			{
				try
				{
					// The internal operation runs inside its own named transaction. A failure or
					// exception rolls back, and a failed rollback is added to the result.
					result = AddInternal();
					if (result.IsSuccess)
					{
						// Commit replaces the result rather than adding to it, so any warnings
						// from AddInternal are dropped on success.
						result = CommitTransaction(transactionName);
					}
					else
					{
						result += RollBackTransaction(transactionName);
					}
				}
				catch (Exception exc)
				{
					result += RollBackTransaction(transactionName);
					result += new Result(2031, ResultSeverity.Error, exc);					
				}
			}			
			return result;

		}

		/// <summary>
		/// This method should cause underlying data element to be physically updated/deleted 
		/// in the database on runing the code  
		/// i.e UPDATE the data into the corresponding data table in the database
		/// </summary>
		/// <returns>Success or Failed</returns>
		public override Result Update()
		{
			Result result = Result.Success;

			string transactionName = "UpdateKeywordSetup";
			result = BeginTransaction(transactionName);
			if (result.IsSuccess)
			{
				try
				{
					result = UpdateInternal();
					if (result.IsSuccess)
					{
						// Commit replaces the result rather than adding to it, so any warnings
						// from UpdateInternal are dropped on success.
						result = CommitTransaction(transactionName);
					}
					else
					{
						result += RollBackTransaction(transactionName);
					}
				}
				catch (Exception exc)
				{
					result += RollBackTransaction(transactionName);
					result += new Result(2032, ResultSeverity.Error, exc);
				}
			}
			return result;

		}

		/// <summary>
		/// This method should cause underlying data element to be physically 
		/// deleted from the database on running the code.
		/// i.e DELETE the data from the corresponding data table in the database
		/// </summary>
		/// <returns>Success or Failed</returns>
		public override Result Delete()
		{
			Result result = Result.Success;

			string transactionName = "DeleteKeywordSetup";
			result = BeginTransaction(transactionName);
			if (result.IsSuccess)
			{
				try
				{
					result = DeleteInternal();
					if (result.IsSuccess)
					{
						// Commit replaces the result rather than adding to it, so any warnings
						// from DeleteInternal are dropped on success.
						result = CommitTransaction(transactionName);
					}
					else
					{
						result += RollBackTransaction(transactionName);
					}
				}
				catch (Exception exc)
				{
					result += RollBackTransaction(transactionName);
					result += new Result(2033, ResultSeverity.Error, exc);
				}
			}
			return result;
		}

		#endregion Implemented Abstract Methods

		#region OutputTemplate Variables

		/// <summary>
		/// The meter export state is held on the instance between the Start, per-route and End
		/// calls, so one instance handles one export at a time. DoCollectionsOutput,
		/// DoComponentOutput and TemplateEditorTestExport replace m_objMEOTL as well.
		/// </summary>
		private OutputTemplateProcess m_objMEOTL;
		private StreamWriter m_DataWriter;
		private string m_sOutputDataXML = NullDefault.StringDefault ;
		private string m_sFormatterXSL = NullDefault.StringDefault ;
		private string m_sRootNode = NullDefault.StringDefault ;
		private string m_sFormattedOutputDataFile = NullDefault.StringDefault ;
		private int m_nDaysBefore = NullDefault.IntDefault;
		private int m_nDaysAfter = NullDefault.IntDefault;
		private int m_nMinPercent = NullDefault.IntDefault;
		private int m_nMaxPercent = NullDefault.IntDefault;
		private int m_nLastRouteKey = NullDefault.IntDefault;
		private int m_nReadingExportActivityKey = NullDefault.IntDefault;
		#endregion

		#region ACH OutputTemplate Variables

		/// <summary>
		/// The ACH state lives across ACHFileOutputStart, the batch calls and ACHFileOutputEnd;
		/// ACHFileOutputStart resets the totals and counters.
		/// </summary>
		private OutputTemplateProcess m_objACHFileOTL;
		private StreamWriter m_ACHFileDataWriter;
		private string m_sACHFormatterXSL = string.Empty;
		private string m_sACHFileOutputXML = NullDefault.StringDefault ;
		private string m_sFormattedACHOutputFile = NullDefault.StringDefault ;
		private double m_dEntryHash = NullDefault.DoubleDefault;
		private decimal m_dTotalSum = NullDefault.DecimalDefault ;
		private int m_nTotalBatchCount = NullDefault.IntDefault;
		private int m_nTotalEntriesCount = NullDefault.IntDefault;
		#endregion 

	}
}
