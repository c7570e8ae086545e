/*
 * Keeps one process-wide KeywordSetupCache and looks up the details entry of a keyword setup. Both
 * lookup methods scan the setup's child list for the entry whose key equals the setup's DetailsKey
 * and use the first match. GetDerivedKeyword accepts only derived keywords. GetBoKeywordDetails
 * handles shared and agency keywords, turning the matched entry into a moniker and a property
 * name.
 */
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Utilities.InformerPS;
using System;

namespace Welririx.Core.DataOutput
{
    public abstract class KeywordCache
    {
        #region Fields

        /// <summary>
        /// Set once, in the static constructor, when the type is first used. It stays null if no
        /// current user was available then, and later user changes are not reflected.
        /// </summary>
        private static readonly IAccessUser m_objUserInfo;
        private static KeywordSetupCache _loadedKeywordSetups;

        // Constructors
        static KeywordCache()
        {
            m_objUserInfo = null;
            if (UserSecurityService.IsCurrentUserAvailable)
            {
                m_objUserInfo = UserSecurityService.CurrentUser;
            }

            if (_loadedKeywordSetups == null)
            {
                _loadedKeywordSetups = new KeywordSetupCache();
            }
        }

        #endregion

        #region Public Properties

        public static KeywordSetupCache LoadedKeywordSetups
        {
            get { return _loadedKeywordSetups; }
            // The field is static, so replacing the cache changes it for every caller in the
            // process.
            set { _loadedKeywordSetups = value; }
        }

        #endregion

        #region Public Methods

        public static IDerivedKeyword GetDerivedKeyword(IKeywordSetup keywordSetup)
        {
            // Any non-derived type throws before the DerivedKeywords list is read.
            if (keywordSetup.Type != KewordType.DerivedType)
            {
                throw new NotSupportedException("Only DerivedKeywords are supported.");
            }

            IDerivedKeyword detailsObject = null;
            foreach (IDerivedKeyword dk in keywordSetup.DerivedKeywords)
            {
                if (dk.DerivedKeywordKey == keywordSetup.DetailsKey)
                {
                    detailsObject = dk;
                    break;
                }
            } 
           
            // Null when no derived entry's key matches DetailsKey.
            return detailsObject;
        }

        public static Result GetBoKeywordDetails(IKeywordSetup keywordSetup, out string moniker, out string property)
        {
            Result result = Result.Success;

            moniker = NullDefault.StringDefault;
            property = NullDefault.StringDefault;

            switch (keywordSetup.Type)
            {
                case KewordType.SharedType:
                    // If nothing matches, moniker and property keep their StringDefault values and
                    // the result stays successful.
                    if (keywordSetup.BOKeywords.Count > 0)
                    {
                        foreach (IBOKeyword bk in keywordSetup.BOKeywords)
                        {
                            if (bk.BOKeywordKey == keywordSetup.DetailsKey)
                            {
                                // Both parts are trimmed before joining, so " Core " and "Policy "
                                // give "Core.Policy".
                                moniker = bk.ProductFamily.Trim() + "." + bk.BusinessObject.Trim();
                                property = bk.Property.Trim();
                                break;
                            }
                        } 
                    }
                    break;

                case KewordType.AgencyType:
                    if (keywordSetup.AgencyKeywords.Count > 0)
                    {
                        foreach (IAgencyKeyword ak in keywordSetup.AgencyKeywords)
                        {
                            if (ak.AgencyKeywordKey == keywordSetup.DetailsKey)
                            {
                                moniker = ak.ProductFamily.Trim() + "." + ak.AgencyObject.Trim();
                                property = ak.Property.Trim();
                                break;
                            }
                        } 
                    }
                    break;

                default:
                    // Every other type, derived included, falls through to this case. It adds an
                    // error and leaves both outputs at their defaults.
                    result += new Result(6922991, ResultSeverity.Error, "Not a business object keyword in GetBoKeywordDetails().");
                    break;
            }

            return result;
        }

        #endregion
    }
}
