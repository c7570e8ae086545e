namespace Welririx.Core.DataOutput {
  using System.CodeDom.Compiler;
  using Component = Welririx.Core.Business.Component;
  using ComponentCollection = Welririx.Core.Business.ComponentCollection;
  using IComponentData = Welririx.Core.Business.IComponentData;
  using NullDefault = Welririx.Core.Business.NullDefault;
  using Result = Welririx.Core.Result;
  using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
  using StreamingContext = System.Runtime.Serialization.StreamingContext;

  [GeneratedCode("Sample Vendor - Sample Suite Rev 8.4.0.0", "8.4.0.0")]
  public class KeywordSetupCollectionBase : ComponentCollection, IKeywordSetupCollectionBase {
    private KeywordSetupBase.KeywordSetupBaseData _keywordSetupBaseData = new KeywordSetupBase.KeywordSetupBaseData();
    public KeywordSetupCollectionBase() {
      m_sTableName = "KEYWORD";
      KeyColumns.Add(new Core.Data.DBRef(m_sTableName, "KEYWORDKEY"));
      IDColumns.Add(new Core.Data.DBRef(m_sTableName, "NAME"));
      SetDefaultValues();
    }

    public KeywordSetupCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
      m_sTableName = "KEYWORD";
      KeyColumns.Add(new Core.Data.DBRef(m_sTableName, "KEYWORDKEY"));
      IDColumns.Add(new Core.Data.DBRef(m_sTableName, "NAME"));
      SetDefaultValues();
    }

    protected override string ChildMoniker {
      get {
        return "Welririx.Core.DataOutput.KeywordSetup";
      }
    }

    public virtual int KeywordKey {
      get {
        return _keywordSetupBaseData.KEYWORDKEY;
      }
      set {
        bool bIsChanged = false;
        bool bNotify = false;

        if (_keywordSetupBaseData.KEYWORDKEY != value) {
          _keywordSetupBaseData.SetDirty("KEYWORDKEY");
          bNotify = true;
          IsValid = false;
          IsLoaded = false;
          bIsChanged = true;
        }

        if (Component.IsEmptyValue(value)) {
          _keywordSetupBaseData.SetNull("KEYWORDKEY");
          _keywordSetupBaseData.KEYWORDKEY = NullDefault.IntDefault;
        }
        else {
          _keywordSetupBaseData.SetNotNull("KEYWORDKEY");
          _keywordSetupBaseData.KEYWORDKEY = value;
        }

        if (bIsChanged) {
          NotifyParent();
        }

        if (bNotify) {
          InternalOnPropertyChanged("KEYWORDKEY", _keywordSetupBaseData.KEYWORDKEY);
        }

      }
    }

    public override string SystemLicense {
      get {
        return "";
      }
    }

    [Core.Attributes.ClientVisibility(Core.Attributes.ClientVisibility.VisibilityLevel.Private)]
    public override IComponentData UnderlyingDataStore {
      get {
        return _keywordSetupBaseData;
      }
    }

    public override object GetDataValue(string name) {
      object oReturnValue = null;
      switch (name.ToUpper()) {
        case "KEYWORDKEY":
          oReturnValue = _keywordSetupBaseData.KEYWORDKEY;
          break;
        default:
          oReturnValue = base.GetDataValue(name);
          break;
      }
      return oReturnValue;
    }

    public static Core.Result GetSchemaTable(out Core.Data.SchemaTable oTable) {
      return KeywordSetupBase.GetSchemaTable(out oTable);
    }

    protected override Core.Result GetTheSchemaTable(out Core.Data.SchemaTable oTable) {
      oTable = null;
      return GetSchemaTable(out oTable);
    }

    public override Core.Result SetDataValue(string name, object value) {
      Core.Result oReturnValue = Core.Result.Success;
      switch (name.ToUpper()) {
        case "KEYWORDKEY":
          if (value is int) {
            if (((int)(value)) != _keywordSetupBaseData.KEYWORDKEY) {
              _keywordSetupBaseData.SetDirty("KEYWORDKEY");
              IsValid = false;
              IsLoaded = false;
              _keywordSetupBaseData.KEYWORDKEY = ((int)(value));
              NotifyParent();
              InternalOnPropertyChanged("KEYWORDKEY", _keywordSetupBaseData.KEYWORDKEY);
            }

            if (Component.IsEmptyValue(value)) {
              _keywordSetupBaseData.SetNull("KEYWORDKEY");
            }
            else {
              _keywordSetupBaseData.SetNotNull("KEYWORDKEY");
            }

          }
          else {
            oReturnValue = new Core.Result(Core.Business.ComponentErrorList.Component_ErrorInvalidValue, Core.ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value)));
          }
          break;
        default:
          oReturnValue = base.SetDataValue(name, value);
          break;
      }
      return oReturnValue;
    }

    public override void SetDefaultValues() {
      _keywordSetupBaseData.ADDBY = NullDefault.StringDefault;
      _keywordSetupBaseData.ADDDTTM = NullDefault.DateTimeDefault;
      _keywordSetupBaseData.COMMENTS = NullDefault.StringDefault;
      _keywordSetupBaseData.DATATYPE = 0;
      _keywordSetupBaseData.DATATYPEMONIKER = NullDefault.StringDefault;
      _keywordSetupBaseData.DETAILSKEY = 1;
      _keywordSetupBaseData.KEYWORDKEY = NullDefault.IntDefault;
      _keywordSetupBaseData.MODBY = NullDefault.StringDefault;
      _keywordSetupBaseData.MODDTTM = NullDefault.DateTimeDefault;
      _keywordSetupBaseData.NAME = NullDefault.StringDefault;
      _keywordSetupBaseData.TYPE = 0;
      base.SetDefaultValues();
    }
  }
}
