/*
 * Caches keyword setups by upper-cased name and loads a setup from the data store the first time
 * its name is asked for. On a miss, a component is created for the given user, loaded by name, and
 * its two keyword lists are loaded before it is stored for later lookups.
 */
namespace Welririx.Core.DataOutput {
  using IAccessUser = Welririx.Core.AccessControl.IAccessUser;
  using Converter = Welririx.Core.Converter;
  using Dictionary = System.Collections.Generic.Dictionary<string, IKeywordSetup>;
  using Result = Welririx.Core.Result;
  using ResultSeverity = Welririx.Core.ResultSeverity;
  using ServerApplication = Welririx.Core.ServerApplication;

  public class KeywordSetupCache : Dictionary {
    public KeywordSetupCache() {
    }
  
    /// <summary>
    /// Lookups ignore case, so "abc" and "ABC" share the key "ABC", while a newly loaded setup
    /// keeps the caller's spelling as its Name. A null name throws at ToUpper.
    /// </summary>
    public Result TryGetValue(string p_sKeywordSetupName, IAccessUser p_objUser, out IKeywordSetup p_objKeywordSetup) {
      Result oResult = Result.Success;
      string sKeywordSetupName = p_sKeywordSetupName.ToUpper();

      // This two-argument call resolves to the base dictionary lookup, which sets the out value to
      // null on a miss. It stays null whenever creating or loading the setup fails.
      if (!TryGetValue(sKeywordSetupName, out p_objKeywordSetup)) {
        IKeywordSetup objKeywordSetup = ServerApplication.NewComponent("Welririx.Core.DataOutput.KeywordSetup", p_objUser) as IKeywordSetup;
        if (objKeywordSetup != null) {

          objKeywordSetup.Name = p_sKeywordSetupName;

          oResult += objKeywordSetup.LoadByID();

          if (oResult.IsSuccess && !oResult.IsNoDataFound) {
            oResult += objKeywordSetup.BOKeywords.Load();
            oResult += objKeywordSetup.AgencyKeywords.Load();
            // The setup is cached even if either keyword list load added messages, and the
            // returned result carries those messages.
            Add(sKeywordSetupName, objKeywordSetup);
            p_objKeywordSetup = objKeywordSetup;
          }
          else {
            oResult += new Result(this, 6922002, ResultSeverity.Error, "No KeywordSetup found for KeywordSetupName="+ p_sKeywordSetupName + " ." + Converter.ResultToString(oResult));
          }
        }
        else {
          oResult += new Result(this, 6922994, ResultSeverity.Error, "Unable to allocate KeywordSetup object in GetKeywordSetupSetup(). " + Converter.ResultToString(oResult));
        }
      }

      return oResult;
    }
  }
}
