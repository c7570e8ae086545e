/*
 * Turns an XML output template into text written to a StreamWriter, replacing keyword tags and
 * attribute values with values read from business objects. LoadOutputTemplate parses the file once
 * into a root node, which DoOutputStart, DoOutput and the XPath helpers all read, so it must run
 * first. DoOutput builds a fresh Actors registry, registers the _DEFAULT and global _ACTOR nodes
 * in scope 0, then walks the chosen data root node recursively, writing each element's open text,
 * its children and its close text. Actors bind template ids to objects, collections or positions
 * in a collection, and they are stacked by scope; iterators repeat a node once per record and
 * re-seed the actors that depend on them. Keywords are looked up in KeywordCache and resolved as
 * environment variables, business object properties or chains of derived rules called by
 * reflection.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.DataOutput
{

	public class OutputTemplateProcess
	{
		#region Inner Types

		/// <summary>
		/// Selects which field of an Actor holds its value and how UnderlyingBusinessObject reads
		/// and writes it. NONE is only the initial field value; every Actor created in this file is
		/// given one of the other four kinds.
		/// </summary>
		private enum enActorType
		{
			NONE=0,
			OBJECT,
			COLLECTION,
			ITERATOR,
			AGENCYOBJECT,
		}

		/// <summary>
		/// Binds a template id to one business object, one collection, one position in a collection
		/// or one personalized component. AddNewActor sets Id and Moniker when the actor is
		/// registered. Parent, Child and Relationship record the link that lets a reset re-resolve
		/// this actor from the actor it depends on.
		/// </summary>
		private class Actor
		{	
			private enActorType m_enActorType      = enActorType.NONE;
			private IComponent m_objComponent      = null;
			private IEnhancedComponent m_objAgencyComponent      = null;
			private IComponentCollection m_objComponentCollection  = null;
			private IComponentCollection m_objIteratedCollection    = null;
			private string m_moniker               = NullDefault.StringDefault;
			private string m_sId                   = NullDefault.StringDefault;
			private string m_sParentId             = NullDefault.StringDefault;
			private string m_sChildId              = NullDefault.StringDefault;
			private string m_sRelationship         = NullDefault.StringDefault;
			private string m_sLink                 = NullDefault.StringDefault;
			/// <summary>
			/// Position in IteratedCollection, where -1 means not yet started and IsEOF treats any
			/// negative value as the end. ProcessIteratorActor's first MoveNext turns -1 into 0,
			/// and BeginIteration sets 0 directly.
			/// </summary>
			private int  m_ndxIterator             = -1;

			public Actor(enActorType p_enActorType)
			{
				this.m_enActorType = p_enActorType;
			}

			/// <summary>
			/// The finalizer only drops the references: the collections belong to the business
			/// objects, which the caller may still hold.
			/// </summary>
			~Actor()
			{
				if (this.m_objComponent != null)
				{
					this.m_objComponent = null;
				}
              
				if (this.m_objComponentCollection != null)
				{
					this.m_objComponentCollection = null;
				}

				if (this.m_objIteratedCollection != null)
				{
					this.m_objIteratedCollection = null;
				}
			}

			public enActorType ActorType
			{
				get {return this.m_enActorType;}			
			}

			public string Id
			{
				set { this.m_sId = value; }
				get	{ return m_sId; }
			}

			public int Indexer
			{
				set
				{
					m_ndxIterator = value;
				}
				get{ return m_ndxIterator;}
			}

			/// <summary>
			/// Reading this property can change state. When the index has run past the loaded
			/// records and the collection is paged with more records, it calls PageNext and, if the
			/// new page has records, resets the index to 0. Example: with a page of 50, the index
			/// at 50 and more records, the next page loads, the index becomes 0 and the answer is
			/// not EOF. With no more records the answer is EOF and the index stays at 50.
			/// </summary>
			public bool IsEOF
			{
				get
				{
					bool bEOF = true;

					if (this.IteratedCollection != null
						&& m_ndxIterator >= 0)
					{
						if (m_ndxIterator < this.IteratedCollection.Count)
						{
							bEOF = false;
						}
						else if (this.IteratedCollection.IsPagingEnabled)
						{
							if (this.IteratedCollection.HasMoreRecords == true)
							{
								this.IteratedCollection.PageNext();
								
								if (this.IteratedCollection.Count > 0)
								{
									this.m_ndxIterator = 0;
									bEOF = false;
								}
							}
						}
					}

					return bEOF;
				}
			}

			public string Moniker
			{
				set { this.m_moniker = value; }
				get	{ return this.m_moniker; }
			}

			public string Parent
			{
				set { this.m_sParentId = value; }
				get	{ return this.m_sParentId; }
			}

            public string Child
            {
                set { this.m_sChildId = value; }
                get { return this.m_sChildId; }
            }

			public string Relationship
			{
				set { this.m_sRelationship = value; }
				get	{ return this.m_sRelationship; }
			}

			/// <summary>
			/// Reads and writes whichever field matches ActorType. For an ITERATOR the getter gives
			/// the record at Indexer, or null at the end, while the setter swaps the whole
			/// IteratedCollection and leaves Indexer as it is. The setter's cast throws
			/// InvalidCastException when the value does not fit the kind.
			/// </summary>
			public object UnderlyingBusinessObject
			{
				get
				{
					object obj = null;

					if (enActorType.OBJECT == this.ActorType)
					{
						obj = this.BusinessObject;
					}
					else if (enActorType.AGENCYOBJECT == this.ActorType)
					{
						obj = this.AgencyObject;
					}
					else if (enActorType.COLLECTION == this.ActorType)
					{
						if (this.BusinessObjectCollection != null)
						{
							obj = this.BusinessObjectCollection;
						}
					}
					else if (enActorType.ITERATOR == this.ActorType)
					{
						// IsEOF is checked first because it may load the next page and reset
						// Indexer to 0, so the index read afterwards is valid for the current
						// page.
						if (!this.IsEOF)
						{
							obj = this.IteratedCollection[this.Indexer];
						}
					}

					return obj;
				}
				set
				{
					if (enActorType.OBJECT == this.ActorType)
					{
						this.BusinessObject = (IComponent)value;
					} 
					else if (enActorType.AGENCYOBJECT == this.ActorType)
					{
						this.AgencyObject = (IEnhancedComponent)value;
					}
					else if (enActorType.COLLECTION == this.ActorType)
					{
						this.BusinessObjectCollection = (IComponentCollection)value;
					}
					
					else if (enActorType.ITERATOR == this.ActorType)
					{
						this.IteratedCollection = (IComponentCollection)value;
					}
				}
			}
			

			public string Link
			{
				set { this.m_sLink = value; }
				get	{ return this.m_sLink; }
			}

			/// <summary>
			/// Asks the underlying object, cast to IComponent, for the named property; for an
			/// ITERATOR that object is the current record. When there is no underlying object,
			/// p_objValue is left untouched and the result is still Success.
			/// </summary>
			public Result GetPropertyValue(string p_sBOProperty, ref object p_objValue)
			{
				Result objResult = Result.Success;

				object obj = this.UnderlyingBusinessObject;
				if (obj != null)
				{
					p_objValue = ((IComponent)obj).GetProperty(p_sBOProperty);
				}

				return objResult;
			}

			/// <summary>
			/// Advances only when the collection has records, so an empty collection keeps its
			/// index. The answer comes from IsEOF, which may page. Example: ProcessIteratorActor
			/// calls this with Indexer at -1 on a collection of 3, giving index 0 and true. A later
			/// call made at index 2 gives 3 and false, unless another page loads.
			/// </summary>
			public bool MoveNext()
			{
				bool bMoved = false;

				if (this.IteratedCollection != null)
				{
					if (this.IteratedCollection.Count > 0)
					{
						this.Indexer++;
					}

					bMoved = (!this.IsEOF);
				}

				return bMoved;
			}

			#region ---Properties and Methods---

			private IComponent BusinessObject
			{
				set { this.m_objComponent = value; }
				get	{ return this.m_objComponent; }
			}

			private IEnhancedComponent AgencyObject
			{
				set { this.m_objAgencyComponent = value; }
				get	{ return this.m_objAgencyComponent; }
			}

			private IComponentCollection BusinessObjectCollection
			{
				set { this.m_objComponentCollection = value; }
				get	{ return this.m_objComponentCollection; }
			}

			public IComponentCollection IteratedCollection
			{
				set { this.m_objIteratedCollection = value; }
				get	{ return this.m_objIteratedCollection; }
			}

			#endregion
		}

		/// <summary>
		/// Holds every actor for one DoOutput run in a stack of scopes, one ArrayList per scope. A
		/// parallel stack holds one error-reporter string per scope, and a separate stack holds the
		/// iterations in progress. Lookups walk from the innermost scope outward and from the
		/// newest actor back, so an id declared in a nested node hides the same id declared further
		/// out.
		/// </summary>
		private class Actors
		{
			private Actor m_objDefaultActor         = null;
			/// <summary>
			/// Index of the top scope in m_alActorsByScope and m_alErrorReportersByScope.
			/// OpenNewScope and CloseCurrentScope keep it equal to their Count minus one, and
			/// AddNewActor and ProcessErrorReporter write into this slot.
			/// </summary>
			private int m_nCurrentScope             = -1; // This is zero based.
			private ArrayList m_alActorsByScope     = null;
			/// <summary>
			/// Iterator actors begun by BeginIteration and not yet exhausted. The last entry is the
			/// one IterateNext advances and IsIterationEOF tests, and it belongs to the innermost
			/// repeating node.
			/// </summary>
			private ArrayList m_alIterationActors   = null;
			private ArrayList m_alErrorReportersByScope  = null;
			private IAccessUser m_objCurrentUser    = null;
			/// <summary>
			/// Created on first use by ExecuteRule for the generic keyword rule moniker, and reused
			/// for every later rule with that moniker in this run.
			/// </summary>
			private IKeywordRule m_objGenericRuleImplementation = null;

			public Actors(IAccessUser p_objCurrentUser)
			{
				this.m_objCurrentUser      = p_objCurrentUser;
				this.m_nCurrentScope      = -1;
				this.m_alActorsByScope     = new ArrayList();
				this.m_alIterationActors   = new ArrayList();
				this.m_alErrorReportersByScope = new ArrayList();
			}

			~Actors()
			{
				if (this.m_alIterationActors != null)
				{
					this.m_alIterationActors.Clear();
					this.m_alIterationActors = null;
				}

				if (this.m_alActorsByScope != null)
				{
					this.m_alActorsByScope.Clear();
					this.m_alActorsByScope = null;
				}

				if (m_alErrorReportersByScope != null)
				{
					this.m_alErrorReportersByScope.Clear();
					this.m_alErrorReportersByScope = null;
				}
			}
			
			/// <summary>
			/// Tests the innermost iteration and, when it has ended, pops it from the iteration
			/// stack as a side effect. ProcessDataNode's check before each pass therefore also
			/// retires the iterator. A null entry counts as ended.
			/// </summary>
			public bool IsIterationEOF
			{
				get
				{
					bool bEOF = true;

					int nIteratorCount = this.m_alIterationActors.Count;
					if (nIteratorCount > 0)
					{
						Actor objActor = (Actor) this.m_alIterationActors[nIteratorCount - 1];
						if (objActor != null)
						{
							bEOF = objActor.IsEOF;
						}
					}

					if (bEOF)
					{
						this.m_alIterationActors.RemoveAt(nIteratorCount - 1);
					}

					return bEOF;
				}
			}

			/// <summary>
			/// Starts a pass over an iterator registered earlier under this id. The index goes to
			/// 0, not -1, so the first record is current at once. The dependents are re-seeded from
			/// that record before any child node is written. Ids are matched exactly, so callers
			/// pass them in upper case, as ProcessActorNode stores them.
			/// </summary>
			public Result BeginIteration(string p_sIteratorActorId)
			{
				Result objResult = Result.Success;
			
				Actor objActor = this.GetActorById(p_sIteratorActorId);
				if (objActor != null)
				{
					if (enActorType.ITERATOR == objActor.ActorType)
					{
						objActor.Indexer = 0;
						this.m_alIterationActors.Add(objActor);
						objResult += this.ResetDependentChildActors(objActor);
					}
					else
					{
						objResult += new Result(this,6922992L,ResultSeverity.SEVERITY_FATAL,"Invalid Iterator :" + p_sIteratorActorId + " in BeginIteration().");
					}
				}
				else
				{
					objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL Iterator :" + p_sIteratorActorId + " in BeginIteration().");
				}

				return objResult;
			}

			/// <summary>
			/// Must pair with an earlier OpenNewScope. It removes the top actor list and the top
			/// error-reporter slot together, so both stacks stay one higher than m_nCurrentScope.
			/// </summary>
			public void CloseCurrentScope()
			{
			
                    this.m_alActorsByScope.RemoveAt(this.m_nCurrentScope);
                this.m_alErrorReportersByScope.RemoveAt(this.m_nCurrentScope);
                this.m_nCurrentScope--;
				
			}

			/// <summary>
			/// Compares ids with case-sensitive Equals and returns the first match, searching the
			/// innermost scope and newest actor first. Returns null when no scope holds the id.
			/// </summary>
			public Actor GetActorById(string p_sActorId)
			{
				Actor objActor	      = null;

				for(int scopeIndex = this.m_alActorsByScope.Count -1; scopeIndex >= 0; scopeIndex--)
				{
					ArrayList alScopedActors = (ArrayList)this.m_alActorsByScope[scopeIndex];
					for(int ndx = alScopedActors.Count - 1; ndx >= 0; ndx--)
					{
						Actor objScopedActor = (Actor)alScopedActors[ndx];
						if (objScopedActor.Id.Equals(p_sActorId))
						{
							objActor = objScopedActor;
							break;
						}
					}

					if (objActor != null)
					{
						break;
					}
				}

				return objActor;
			}

			/// <summary>
			/// Same search order as GetActorById but on Moniker. It is used when a keyword names
			/// the business object type it reads from rather than an actor.
			/// </summary>
			private Actor GetActorByMoniker(string p_sActorMoniker)
			{
				Actor objActor	      = null;

				for(int scopeIndex = this.m_alActorsByScope.Count -1; scopeIndex >= 0; scopeIndex--)
				{
					ArrayList alScopedActors = (ArrayList)this.m_alActorsByScope[scopeIndex];
					for(int ndx = alScopedActors.Count - 1; ndx >= 0; ndx--)
					{
						Actor objScopedActor = (Actor)alScopedActors[ndx];
						if (objScopedActor.Moniker.Equals(p_sActorMoniker))
						{
							objActor = objScopedActor;
							break;
						}
					}

					if (objActor != null)
					{
						break;
					}
				}

				return objActor;
			}
		
            /// <summary>
            /// Returns the reporter set in the innermost scope that has one, otherwise
            /// NullDefault.StringDefault. A reporter set by an _ERRORREPORTER node sits in the
            /// scope its parent opened for its children. It therefore applies to the siblings that
            /// follow it and to their descendants, until that scope closes.
            /// </summary>
            public string GetErrorReporter()
            {
                string sErrorReport = NullDefault.StringDefault;

                for (int scopeIndex = this.m_alErrorReportersByScope.Count - 1; scopeIndex >= 0; scopeIndex--)
                {
                   
                   string sScopeErrorReporter = Welririx.Core.Converter.CastToString(this.m_alErrorReportersByScope[scopeIndex]);
                   if (sScopeErrorReporter != NullDefault.StringDefault)
                   {
                       sErrorReport = sScopeErrorReporter;
                       break;
                   }
                }

               return sErrorReport;
            }
			/// <summary>
			/// Moves the top iterator forward and refreshes its dependents. At the end, the
			/// iterator is popped; its collection, which belongs to the business object, is left as
			/// it is. A failed result, including when there is no iterator, is raised through Assert.
			/// </summary>
			public bool IterateNext()
			{
				Result objResult = Result.Success;

				bool bMovedNext = false;

				int nIteratorCount = this.m_alIterationActors.Count;
				if (nIteratorCount > 0)
				{
					Actor objActor = (Actor) this.m_alIterationActors[nIteratorCount - 1];
					if (objActor != null)
					{
						// MoveNext may load the next page of a paged collection, so
						// ProcessDataNode's loop covers every page, not just the first.
						bMovedNext = objActor.MoveNext();
						if (bMovedNext)
						{
							// Dependents are re-seeded only after a real move; at the end they
							// keep pointing at the last record.
							objResult += this.ResetDependentChildActors(objActor);
						}
						
						if (bMovedNext == false)
						{
							this.m_alIterationActors.RemoveAt(nIteratorCount - 1);
						}
					}
					else
					{
						objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL Iterator Actor in IterateNext().");
					}
				}
				else
				{
					objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"No Iterator found in IterateNext().");
				}
				
				objResult.Assert();
				return bMovedNext;
			}

			/// <summary>
			/// Re-points every actor whose Parent is the iterator at the iterator's current record.
			/// Collection children re-seed the iterator that iterates them, an iterator over the
			/// record's keyword is re-seeded itself, and object children recurse through
			/// ResetChildActors. This must run after every move of the iterator, or
			/// dependent values would still show the previous record.
			/// </summary>
			private Result ResetDependentChildActors(Actor objIteratorActor)
			{
				Result objResult = Result.Success;

                // Only the outermost scope is scanned, which holds the actors registered by
                // ProcessGlobalActors. Actors added by _ACTOR nodes inside data nodes sit in inner
                // scopes and are not visited here.
                ArrayList alScopedActors = (ArrayList)m_alActorsByScope[0];
				for(int ndx = 0, nCount = alScopedActors.Count; ndx < nCount; ndx++)
				{
					Actor objActor = (Actor)alScopedActors[ndx];
					// String == compares by value, so every actor whose Parent equals the
					// iterator's id is reset, and one move can refresh several dependents.
					if (objActor.Parent == objIteratorActor.Id)
					{
						if (enActorType.COLLECTION == objActor.ActorType || enActorType.ITERATOR == objActor.ActorType)
						{
							if (objIteratorActor.UnderlyingBusinessObject != null)
							{
								KeywordDataType enKeywordDataType = KeywordDataType.NULL;
								object objValue = null;

								// Relationship holds the keyword name taken from the _RELATIONSHIP
								// or _ITERATES value. It is resolved against the iterator, whose
								// underlying object is now the current record.
								objResult += this.ResolveKeyword(objActor.Relationship,true,ref objIteratorActor,ref enKeywordDataType,out objValue);
								if (objResult.IsSuccess == false)
								{
									// A failed keyword stops the scan, leaving later dependents on
									// the previous record. The failure reaches IterateNext's
									// Assert.
									break;
								}

								if (objValue == null)
								{									
									
                                        // A null value is replaced by a new component built from
                                        // the actor's moniker, so the dependent gets a fresh
                                        // object instead of the previous record's. The as-cast
                                        // yields null when that component is not a collection.
                                        objValue = ServerApplication.NewComponent(objActor.Moniker, m_objCurrentUser) as IComponentCollection;
									
									
								}

								objActor.UnderlyingBusinessObject = objValue;
								// Child holds the id of the last actor that named this one as its
								// parent in ProcessIteratorActor or ProcessRelativeActor. That
								// actor now iterates the new collection.
								Actor objChildActor = this.GetActorById(objActor.Child);
								if (objChildActor != null)
								{
									objChildActor.IteratedCollection = (IComponentCollection)objValue;
								}
							}
						}
						else if (enActorType.OBJECT == objActor.ActorType)
						{
							KeywordDataType enKeywordDataType = KeywordDataType.NULL;
							object objValue = null;
							
							objResult += this.ResolveKeyword(objActor.Relationship,true,ref objIteratorActor,ref enKeywordDataType,out objValue);					
							
							if (objValue == null)
							{
								
									
									objValue = ServerApplication.NewComponent(objActor.Moniker, m_objCurrentUser);
								
							}

							if (objResult.IsSuccess && objValue != null)
							{
								objActor.UnderlyingBusinessObject = objValue;
							}
							
							// RECURSIVE
							objResult += this.ResetChildActors(objActor);
						}
						else if (enActorType.AGENCYOBJECT == objActor.ActorType)
						{
							IEnhancedComponent objValue = null;

							// At the end of the collection the current record is null, so the
							// personalized component is loaded through a new component of the
							// iterator's moniker instead.
							IComponent objLinkComponent = (IComponent) objIteratorActor.UnderlyingBusinessObject;
							if (objLinkComponent != null)
							{
								objResult += objLinkComponent.LoadPersonalizedComponent(objActor.Moniker,ref objValue);
							}
							else
							{
								Actor objExistingActorObject = null;
								
								objExistingActorObject = this.GetActorById(objIteratorActor.Id);
								objLinkComponent = ServerApplication.NewComponent(objExistingActorObject.Moniker,m_objCurrentUser);
								objResult += objLinkComponent.LoadPersonalizedComponent(objActor.Moniker,ref objValue);
							}

							objActor.UnderlyingBusinessObject = objValue;

							// The moniker test ignores case. A name containing COLLECTION is
							// treated as a collection handed to the child iterator; any other name
							// is an object whose own dependents are reset in turn.
							if (objActor.Moniker.ToUpper().Contains("COLLECTION") == true)
							{
								Actor objChildActor = this.GetActorById(objActor.Child);
								if (objChildActor != null)
								{
									objChildActor.IteratedCollection = (IComponentCollection)objValue;
								}
							}
							else
							{
								// RECURSIVE
								objResult += this.ResetChildActors(objActor);
							}
						}
					}
				}

				return objResult;
			}

            /// <summary>
            /// Recursively refreshes every outermost-scope actor whose Parent is the given actor,
            /// after that actor's object has changed. Agency actors reload their personalized
            /// component. OBJECT and ITERATOR actors re-resolve their Relationship keyword and
            /// recurse. COLLECTION actors re-resolve only when the parent has an object, and then
            /// feed their child iterator. Recursion ends when no actor names the current one as
            /// Parent.
            /// </summary>
            private Result ResetChildActors(Actor p_objParentActor)
			{
				Result objResult = Result.Success;

                ArrayList alScopedActors = (ArrayList)m_alActorsByScope[0];
				for(int ndx = 0, nCount = alScopedActors.Count; ndx < nCount; ndx++)
				{
					Actor objActor = (Actor)alScopedActors[ndx];
					if (objActor.Parent == p_objParentActor.Id)
					{
						if (enActorType.AGENCYOBJECT == objActor.ActorType)
						{
							IEnhancedComponent objValue = null;

							IComponent objLinkComponent = (IComponent) p_objParentActor.UnderlyingBusinessObject;
							if (objLinkComponent != null)
							{
								objResult += objLinkComponent.LoadPersonalizedComponent(objActor.Moniker,ref objValue);
							}
							else
							{
								Actor objExistingActorObject = null;
								
								//Parent is null if loading from XSL with-personalization
								objExistingActorObject = this.GetActorById(objActor.Parent);
								objLinkComponent = Welririx.Core.ServerApplication.NewComponent(objExistingActorObject.Moniker,m_objCurrentUser);
								objResult += objLinkComponent.LoadPersonalizedComponent(objActor.Moniker,ref objValue);
							}

							objActor.UnderlyingBusinessObject = objValue;

							if (objActor.Moniker.ToUpper().Contains("COLLECTION") == true)
							{
								if (objResult.IsSuccess && objValue != null)
								{
									Actor objChildActor = this.GetActorById(objActor.Child);
									if (objChildActor != null)
									{
										objChildActor.IteratedCollection = (IComponentCollection)objValue;
									}
								}
							}
							else
							{
								// RECURSIVE
								objResult += this.ResetChildActors(objActor);
							}
						}
						else if (enActorType.COLLECTION != objActor.ActorType)
						{
							// This branch takes OBJECT and ITERATOR actors. For an ITERATOR, the
							// setter below replaces IteratedCollection while Indexer keeps its old
							// value.
							KeywordDataType enKeywordDataType = KeywordDataType.NULL;
							object objValue = null;
							
							objResult += this.ResolveKeyword(objActor.Relationship,true,ref p_objParentActor,ref enKeywordDataType,out objValue);					
							
							if (objValue == null)
							{
									objValue = Welririx.Core.ServerApplication.NewComponent(objActor.Moniker, m_objCurrentUser);
								
							}

							// A failed lookup or a null value leaves the actor's previous object
							// in place, but its children are still reset from it below.
							if (objResult.IsSuccess && objValue != null)
							{
								objActor.UnderlyingBusinessObject = objValue;
							}
							
							objResult += this.ResetChildActors(objActor);
						}
						else if (enActorType.COLLECTION == objActor.ActorType)
						{
							if (p_objParentActor.UnderlyingBusinessObject != null)
							{
								KeywordDataType enKeywordDataType = KeywordDataType.NULL;
								object objValue = null;
								
								objResult += this.ResolveKeyword(objActor.Relationship,true,ref p_objParentActor,ref enKeywordDataType,out objValue);								
								if (objValue == null)
								{									
									objValue = Welririx.Core.ServerApplication.NewComponent(objActor.Moniker, m_objCurrentUser) as IComponentCollection;
									
								}

								if (objResult.IsSuccess && objValue != null)
								{
									objActor.UnderlyingBusinessObject = objValue;

									Actor objChildActor = this.GetActorById(objActor.Child);
									if (objChildActor != null)
									{
										objChildActor.IteratedCollection = (IComponentCollection)objValue;
									}
								}
							}
						}
					}
				}

				return objResult;
			}

			// Actor resolution methods starts.
			private void ParsePossibleKeywordTag(ref string p_sKeywordTag,
												   ref string p_sActorId,
												   ref string p_sKeywordName)
			{
				// Example: " main.kw_name " becomes MAIN.KW_NAME, with actor MAIN and keyword
				// KW_NAME, since 12 - 4 - 1 leaves 7 characters. KW_NAME alone gives only the
				// keyword. MAIN.NAME and A.B.KW_C give neither, because the part after the first
				// dot must start with KW_. The trimmed, upper-cased tag is written back through
				// p_sKeywordTag.
				string sKeywordTag  = p_sKeywordTag.Trim().ToUpper();
				string sActorId     = NullDefault.StringDefault;
				string sKeywordName = NullDefault.StringDefault;

				if (sKeywordTag.IndexOf(".") > 0 && sKeywordTag.StartsWith("KW_") == false) // THIS IS A *.KW_* TAG
				{
					sActorId = sKeywordTag.Substring(0,sKeywordTag.IndexOf("."));
					sKeywordName = sKeywordTag.Substring(sKeywordTag.IndexOf(".") + 1,sKeywordTag.Length - sActorId.Length - 1);

					if (sKeywordName.StartsWith("KW_") == false)
					{
						sActorId = NullDefault.StringDefault;
						sKeywordName = NullDefault.StringDefault;
					}
				}
				else if (sKeywordTag.StartsWith("KW_")) // THIS IS A PLAIN KW_ TAG.
				{
					sKeywordName = sKeywordTag;
				}

				p_sKeywordTag  = sKeywordTag;
				p_sActorId     = sActorId;
				p_sKeywordName = sKeywordName;
			}

			/// <summary>
			/// Wraps the object handed to DoOutput as an OBJECT actor in the current scope. The
			/// registered moniker comes from the object's MonikerName, so p_sActorMoniker from the
			/// template does not affect lookups. A null object is a fatal result.
			/// </summary>
			public Result ProcessDefaultActor(string p_sActorId,
				string p_sActorMoniker,
				IComponent p_objDefaultBusinessObject)
			{
				Result objResult = Result.Success;

				if (p_objDefaultBusinessObject != null)
				{
					this.m_objDefaultActor = new Actor(enActorType.OBJECT);
					this.m_objDefaultActor.UnderlyingBusinessObject = p_objDefaultBusinessObject;
					objResult += this.AddNewActor(p_sActorId,m_objDefaultActor,p_objDefaultBusinessObject.MonikerName);
				}
				else
				{
					objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL _DEFAULT Actor object in ProcessDefaultActor().");
				}

				return objResult;
			}

			/// <summary>
			/// Resolves the _CAUSEDBY keyword and stores the tag and value in the current scope's
			/// reporter slot, where GetErrorReporter finds it for _REQUIRED fields.
			/// </summary>
			public Result ProcessErrorReporter(string p_sValueKey, String p_sValueTag)
			{
				Result objResult = Result.Success;
				Actor objContainingActor = null;
                string sActorIdForThisKeywordInQuestion = NullDefault.StringDefault;
                string sKeywordNameForThisKeywordInQuestion = NullDefault.StringDefault;

                this.ParsePossibleKeywordTag(ref p_sValueKey, ref sActorIdForThisKeywordInQuestion, ref sKeywordNameForThisKeywordInQuestion);

                if (sActorIdForThisKeywordInQuestion.Length > 0)
				{
                 //this is a case like _CAUSEDBY="MAIN.KW_MSGVARIABLEVALUE", retreive the concerned actor so that
                 //we can later request the value "KW_MSGVARIABLEVALUE" from it. We also wish to process an error
                 // like _CAUSEDBY="KW_MSGVARIABLEVALUE" where MAIN is assumed,but we select the conttaining actor in
                 // ResolveKeyword() by passing it null.
                    objContainingActor = this.GetActorById(sActorIdForThisKeywordInQuestion);
					if (objContainingActor == null)
					
					{
						objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"Existing actor is null and could not process error reporter");
					}
				}

				if (objResult.IsSuccess)
				{
                    object objValueForThisErrorKeyword = null; //for example "30" if _CAUSEDBY="MAIN.KW_MSGVARIABLEVALUE" is Msg Variable 30.
					KeywordDataType enKeywordDataType = KeywordDataType.NULL;
                    objResult += this.ResolveKeyword(sKeywordNameForThisKeywordInQuestion, true, ref objContainingActor, ref enKeywordDataType, out objValueForThisErrorKeyword);
					if (objResult.IsSuccess && objValueForThisErrorKeyword != null)
					{
                        // Example: a _CAUSEDBYTAG of Var and a resolved value of 30 store VAR:30.
                        // A null value leaves the slot as it was.
                        string errorReporter = p_sValueTag.Trim().ToUpper() + ":" + Welririx.Core.Converter.CastToString(objValueForThisErrorKeyword);
						this.m_alErrorReportersByScope[this.m_nCurrentScope] = errorReporter;
					}

                 
				}

				return objResult;
			}

			/// <summary>
			/// Builds an iterator over either a collection-typed keyword (ACTOR.KW_X or KW_X) or,
			/// when the value has no KW_, an existing collection or agency actor named by its id.
			/// The parent is linked through Child, so that resets can re-seed this iterator.
			/// </summary>
			public Result ProcessIteratorActor(string p_sIteratorActorId,
				string p_sIteratorMoniker,
				string p_sIteratesKeywordValue)
			{
				Result objResult = Result.Success;

				Actor objIteratorActor   = new Actor(enActorType.ITERATOR);
				Actor objParentActor     = null;
				object objIteratedObject = null;

				string sActorId          = NullDefault.StringDefault;
				string sKeywordName      = NullDefault.StringDefault;

				this.ParsePossibleKeywordTag(ref p_sIteratesKeywordValue,
												ref sActorId,
												ref sKeywordName);

				// Example: _ITERATES="ORDERS" has neither a dot nor KW_, so the whole value,
				// already upper-cased by the parse, is taken as the id of a collection or agency
				// actor to iterate.
				if (sActorId.Length <= 0 && sKeywordName.Length <= 0)
				{
					// For backward compatibility.
					sActorId = p_sIteratesKeywordValue;
				}

				if (sActorId.Length > 0)
				{
					objParentActor = this.GetActorById(sActorId);
					if (objParentActor != null)
					{
						// With a keyword part the parent may be of any kind, since the keyword
						// itself must produce the collection.
						if (sKeywordName.Length == 0 && enActorType.COLLECTION != objParentActor.ActorType && enActorType.AGENCYOBJECT != objParentActor.ActorType) 
						{
							objResult += new Result(this,6922992L,ResultSeverity.SEVERITY_FATAL,"Not a COLLECTION Actor for id :" + sActorId + ": in ProcessIteratorActor().");
						}
					}
					else
					{
						objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL Iterated Actor for id :" + sActorId + ": in ProcessIteratorActor().");
					}
				}

				if (objResult.IsSuccess)
				{
					if (sKeywordName.Length > 0)
					{
						KeywordDataType enKeywordDataType = KeywordDataType.NULL;

						objResult += this.ResolveKeyword(sKeywordName,true,ref objParentActor,ref enKeywordDataType,out objIteratedObject);
						
						if (objResult.IsSuccess && enKeywordDataType != KeywordDataType.BUSINESSOBJECTCOLLECTION)
						{
							objResult += new Result(this,6922991L,ResultSeverity.SEVERITY_FATAL,"Not a BusinessObjectCollection Keyword for :" + sKeywordName + ": in ProcessIteratorActor().");
						}
					}
					else if (objParentActor != null)
					{
						// For a COLLECTION parent this is the collection itself; for an
						// AGENCYOBJECT parent it is the personalized component.
						objIteratedObject = objParentActor.UnderlyingBusinessObject;
					}
				}
				
				// When the keyword or the parent yields null, no actor is added and the result
				// stays successful. A later _ITERATOR reference to this id then fails in
				// BeginIteration.
				if (objResult.IsSuccess && objIteratedObject != null)
				{
					objIteratorActor.UnderlyingBusinessObject = objIteratedObject;
					// For a plain KW_ value the parent was null, but ResolveKeyword may have
					// filled it with the actor found by moniker, so the link is still made.
					if (objParentActor != null)
					{
						objIteratorActor.Parent = objParentActor.Id;
						objIteratorActor.Relationship = sKeywordName.Length > 0 ? sKeywordName : p_sIteratesKeywordValue;
					}

					// Moves Indexer from -1 to 0 on a non-empty collection, so the
					// UnderlyingBusinessObject read below returns the first record.
					objIteratorActor.MoveNext();

					// For an ITERATOR the underlying object is the current record, so the actor is
					// registered under the record's MonikerName. An empty or ended collection
					// falls back to the template moniker.
					IComponent objComponent = objIteratorActor.UnderlyingBusinessObject as IComponent;
					if (objComponent != null)
					{
						objResult += this.AddNewActor(p_sIteratorActorId,objIteratorActor,objComponent.MonikerName);
					}
					else
					{
						objResult += this.AddNewActor(p_sIteratorActorId,objIteratorActor,p_sIteratorMoniker);
					}
					if (objParentActor != null)
					{
						// Overwrites any earlier Child, so only the latest iterator or relative
						// actor linked to this parent is re-seeded from it.
						objParentActor.Child = objIteratorActor.Id;
					}
				}

				return objResult;
			}

			/// <summary>
			/// Builds an OBJECT or COLLECTION actor from a _RELATIONSHIP keyword such as
			/// MAIN.KW_BILL. The keyword is resolved against MAIN, or, for a plain KW_ value,
			/// against the actor whose moniker matches the keyword. A null value is replaced by a
			/// new component of the template moniker, and the keyword's data type must match the
			/// actor kind.
			/// </summary>
			public Result ProcessRelativeActor(string p_sActorId,
				string p_sActorMoniker,
				string p_sRelationshipValue,
				bool p_bIsCollection)
			{
				Result objResult = Result.Success;

				Actor objParentActor = null;

				string sActorId          = NullDefault.StringDefault;
				string sKeywordName      = NullDefault.StringDefault;

				this.ParsePossibleKeywordTag(ref p_sRelationshipValue,
					ref sActorId,
					ref sKeywordName);

				// An unknown actor id is not an error here. The parent stays null and
				// ResolveKeyword falls back to a search by moniker.
				if (sActorId.Length > 0)
				{
					objParentActor = this.GetActorById(sActorId);
				}
			
				if (objResult.IsSuccess)
				{
					Actor objActor = null;

					if (p_bIsCollection == false)
					{
						objActor = new Actor(enActorType.OBJECT);

					}
					else
					{
						objActor = new Actor(enActorType.COLLECTION);
					}

					
					object objValue = null;
					KeywordDataType enKeywordDataType = KeywordDataType.NULL;

					objResult += this.ResolveKeyword(sKeywordName,true,ref objParentActor,ref enKeywordDataType,out objValue);
					if (objValue == null)
					{
						// This test is case-sensitive on the moniker as written in the template,
						// since _MONIKER keeps its case.
						if (p_sActorMoniker.Contains("COLLECTION"))
						{
							objValue = Welririx.Core.ServerApplication.NewComponent(p_sActorMoniker, m_objCurrentUser) as IComponentCollection;
						}
						else
						{
							objValue = Welririx.Core.ServerApplication.NewComponent(p_sActorMoniker, m_objCurrentUser);
						}
					}

                        // Checks the data type recorded by ResolveKeyword. That type is set even
                        // when the value was null and replaced above, so a keyword of the wrong
                        // type fails even though an object exists.
                        if (objResult.IsSuccess)
                        {
                            #region Check and Initialize BO  when p_sRelationshipValue is a Key word i.e Relationship = _KW_BILL
                            if (p_bIsCollection == false)
                            {
                                if (KeywordDataType.BUSINESSOBJECT != enKeywordDataType)
                                {
                                    objResult += new Result(this, 6922991L, ResultSeverity.SEVERITY_FATAL, "Not a BusinessObject Keyword for :" + sKeywordName + ": in ProcessRelativeActor().");
                                }
                            }
                            else if (enKeywordDataType != KeywordDataType.BUSINESSOBJECTCOLLECTION)
                            {
                                objResult += new Result(this, 6922991L, ResultSeverity.SEVERITY_FATAL, "Not a BusinessObjectCollection Keyword for :" + sKeywordName + ": in ProcessRelativeActor().");
                            }
                            #endregion
                        }

						if (objResult.IsSuccess)
						{
						objActor.UnderlyingBusinessObject = objValue;
								// The parent may have been filled in by ResolveKeyword's moniker
								// search, so a plain KW_ relationship still links to the actor
								// found that way.
								if (objParentActor != null)
								{
									objActor.Parent = objParentActor.Id;
								}

								objActor.Relationship = sKeywordName;

								// The registered moniker comes from the value when there is one,
								// so later lookups by moniker find this actor under its object's
								// own type name.
								if (objValue != null)
								{
									string moniker = NullDefault.StringDefault;
									if (enActorType.OBJECT == objActor.ActorType)
									{
										moniker = ((IComponent)objValue).MonikerName;
									}
									else if (enActorType.COLLECTION == objActor.ActorType)
									{
										moniker = ((IComponentCollection)objValue).MonikerName;
									}

									objResult += this.AddNewActor(p_sActorId,objActor,moniker);
								}
								else
								{
									objResult += this.AddNewActor(p_sActorId,objActor,p_sActorMoniker);
								}

								if (objParentActor != null)
								{
									objParentActor.Child = objActor.Id;
								}
						}
					}
				
				return objResult;
			}
			/// <summary>
			/// Adds an actor that holds a personalized component loaded from the actor named in the
			/// _BOLINK value. A value that names no existing actor fails.
			/// </summary>
			public Result ProcessAgencyActor(string p_sActorId,
				string p_sActorMoniker,
				string p_sBOLinkValue)
			{
				Result objResult = Result.Success;
				Actor objBOLinkActor = null;

				string sActorId = NullDefault.StringDefault;
				string sKeywordName = NullDefault.StringDefault;

				this.ParsePossibleKeywordTag(ref p_sBOLinkValue,
					ref sActorId,
					ref sKeywordName);

				// Only the actor id part of _BOLINK selects the source actor; the keyword part is
				// only stored in Link.
				objBOLinkActor = this.GetActorById(sActorId);
				if (objBOLinkActor == null)
				{
					objResult += new Result(this, 6922994L, ResultSeverity.SEVERITY_FATAL, "NULL Existing Actor :" + sActorId + ": for Link Actor :" + p_sActorId + " in ProcessAgencyActor().");
				}

				if (objResult.IsSuccess)
				{
					Actor objActor = null;
					IEnhancedComponent objValue = null;

					objActor = new Actor(enActorType.AGENCYOBJECT);
					
					if (objResult.IsSuccess)
					{
						IComponent objLinkComponent = (IComponent)objBOLinkActor.UnderlyingBusinessObject;
						if (objLinkComponent != null)
						{
							// The template moniker names the personalized component to load from
							// the linked object.
							objResult += objLinkComponent.LoadPersonalizedComponent(p_sActorMoniker, ref objValue);
						}
						else
						{
							// When the linked actor holds no object, a new component of its
							// moniker is used as the source.
							objLinkComponent = Welririx.Core.ServerApplication.NewComponent(objBOLinkActor.Moniker, this.m_objCurrentUser);
							objResult += objLinkComponent.LoadPersonalizedComponent(p_sActorMoniker, ref objValue);
						}
					}

					if (objResult.IsSuccess)
					{
						objActor.UnderlyingBusinessObject = objValue;
						if (objBOLinkActor != null)
						{
							objActor.Parent = objBOLinkActor.Id;
						}

						objActor.Link = sKeywordName;

							if (objValue != null)
							{
								string moniker = NullDefault.StringDefault;
								if (enActorType.AGENCYOBJECT == objActor.ActorType)
								{
									moniker = objValue.MonikerName;
								}

								objResult += this.AddNewActor(p_sActorId, objActor, moniker);
							}
							else
							{
								objResult += this.AddNewActor(p_sActorId, objActor, p_sActorMoniker);
							}

                            if (objBOLinkActor != null)
                            {
                                objBOLinkActor.Child = objActor.Id;
                            }
                        }
				
				}
				
				return objResult;
			}

			/// <summary>
			/// Looks up the keyword setup in KeywordCache for the current user and resolves it by
			/// setup type. dataType is set from the setup before any value is produced, so callers
			/// can check the type even when value stays null. Only business object and application
			/// variable keywords use the actor and the flag. Derived keywords get the actor by
			/// value, and environment variables use neither. Exceptions become a fatal result with
			/// value null.
			/// </summary>
			public Result ResolveKeyword(string setupName,
				bool p_bUseExistingActorOnlyIfProvided,
				ref Actor existingActor,
				ref KeywordDataType dataType,
				out object value)
			{
				Result objResult = Result.Success;
				value = null;

				try
				{
					IKeywordSetup keywordSetup = null;
					objResult += KeywordCache.LoadedKeywordSetups.TryGetValue(
						setupName,
						this.m_objCurrentUser,
						out keywordSetup);
					if (objResult.IsSuccess)
					{
						if (keywordSetup != null)
						{
							dataType = keywordSetup.DataType;
							switch (keywordSetup.Type)
							{
								case KewordType.ENVIRONMENTVARIABLE:
									string sAgencyVariableValue = NullDefault.StringDefault;
									// The value comes from the setup itself, not from any actor.
									objResult += keywordSetup.GetAgencyVariableKeywordValue(ref sAgencyVariableValue);
									if (objResult.IsSuccess == false)
									{
										break;
									}

									value = sAgencyVariableValue;
									break;

								case KewordType.APPLICATIONVARIABLE:
								case KewordType.BUSINESSOBJECTPROPERTY:
									objResult += this.ResolveBusinessObjectKeyword(keywordSetup,
										p_bUseExistingActorOnlyIfProvided,
										ref existingActor,
										ref dataType,
										out value);
									break;

								case KewordType.DERIVED:
									IDerivedKeyword derivedKeyword = KeywordCache.GetDerivedKeyword(keywordSetup);
									objResult += this.ResolveDerivedKeyword(derivedKeyword, existingActor,ref value);
									break;

								default:
									objResult += new Result(this, 6922991L, ResultSeverity.SEVERITY_FATAL, "Invalid keyword type for :" + setupName + ": in ResolveKeyword().");
									break;
							}
						}
						else
						{
							objResult += new Result(this, 6922994L, ResultSeverity.SEVERITY_FATAL, "NULL Keyword object in ResolveKeyword() for " + setupName);
						}
					}
				}

				catch (Exception ex)
				{
					objResult += new Result(this, 6922995L, ResultSeverity.SEVERITY_FATAL, "Exception :" + ex.Message + ": in ResolveKeyword() for " + setupName, ex);
				}

				return objResult;
			}

			/// <summary>
			/// Pushes an empty actor list and a blank reporter string. The first call makes scope
			/// 0, where DoOutput's global actors go.
			/// </summary>
			public void OpenNewScope()
			{
				m_nCurrentScope++;
				this.m_alActorsByScope.Add(new ArrayList());
                this.m_alErrorReportersByScope.Add("");
			}
            /// <summary>
            /// Sets Id and Moniker and appends to the current scope without checking for an
            /// existing id. Since lookups go newest first, a repeated id hides the older actor from
            /// then on.
            /// </summary>
            private Result AddNewActor(string p_sActorId,Actor p_objActor,string p_moniker)
			{
				Result objResult = Result.Success;
				
				if (p_objActor != null)
				{
					p_objActor.Id = p_sActorId;
					p_objActor.Moniker = p_moniker;
					
					object objScopedActors = this.m_alActorsByScope[this.m_nCurrentScope];
					if (objScopedActors != null)
					{
						ArrayList alScopedActors = (ArrayList) objScopedActors;
						alScopedActors.Add(p_objActor);
					}
					else
					{
						objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL Actor ArrayList for scope in Add().");
					}						
				}
				else
				{
					objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"NULL Actor object in Add().");
				}

				return objResult;
			}

			/// <summary>
			/// Chooses the actor to read a property from; GetBoKeywordDetails gives the business
			/// object moniker and the property. With the flag true, a given actor is used only if
			/// its moniker matches, and none given means a search by moniker that is written back
			/// to the caller. With the flag false, a missing or mismatched actor is replaced by a
			/// search. Example: actor MAIN of moniker A and a keyword on moniker B give null with
			/// true, and the innermost, newest actor of moniker B with false.
			/// </summary>
			private Result ResolveBusinessObjectKeyword(IKeywordSetup keywordSetup,
				bool useExistingActorOnlyIfProvided,
				ref Actor actor,
				ref KeywordDataType dataType,
				out object value)
			{
				value = null;
				string moniker = NullDefault.StringDefault;
				string propertyMoniker = NullDefault.StringDefault;

				Result objResult =
					KeywordCache.GetBoKeywordDetails(keywordSetup, out moniker, out propertyMoniker);

				Actor actorCandidate = actor;
				if (useExistingActorOnlyIfProvided)
				{
					if (actorCandidate == null)
					{
						actorCandidate = GetActorByMoniker(moniker);
					}
					else if (!actorCandidate.Moniker.Equals(moniker))
					{
						actorCandidate = null;
					}

					if (actorCandidate != null)
					{
						actor = actorCandidate;
					}
				}
				else
				{
					if ((actorCandidate == null) || (!actorCandidate.Moniker.Equals(moniker)))
						actorCandidate = GetActorByMoniker(moniker);
				}

				if (actorCandidate != null)
				{
					objResult += actorCandidate.GetPropertyValue(propertyMoniker, ref value);

					// Only STRING keywords go through XmlUtils.XmlEscapeString and
					// CleanInvalidXmlChars, because such values are written straight into the
					// output text. Values of other types are returned as the object.
					if (value != null && keywordSetup.DataType == KeywordDataType.STRING)
					{
						string sEscapedValue = XmlUtils.XmlEscapeString(Welririx.Core.Converter.CastToString(value));
						sEscapedValue = XmlUtils.CleanInvalidXmlChars(sEscapedValue);
						value = sEscapedValue; 
						
						
					}
				}

				return objResult;
			}

			/// <summary>
			/// Runs the keyword's rules in execution order as a chain and returns the last rule's
			/// result. Parameters are loaded once per rule and then filled from keywords. A null
			/// parameter, a failed load or a failed keyword stops the chain, leaving value
			/// untouched. Exceptions, including those raised inside invoked rule methods, become a
			/// fatal result.
			/// </summary>
			private Result ResolveDerivedKeyword(IDerivedKeyword keyword, Actor actor
				,ref object value)
			{
				Result objResult = Result.Success;

				if (keyword == null)
				{
					return new Result(this, 6922994L, ResultSeverity.SEVERITY_FATAL, "NULL DerivedKeyword object in ResolveDerivedKeyword().");
				}

				try
				{
					// Wire Resolution and Firing

					objResult += keyword.LoadRulesInExecutionOrder();

					bool bFirstTime = true;
					Object result = null;

					foreach (IDerivedKeywordRule derivedRule in keyword.DerivedKeywordRules)
					{
						if (objResult.IsSuccess)
						{
							if ((derivedRule.Rule.RuleParameters.IsLoaded == false))
							{
								objResult += derivedRule.LoadParametersInOrder();
							}
						}

						if (objResult.IsSuccess == false)
						{
							break;
						}

						Type[] parameterTypes = null;
						object[] parameterValues = null;
						int paramsCount = derivedRule.ParameterCount;
						if (paramsCount > 0)
						{
							parameterTypes = new Type[paramsCount];
							parameterValues = new object[paramsCount];
							objResult += derivedRule.GetTypeAndValueOfParameters(ref parameterTypes, ref parameterValues);

							for (int i = 0; objResult.IsSuccess && i < paramsCount; i++)
							{
								// From the second rule on, parameter 0 takes the previous rule's
								// result instead of its configured value. Example: rules R1(KW_A,
								// 5) then R2(0, KW_B) run R2 with R1's result as its first
								// argument. A rule with no parameters does not receive the result.
								if (bFirstTime == false && i == 0)
								{
									parameterValues[0] = result;
								}
								else
								{
									object parameterValue = parameterValues[i];
									if (parameterValue != null)
									{
										string parameterKeywordValue = Welririx.Core.Converter.CastToString(parameterValue);
										// Parameters whose text contains KW_ are replaced by that
										// keyword's value. ACTOR.KW_X reads from the named actor
										// and a plain KW_X from the actor passed in, both in the
										// mode that searches by moniker on a mismatch. Other
										// parameters keep their configured values.
										if (parameterKeywordValue.Contains("KW_"))
										{
											string actorId = NullDefault.StringDefault;
											string keywordName = NullDefault.StringDefault;
											this.ParsePossibleDerivedKeywordTag(ref parameterKeywordValue, ref actorId, ref keywordName);
											object parameterResultValue = null;
											KeywordDataType enKeywordDataType = KeywordDataType.NULL;
											// An actor id that names no actor leaves the
											// configured text as the parameter, without error.
											if (actorId.Length > 0)
											{
												Actor objActor = null;

												objActor = this.GetActorById(actorId);
												if (objActor != null)
												{
													objResult += this.ResolveKeyword(keywordName, false, ref objActor, ref enKeywordDataType, out parameterResultValue);
													if (objResult.IsSuccess == false)
													{
														break;
													}
													parameterValues[i] = parameterResultValue;
												}
											}
											else
											{
												objResult += this.ResolveKeyword(parameterKeywordValue, false, ref actor, ref enKeywordDataType, out parameterResultValue);
												if (objResult.IsSuccess == false)
												{
													break;
												}
												parameterValues[i] = parameterResultValue;
											}
										}
									}
									else
									{
										objResult += new Result(this, 6922994L, ResultSeverity.SEVERITY_FATAL, "NULL Parameter value in ResolveDerivedKeyword().");
										break;
									}
								}
							}
						}

						if (objResult.IsSuccess)
						{
							objResult += ExecuteRule(derivedRule, actor, parameterTypes, parameterValues, out result);
						}

						bFirstTime = false;
					}

					if (objResult.IsSuccess)
					{
						value = result;
					}
				}
				catch (Exception ex)
				{
					objResult += new Result(this, 6922995L, ResultSeverity.SEVERITY_FATAL, "Exception in ResolveKeyword().", ex);
				}

				return objResult;
			}

			/// <summary>
			/// Chooses the object to call. That is one shared instance for the generic rule
			/// moniker, the actor's own object when the actor's moniker equals the rule moniker, or
			/// else a new component. The method is found by name, and also by exact parameter types
			/// when there are parameters, then invoked by reflection. When no object is available
			/// the result is Success with a null value.
			/// </summary>
			private Result ExecuteRule(Welririx.Core.DataOutput.IDerivedKeywordRule rule, Actor actor, Type[] parameterTypes
				,object[] parameterValues
				,out object value)
			{
				object obj = null;
				String ruleMoniker = rule.InvokeMoniker;
				value = null;
				Result objResult = Result.Success;

				if (ruleMoniker.Equals("Welririx.Core.DataOutput.KeywordRule"))
				{
					if (m_objGenericRuleImplementation == null)
					{
						m_objGenericRuleImplementation = Welririx.Core.ServerApplication.NewComponent(
							ruleMoniker, m_objCurrentUser) as IKeywordRule;
					}

					obj = m_objGenericRuleImplementation;
				}
				else
				{
					if (actor == null)
					{
						obj = Welririx.Core.ServerApplication.NewComponent(
							ruleMoniker, m_objCurrentUser);
					}
					else if (actor.Moniker.Equals(ruleMoniker))
					{
						obj = actor.UnderlyingBusinessObject;
					}
					else
					{
						obj = Welririx.Core.ServerApplication.NewComponent(
							ruleMoniker, m_objCurrentUser);
					}
				}

				if (obj != null)
				{
					String methodName = rule.Method;
					System.Type type = obj.GetType();
					System.Reflection.MethodInfo method;

					if (parameterTypes != null)
					{
						method = type.GetMethod(methodName, parameterTypes);
					}
					else
					{
						method = type.GetMethod(methodName);
					}

					if (method != null)
					{
						// Exceptions thrown by the invoked method arrive wrapped in
						// TargetInvocationException and are turned into a fatal result by
						// ResolveDerivedKeyword's catch.
						value = method.Invoke(obj, parameterValues);
					}
					else
					{
						objResult += new Result(this, 6922994L, ResultSeverity.SEVERITY_FATAL, "Unable to find method :" + methodName + ": of :" + rule.InvokeMoniker + ": in ExecuteRule().");
					}					
					
				}

				return objResult;
			}

			private void ParsePossibleDerivedKeywordTag(ref string p_sKeywordTag,
				ref string p_sActorId,
				ref string p_sKeywordName)
			{
				// Splits ACTOR.KW_X and KW_X by the same rules as ParsePossibleKeywordTag, here
				// for rule parameters.
				string sKeywordTag = p_sKeywordTag.Trim().ToUpper();
				string sActorId = NullDefault.StringDefault;
				string sKeywordName = NullDefault.StringDefault;

				if (sKeywordTag.IndexOf(".") > 0 && sKeywordTag.StartsWith("KW_") == false) // THIS IS A *.KW_* TAG
				{
					sActorId = sKeywordTag.Substring(0, sKeywordTag.IndexOf("."));
					sKeywordName = sKeywordTag.Substring(sKeywordTag.IndexOf(".") + 1, sKeywordTag.Length - sActorId.Length - 1);

					if (sKeywordName.StartsWith("KW_") == false)
					{
						sActorId = NullDefault.StringDefault;
						sKeywordName = NullDefault.StringDefault;
					}
				}
				else if (sKeywordTag.StartsWith("KW_")) // THIS IS A PLAIN KW_ TAG.
				{
					sKeywordName = sKeywordTag;
				}

				p_sKeywordTag = sKeywordTag;
				p_sActorId = sActorId;
				p_sKeywordName = sKeywordName;
			}

			// Actor resolution methods ends.
		}

		#endregion

		private IAccessUser m_objCurrentUser  = null;
		/// <summary>
		/// Element name read from _REQUIREDKWERRORTAG, which ProcessNode wraps around the name of
		/// each _REQUIRED="Y" node. It keeps its default until DoOutputStart runs.
		/// </summary>
		private string m_sRequiredKWErrorTag  = NullDefault.StringDefault;
		private XmlNode m_objOutputTemplateRoot      = null;
		/// <summary>
		/// Rebuilt by each DoOutput and dropped by ClearMemory at its end, so actors never carry
		/// over between calls.
		/// </summary>
		private Actors m_Actors               = null;      
		/// <summary>
		/// Set by DoOutputStart from the _XSLT and _ROOTNODE settings, and only handed out through
		/// GetXsltPath and GetRootNode.
		/// </summary>
		private string m_strXsltPath          = NullDefault.StringDefault;
		private string m_strRootNode          = NullDefault.StringDefault;
		
	

		private string m_sOutputTemplateFile  = "";

        /// <summary>
        /// Null until LoadOutputTemplate succeeds.
        /// </summary>
        public XmlNode OTPXmlNode
        {
            get
            {
                return this.m_objOutputTemplateRoot;
            }
        }
		/// <summary>
		/// Only stores the path and user; the file is not read until LoadOutputTemplate.
		/// </summary>
		public OutputTemplateProcess(string p_sOutputTemplateFile, IAccessUser p_objCurrentUser)
		{
			m_sOutputTemplateFile = p_sOutputTemplateFile;
			this.m_objCurrentUser = p_objCurrentUser;
		}

		~OutputTemplateProcess()
		{
			this.ClearMemory();
			this.m_objCurrentUser = null;
			m_objOutputTemplateRoot = null;
		}

		/// <summary>
		/// Does the file level output stuff. Like see if there are any special parameters specified in the
		/// Output Template File.
		/// </summary>
		/// <returns></returns>
		public Result DoOutputStart()
		{
			Result objResult = Result.Success;

			// Reads every child of every _KWESTUFF element in the template. Each setting takes the
			// value of the element's first attribute, whatever that attribute is named, and a
			// later element of the same name overwrites an earlier one.
			XmlNodeList objKeyWEStuffNodes = this.m_objOutputTemplateRoot.SelectNodes("//_KWESTUFF/*");
            string sNodeTag;

            foreach (XmlNode objNode in objKeyWEStuffNodes)
            {
                sNodeTag = objNode.Name.Trim().ToUpper();
                if (sNodeTag.Equals("_REQUIREDKWERRORTAG"))
                {
                    this.m_sRequiredKWErrorTag = objNode.Attributes[0].Value;
                }
		        else if (sNodeTag.Equals("_XSLT"))
				{
					this.m_strXsltPath = objNode.Attributes[0].Value;
				}
				else if (sNodeTag.Equals("_ROOTNODE"))
				{
					this.m_strRootNode = objNode.Attributes[0].Value;
				}
            }

			return objResult;
		}

		/// <summary>
		/// This is the Main processing logic for the MDOTP
		/// </summary>		
		/// <param name="p_objDefaultBusinessObject">The default business object.</param>
		/// <param name="p_OutputFileWriter">StreamWriter to which the output needs to go.</param>
        public Result DoOutput(IComponent p_objDefaultBusinessObject, string p_sActorId, string p_sDataRootNode, StreamWriter p_OutputFileWriter)
		{
			Result objResult = Result.Success;

			if (this.m_Actors != null)
			{
				this.m_Actors = null;
			}

			// A new Actors with one open scope, scope 0, receives the _DEFAULT and global actors,
			// which is the only scope ResetDependentChildActors scans.
			this.m_Actors = new Actors(this.m_objCurrentUser);
			this.m_Actors.OpenNewScope();

            // An empty id reads actors under _ACTORS, while an id such as HDR reads them under
            // HDR_ACTORS, so one template can hold several actor sets.
            if (string.IsNullOrEmpty(p_sActorId))
			objResult += this.ProcessGlobalActors(p_objDefaultBusinessObject,p_OutputFileWriter);
            else
			objResult += this.ProcessGlobalActors(p_sActorId,p_objDefaultBusinessObject,p_OutputFileWriter);
			// Data is written only when every global actor was set up; otherwise the writer holds
			// just the comments ProcessGlobalActors wrote.
			if (objResult.IsSuccess)
			{
				objResult += this.GenerateOutputDataFile(p_sDataRootNode,p_OutputFileWriter);
			}

			// Runs whether or not generation succeeded, then drops the actors.
			this.m_Actors.CloseCurrentScope();
			this.ClearMemory();

			return objResult;
		}

		/// <summary>
		/// This is the Main processing logic for the MDOTP
		/// </summary>		
		/// <param name="p_objDefaultBusinessObject">The default business object.</param>
		/// <param name="p_OutputFileWriter">StreamWriter to which the output needs to go.</param>
        public Result DoOutput(IComponent p_objDefaultBusinessObject, string p_sDataRootNode, StreamWriter p_OutputFileWriter)
        {
            // The empty actor id selects the plain _ACTORS element.
            return this.DoOutput(p_objDefaultBusinessObject, string.Empty, p_sDataRootNode, p_OutputFileWriter);
		}

		#region ---Properties and Methods---

		public Result LoadOutputTemplate()
		{
			Result objResult = Result.Success;
			
			try
			{
				// The template is parsed only once per instance; later calls reuse the root
				// already loaded.
				if (m_objOutputTemplateRoot == null)
				{
					XmlDocument doc = new XmlDocument();
					// No need to validate or resolve Entity references while reading the XML
					// MDOTP files are not Schema driven and are loaded from *known* 
					// paths/locations there is no need to waste CPU cycles resolving the 
					// entity references for these files.
					//
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.IgnoreComments = true;
					settings.IgnoreWhitespace = true;
					settings.ProhibitDtd = false;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(m_sOutputTemplateFile, settings))
						doc.Load(reader);
					m_objOutputTemplateRoot = doc.DocumentElement;
				}
				

				if (m_objOutputTemplateRoot == null)
				{
					objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"Unable to load the XML : " + m_sOutputTemplateFile +": in LoadOutputTemplate().");
				}
			}
			catch(Exception ex)
			{
				objResult += new Result(this,6922995L,ResultSeverity.SEVERITY_FATAL,"Exception :" + ex.Message + ": in LoadOutputTemplate().",ex);
			}
			
			return objResult;
		}

		/// <summary>
		/// Delivers the processSpecific nodes read from the XML
		/// </summary>
		/// <returns></returns>
		public XmlNodeList GetProcessSpecificNode(string p_MeterExportParameterNodePath)
		{
			// The XPath is evaluated against the template root, so LoadOutputTemplate must have
			// run first.
			return this.m_objOutputTemplateRoot.SelectNodes(p_MeterExportParameterNodePath);
		}

		/// <summary>
		/// GetXsltPath to retrieve the _XSLT value
		/// </summary>
		public Result GetXsltPath(ref string p_strXsltPath)
		{
			Result objResult = Result.Success;
			// Returns what DoOutputStart stored, or NullDefault.StringDefault before it runs; the
			// result is Success in every case.
			p_strXsltPath = this.m_strXsltPath;

			return objResult;
		}

		/// <summary>
		/// GetRootNode to retrieve the _ROOTNODE value
		/// </summary>
		public Result GetRootNode(ref string p_strRootNode)
		{
			Result objResult = Result.Success;
			p_strRootNode = this.m_strRootNode;

			return objResult;
		}
	

		private void ClearMemory()
		{
			this.m_Actors = null;
		}

		private Result GenerateOutputDataFile(string p_sDataRootNode,StreamWriter p_OutputFileWriter)
		{
			Result objResult = Result.Success;

			// The XPath must match exactly one node, and none or several is a fatal result. A
			// matched node with no children writes nothing and succeeds.
			XmlNodeList objRootNodes = this.m_objOutputTemplateRoot.SelectNodes(p_sDataRootNode);
			if (objRootNodes.Count == 1)
			{
				XmlNode objRootNode = objRootNodes[0];
				if (objRootNode != null && objRootNode.ChildNodes.Count > 0)
				{
					// true marks the root, whose own open and close text is not written; only its
					// content is.
					objResult += this.ProcessDataNode(objRootNode,true,p_OutputFileWriter);
				}
			}
			else
			{
				objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"None or Invalid data node (" + p_sDataRootNode + ") in XML : " + this.m_sOutputTemplateFile);
			}

			return objResult;
		}

		// Actor resolution methods starts.
		private void ParsePossibleKeywordTag(ref string p_sKeywordTag,
											   ref string p_sActorId,
											   ref string p_sKeywordName)
		{
			// Same splitting rules as Actors.ParsePossibleKeywordTag, used here for element names
			// and attribute values.
			string sKeywordTag  = p_sKeywordTag.Trim().ToUpper();
			string sActorId     = NullDefault.StringDefault;
			string sKeywordName = NullDefault.StringDefault;

			if (sKeywordTag.IndexOf(".") > 0 && sKeywordTag.StartsWith("KW_") == false) // THIS IS A *.KW_* TAG
			{
				sActorId = sKeywordTag.Substring(0,sKeywordTag.IndexOf("."));
				sKeywordName = sKeywordTag.Substring(sKeywordTag.IndexOf(".") + 1,sKeywordTag.Length - sActorId.Length - 1);
			
				if (sKeywordName.StartsWith("KW_") == false)
				{
					sActorId = NullDefault.StringDefault;
					sKeywordName = NullDefault.StringDefault;
				}
			}
			else if (sKeywordTag.StartsWith("KW_")) // THIS IS A PLAIN KW_ TAG.
			{
				sKeywordName = sKeywordTag;
			}

			p_sKeywordTag  = sKeywordTag;
			p_sActorId     = sActorId;
			p_sKeywordName = sKeywordName;
		}

		/// <summary>
		/// Reads an _ACTOR or _DEFAULT node's attributes and hands them to the matching Actors
		/// method. Names and most values are trimmed and upper-cased, but _MONIKER keeps its case,
		/// and _COLLECTION counts by its presence alone. An _ACTOR with _RELATIONSHIP becomes a
		/// relative actor even if it also has _ITERATES or _BOLINK, and _ITERATES wins over
		/// _BOLINK. Exceptions become a fatal result.
		/// </summary>
		private Result ProcessActorNode(string p_sNodeTag,XmlAttributeCollection p_NodeAttributes
										,IComponent p_objDefaultBusinessObject)
		{
			Result objResult = Result.Success;
			string sActorId        = "";
			string sMoniker        = "";
			string sBORelationship = "";
			string sIteratesTo     = "";
			string sBoLinkTo       = "";
			bool bIsCollection     = false;

			try
			{
				if (p_sNodeTag.Equals("_ACTOR") || p_sNodeTag.Equals("_DEFAULT"))
				{
					for (int ndx = 0,nCount = p_NodeAttributes.Count; ndx < nCount; ndx++)
					{
						string sAttributeKeyName = p_NodeAttributes[ndx].Name.Trim().ToUpper();
						if (sAttributeKeyName.Equals("_ID"))
						{
							sActorId = p_NodeAttributes[ndx].Value.Trim().ToUpper();
						}
						else if (sAttributeKeyName.Equals("_MONIKER"))
						{
							sMoniker = p_NodeAttributes[ndx].Value.Trim();
						}
						else if (sAttributeKeyName.Equals("_RELATIONSHIP"))
						{
							sBORelationship = p_NodeAttributes[ndx].Value.Trim().ToUpper();
						}
						else if (sAttributeKeyName.Equals("_ITERATES"))
						{
							sIteratesTo = p_NodeAttributes[ndx].Value.Trim().ToUpper();
						}
						else if (sAttributeKeyName.Equals("_COLLECTION"))
						{
							bIsCollection = true;
						}
						else if (sAttributeKeyName.Equals("_BOLINK")) 
						{
							sBoLinkTo = p_NodeAttributes[ndx].Value.Trim().ToUpper();
						}
					}

					if (bIsCollection)
					{
						if (sIteratesTo.Length > 0)
						{
							objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"A COLLECTION Actor :" + sActorId + ": cannot be an iterator.");
						}
						else if (p_sNodeTag.Equals("_DEFAULT")) 
						{
							objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"The _DEFAULT Actor cannot be a COLLECTION.");
						}
					}

					if (objResult.IsSuccess)
					{
						if (p_sNodeTag.Equals("_ACTOR"))
						{
							if (sActorId.Length > 0 && sMoniker.Length > 0 && sBORelationship.Length > 0)
							{
								objResult += this.m_Actors.ProcessRelativeActor(sActorId,sMoniker,sBORelationship,bIsCollection);
							}
							else if (sActorId.Length > 0 && sMoniker.Length > 0 && sIteratesTo.Length > 0)
							{
								objResult += this.m_Actors.ProcessIteratorActor(sActorId,sMoniker,sIteratesTo);
							}
							else if (sActorId.Length > 0 && sMoniker.Length > 0 && sBoLinkTo.Length > 0)
							{
								objResult += this.m_Actors.ProcessAgencyActor(sActorId, sMoniker, sBoLinkTo);
							}
							else
							{
								objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"Invalid _ACTOR node in ProcessActorNode().");
							}
						}
						else
						{
							if (sActorId.Length > 0 && sMoniker.Length > 0)
							{
								objResult += this.m_Actors.ProcessDefaultActor(sActorId,sMoniker,p_objDefaultBusinessObject);
							}
							else
							{
								objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"Invalid _DEFAULT node in ProcessActorNode().");
							}
						}
					}
				}
				else
				{
					objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"Unexpected node :" + p_sNodeTag + ": in ProcessActorNode().");
				}
			}
			catch(Exception ex)
			{
				objResult += new Result(this,6922995L,ResultSeverity.SEVERITY_FATAL,"Exception :" + ex.Message + ": in ProcessActorNode().",ex);
			}

			return objResult;
		}

		private Result ProcessBeginIteration(string p_sIteratorId)
		{
			// Upper-cases the id to match the upper-case ids stored by ProcessActorNode.
			return this.m_Actors.BeginIteration(p_sIteratorId.Trim().ToUpper());
		}

		/// <summary>
		/// Writes one template node and its subtree. ProcessNode decides the open and close text
		/// and whether the node repeats. The children are then written in a fresh scope, once, or
		/// once per record while an _ITERATOR lasts. Example: an iterator over 3 records makes
		/// passes at index 0, 1 and 2, after which IterateNext returns false. Over an empty
		/// collection IsIterationEOF ends the loop before the first pass, so only the node's own
		/// tags are written.
		/// </summary>
		private Result ProcessDataNode(XmlNode p_Node,bool p_bRoot,StreamWriter p_OutputFileWriter)
		{
			Result objResult = Result.Success;
			bool bIterate = false;
			bool bProcessNodeChildren   = true;
			string sNodeOpenSegment     = "";
			string sNodeCloseSegment    = "";

			if (p_Node != null)
			{
				try
				{
					if (p_Node.NodeType != XmlNodeType.Comment)
					{
						objResult += this.ProcessNode(p_Node,ref sNodeOpenSegment,ref sNodeCloseSegment
							,ref bIterate,ref bProcessNodeChildren);
						if (!p_bRoot && sNodeOpenSegment.Length > 0)
						{
							p_OutputFileWriter.Write(sNodeOpenSegment);
						}

						if (objResult.IsSuccess)
						{
							try
							{
								do
								{
									// IsIterationEOF also pops the ended iterator, so it is tested
									// only when this node began one.
									if (bIterate && this.m_Actors.IsIterationEOF)
									{
										break;
									}

									if (bProcessNodeChildren && p_Node.ChildNodes.Count > 0)
									{
										// Each pass opens its own scope, so actors and error
										// reporters declared by the children are gone before the
										// next record.
										this.m_Actors.OpenNewScope();
										foreach(XmlNode childNode in p_Node.ChildNodes)
										{
											// _ACTORS children are skipped because their actors
											// were registered up front by ProcessGlobalActors.
											if (childNode.Name.ToUpper().Equals("_ACTORS") == false)
											{
												if (objResult.IsSuccess)
												{
													objResult += this.ProcessDataNode(childNode, false, p_OutputFileWriter);
												}
												else
												{
													return objResult;	// NESTED BREAk / CONTINUE PROBLEM SO RETURN
												}
											}
										}

										this.m_Actors.CloseCurrentScope();
									}

									if (bIterate)
									{
										// IterateNext re-seeds the dependents for the next record,
										// or pops the iterator at the end. A failed result is
										// thrown by Assert and caught below.
										bIterate = this.m_Actors.IterateNext();
									}

								} while (bIterate);
							}
							catch(Exception ex)
							{
								objResult += new Result(this, 6922995L, ResultSeverity.SEVERITY_FATAL, "Exception :" + ex.Message + ": for node :" + p_Node.Name + ": in ProcessDataNode().", ex);
							}
						} // ProcessNode

						// The close text is written even when processing failed, as long as
						// ProcessNode produced one.
						if (!p_bRoot && sNodeCloseSegment.Length > 0)
						{
							p_OutputFileWriter.Write(sNodeCloseSegment);
						}
					}
					else
					{
						// Comment nodes are copied as comments without going through ProcessNode.
						p_OutputFileWriter.Write("<!--" + p_Node.Value + "-->");
					}
				}
				catch (Exception ex)
				{
					objResult += new Result(this, 6922995L, ResultSeverity.SEVERITY_FATAL, "Exception :" + ex.Message + ": for node :" + p_Node.Name + ": in ProcessDataNode().", ex);
				}
			}
			else
			{
				objResult += new Result(this,6922994L,ResultSeverity.SEVERITY_FATAL,"Null node in ProcessDataNode().");
			}

			return objResult;
		}

        /// <summary>
        /// Reads _CAUSEDBY, upper-cased, and _CAUSEDBYTAG, trimmed only, from an _ERRORREPORTER
        /// node. Both must be present and non-empty.
        /// </summary>
        private Result ProcessErrorNode(XmlAttributeCollection p_NodeAttributes)
		{
			Result objResult = Result.Success;
			string sCausedBy = "";
			string sCausedByTag = "";
			
			try
			{
                for (int ndx = 0, nCount = p_NodeAttributes.Count; ndx < nCount; ndx++)
				{
					string sAttributeKeyName = p_NodeAttributes[ndx].Name.Trim().ToUpper();
                    if (sAttributeKeyName.Equals("_CAUSEDBY"))
					{
                        sCausedBy = p_NodeAttributes[ndx].Value.Trim().ToUpper();
					}
					else if (sAttributeKeyName.Equals("_CAUSEDBYTAG"))
					{
						sCausedByTag = p_NodeAttributes[ndx].Value.Trim();
					}
				}

				if (sCausedBy.Length > 0 && sCausedByTag.Length > 0)
				{
					objResult += this.m_Actors.ProcessErrorReporter(sCausedBy,sCausedByTag);
				}
				else
				{
					objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"Either did not find a _CAUSEDBY or _CAUSEDBYTAG attribute or the keyword id or keyword tag is missing, XML is invalid.");
				}
			}
			catch(Exception ex)
			{
				objResult += new Result(this,6922995L,ResultSeverity.SEVERITY_FATAL,"Exception :" + Welririx.Core.Converter.ExceptionToString(ex) + ": in ProcessActorNode().",ex);
			}

			return objResult;
		}

        private Result ProcessGlobalActors(IComponent p_objDefaultBusinessObject, StreamWriter p_Writer)
        {
            return this.ProcessGlobalActors(string.Empty, p_objDefaultBusinessObject, p_Writer);
        }
        /// <summary>
        /// Registers the _DEFAULT actor first, then every _ACTOR child of any matching _ACTORS
        /// element, in document order, all in scope 0. An actor can refer only to actors registered
        /// before it, since each lookup happens while it is processed. Failures are also written
        /// into the output as XML comments, and processing stops at the first failed actor.
        /// </summary>
        private Result ProcessGlobalActors(string p_sActorId,IComponent p_objDefaultBusinessObject,StreamWriter p_Writer)
        {
            Result objResult = Result.Success;
            // The // search covers the whole template, so exactly one matching _DEFAULT may exist
            // anywhere in it.
            XmlNodeList objActorNodes = this.m_objOutputTemplateRoot.SelectNodes("//" + p_sActorId + "_ACTORS/_DEFAULT");
            if (objActorNodes.Count == 1)
            {
                XmlNode objActorNode   = objActorNodes[0];
                objResult += this.ProcessActorNode("_DEFAULT",objActorNode.Attributes,p_objDefaultBusinessObject);
                if (objResult.IsSuccess == false)
                {
                    p_Writer.Write("<!-- Unable to process the _DEFAULT Actor node :" + this.NodeXML(objActorNode) + ": -->");
                }
            }
            else
            {
                objResult += new Result(this,6922993L,ResultSeverity.SEVERITY_FATAL,"None or Invalid _DEFAULT Actor node in XML : " + this.m_sOutputTemplateFile);
                p_Writer.Write("<!-- None or Invalid _DEFAULT Actor node. -->");
            }

            if (objResult.IsSuccess)
            {
                XmlNodeList objAllActorNodes = this.m_objOutputTemplateRoot.SelectNodes("//" + p_sActorId + "_ACTORS/*");
                string sNodeTag;
                foreach (XmlNode objActorNode in objAllActorNodes)
                {
                    sNodeTag = objActorNode.Name.Trim().ToUpper();
                    if (sNodeTag.Equals("_ACTOR"))
                    {
                        objResult += this.ProcessActorNode("_ACTOR", objActorNode.Attributes, null);
                    }
                    else if (sNodeTag.Equals("_DEFAULT"))
                    {
                        // Already handled above. Nodes with any other name are passed over without
                        // error.
                        continue;
                    }

                    if (objResult.IsSuccess == false)
                    {
                        p_Writer.Write("<!-- Unable to process global Actor node :" + NodeXML(objActorNode) + ": -->");
                        break;
                    }
                }
            }

            if (objResult.IsSuccess == false)
            {
                p_Writer.Write("<!-- Process aborted. -->");
            }

            return objResult;
        }

		/// <summary>
		/// Rebuilds the node's open tag for diagnostic comments. Attribute names and values are
		/// trimmed and upper-cased and not escaped; the node name keeps its case.
		/// </summary>
		private string NodeXML(XmlNode p_Node)
		{
			string sNodeXML = "<" + p_Node.Name;
			for (int ndx = 0,nCount = p_Node.Attributes.Count; ndx< nCount; ndx++)
			{
				XmlAttribute objAttribute = p_Node.Attributes[ndx];
				sNodeXML = sNodeXML + " " + objAttribute.Name.Trim().ToUpper();
				sNodeXML = sNodeXML + "=\"" + objAttribute.Value.Trim().ToUpper() + "\"";
			}
			sNodeXML = sNodeXML + ">";

			return sNodeXML;
		}

        /// <summary>
        /// Resolves text such as MAIN.KW_NAME or KW_NAME to a string. An unknown actor prefix, a
        /// tag that is not a keyword, or a keyword whose value is null leaves resolved false, with
        /// no error. A plain KW_ tag passes no actor, so ResolveKeyword finds one by moniker.
        /// </summary>
        private Result ProcessKeywordForText(string keyword,ref bool resolved,ref string output)
		{
			Result objResult = Result.Success;
			resolved = false;
			output = NullDefault.StringDefault;

			try
			{
				string sActorId = NullDefault.StringDefault;
				string sKeywordName = NullDefault.StringDefault;
				this.ParsePossibleKeywordTag(ref keyword, ref sActorId, ref sKeywordName);

				bool bActorFound = false;

				if (sKeywordName.Length > 0)
				{
                    Actor objActor = null;

					if (sActorId.Length > 0)
					{
						objActor = this.m_Actors.GetActorById(sActorId);
						if (objActor != null)
						{
							bActorFound = true;
						}
					}
					else
					{
						bActorFound = true;
					}

                    if (bActorFound)
                    {
                        KeywordDataType enKeywordDataType = KeywordDataType.NULL;
                        object objValue = null;

                        objResult += this.m_Actors.ResolveKeyword(sKeywordName,true,ref objActor,ref enKeywordDataType,out objValue);
                        if (objResult.IsSuccess && objValue != null)
                        {
                            resolved = true;
                            output = Welririx.Core.Converter.CastToString(objValue);
                        }
                    }
				}
			}
			catch(Exception ex)
			{
				objResult += new Result(this,6922995L,ResultSeverity.SEVERITY_FATAL,"Exception :" + ex.Message + ": while processing :" + keyword +": in ProcessKeywordForText().",ex);
			}

			return objResult;
		}

		/// <summary>
		/// Turns one element into its open and close text, and sets whether it iterates and whether
		/// its children are written. _ACTOR registers an actor in the current scope and writes
		/// nothing. A KW_ tag or a tag with a dot is replaced by its resolved value. _ACTORS writes
		/// nothing, and _ERRORREPORTER sets the scope's reporter. Any element not replaced this way
		/// is rebuilt from its attributes below.
		/// </summary>
		private Result ProcessNode(XmlNode p_Node
								  ,ref string p_sOpenNodeTag,ref string p_sCloseNodeTag
								  ,ref bool p_bIterate,ref bool p_bProcessChildNodes)
		{
			Result objResult = Result.Success;

			bool bNoCloseTag      = false;
			bool bResolved        = false;
			string sRequiredTag   = null;
			
			string sNodeTag = p_Node.Name.Trim().ToUpper();
			p_sOpenNodeTag  = "<" + sNodeTag + ">";
			p_sCloseNodeTag = "</" + sNodeTag + ">";
			p_bIterate = false;
			p_bProcessChildNodes = true;

			if (sNodeTag.Equals("_ACTOR"))
			{
				// This ProcessNode code path is hit for Header Output Templates only.
				objResult = this.ProcessActorNode("_ACTOR",p_Node.Attributes,null);
				if (objResult.IsSuccess)
				{
					bNoCloseTag = true;
					p_sOpenNodeTag  = "";
					p_sCloseNodeTag = "";
				}
			}
			else if (sNodeTag.StartsWith("KW_")) // SINGLE KEYWORD VALUE TAGS - MAINLY USED FOR INTERNAL KWS LIKE RANDOM_NBR/MUNI/KW_EVENT_NB etc
			{
				string resolvedValue = "";
				objResult = this.ProcessKeywordForText(sNodeTag, ref bResolved, ref resolvedValue);
				if (objResult.IsSuccess)
				{
					if (bResolved)
					{
						if (resolvedValue == null)
						{
							bNoCloseTag = false;
						}
						else
						{
							p_sOpenNodeTag = resolvedValue;
							bNoCloseTag = true;
							p_sCloseNodeTag = "";
						}
					}
				}
			}
			else if (sNodeTag.IndexOf(".") > 0)  //  BO PROP TAGS
			{
				string resolvedValue = "";

				objResult = this.ProcessKeywordForText(sNodeTag, ref bResolved, ref resolvedValue);
				if (objResult.IsSuccess)
				{
					if (bResolved)
					{
						p_sOpenNodeTag = resolvedValue;
						if (resolvedValue != null)
						{
							bNoCloseTag = true;
							p_sCloseNodeTag = "";
						}
						else
						{
							bNoCloseTag = false;
						}
					}
				}
			}
			else if (sNodeTag.Equals("_ACTORS"))
			{
				bNoCloseTag = true;
				p_sOpenNodeTag  = "";
				p_sCloseNodeTag = "";
			}
            else if (sNodeTag.Equals("_ERRORREPORTER"))
			{
				p_bIterate = true;
				objResult = this.ProcessErrorNode(p_Node.Attributes);
				if (objResult.IsSuccess)
				{
					bNoCloseTag = true;
					p_bIterate = false;
					p_sOpenNodeTag  = "";
					p_sCloseNodeTag = "";
				}
			}

			// Reached for ordinary elements and for keyword tags that did not resolve, which are
			// written as elements under their upper-cased name.
			if (objResult.IsSuccess && bNoCloseTag == false)
			{
				p_sOpenNodeTag = "<" + sNodeTag;
				if (p_Node.Attributes.Count > 0)
				{
					XmlAttributeCollection objAttributes = p_Node.Attributes;
					for (int ndx = 0, nCount = objAttributes.Count; ndx < nCount; ndx++)
					{
						string sAttributeKeyName = objAttributes[ndx].Name.Trim().ToUpper();
						string sAttributeValue   = objAttributes[ndx].Value.Trim().ToUpper();
						// _ITERATOR starts the iteration now, before the children are written. On
						// failure the attribute is kept in the output, the children are skipped
						// and the node does not repeat.
						if (sAttributeKeyName.Equals("_ITERATOR"))
						{
							p_bIterate      = true;
							objResult += this.ProcessBeginIteration(sAttributeValue);
							if (objResult.HasFailed)
							{
								p_bProcessChildNodes = false;
								p_sOpenNodeTag   += " " + sAttributeKeyName + "=\"" + sAttributeValue + "\"";
								p_bIterate       = false;
							}
						}
						else if (sAttributeValue.StartsWith("KW_") || sAttributeValue.IndexOf(".") > 0)
						{
							string resolvedValue = "";
							objResult += this.ProcessKeywordForText(sAttributeValue,ref bResolved,ref resolvedValue);
							if (objResult.IsSuccess && bResolved != false)
							{
								p_sOpenNodeTag += " " + sAttributeKeyName + "=\"" + resolvedValue + "\"";
								
								// _SHOW set to false drops the whole node and its children, with
								// the attributes before and after it.
								if (sAttributeKeyName.Equals("_SHOW"))
								{
									p_bProcessChildNodes = p_bProcessChildNodes && Welririx.Core.Converter.StringToBoolean(resolvedValue);
									if (!p_bProcessChildNodes)
									{
										bNoCloseTag = true;
										p_sOpenNodeTag  = "";
										p_sCloseNodeTag = "";
										break;
									}
								}
							}
							else
							{
								p_sOpenNodeTag += " " + sAttributeKeyName + "=\"" + sAttributeValue + "\"";
							}
						}
						else if (sAttributeKeyName.StartsWith("_REQUIRED"))
						{
							// _REQUIRED="Y" adds an information result carrying the current error
							// reporter, if there is one. It also replaces the whole open tag with
							// the node name wrapped in the error tag, with no close tag. Example:
							// with error tag MISSING on node AMOUNT the output is
							// <MISSING>AMOUNT</MISSING>. Any other value simply drops the
							// attribute.
							if (sAttributeValue.Equals("Y"))
							{
								string setTag = m_Actors.GetErrorReporter();
								if (setTag != Welririx.Core.Business.NullDefault.StringDefault)
								{
									objResult += new Result(6923000L, ResultSeverity.SEVERITY_INFORMATION, setTag);
								}
								sRequiredTag = "<" + m_sRequiredKWErrorTag + ">" + sNodeTag + "</" + m_sRequiredKWErrorTag + ">";
								p_sCloseNodeTag = "";
							}
						}
						else if (sAttributeKeyName.StartsWith("_NOCLOSETAG"))
						{
							// Any _NOCLOSETAG attribute, whatever its value, removes the close
							// text; the open tag still ends with ">".
							p_sCloseNodeTag = "";
						}
						else
						{
							p_sOpenNodeTag += " " + sAttributeKeyName + "=\"" + sAttributeValue + "\"";
						}
					}
				}

				if (p_sOpenNodeTag.Length > 0)
				{
					// A _REQUIRED marker replaces the tag built so far; otherwise the tag is
					// closed with ">". An empty open tag, as left by _SHOW false, stays empty.
					p_sOpenNodeTag = sRequiredTag ?? p_sOpenNodeTag + ">";
				}
			}

			return objResult;
		}

		#endregion

		// Actor resolution methods ends.
	}
}
