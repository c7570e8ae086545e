using Welririx.Core.Attributes;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using System.CodeDom.Compiler;
using System;
    
namespace Welririx.Core.DataOutput {
    /// <summary>
    /// The AgencyKeywordBase item class.
    /// </summary>
    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class AgencyKeywordBase : Component, IAgencyKeywordBase, System.Xml.Serialization.IXmlSerializable {        
        protected static SchemaTable m_SchemaTable = null;

        /// <summary>
        /// This class contains all the data for the AgencyKeywordBase component.
        /// </summary>
        [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class AgencyKeywordBaseData : ComponentData<AgencyKeywordBaseData> {
        
            public string ADDBY;
            public System.DateTime ADDDTTM;
            public int AGENCYKEYWORDKEY;
            public string AGENCYOBJECT;
            public int KEYWORDKEY;
            public string MODBY;
            public System.DateTime MODDTTM;
            public string PARENTBOMONIKER;
            public string PRODUCTFAMILY;
            public string PROPERTY;
        
            /// <summary>
            /// Initializes a new instance of the <see cref="AgencyKeywordBaseData" /> object.
            /// </summary>
            public AgencyKeywordBaseData() : 
                    base(10) {
            }
        
            public override int GetColumnIndex(string name) {
                int ret=-1;
                switch (name.ToUpper()) {
                    case "ADDBY": ret=0; break; 
                    case "ADDDTTM": ret=1; break; 
                    case "AGENCYKEYWORDKEY": ret=2; break; 
                    case "AGENCYOBJECT": ret=3; break; 
                    case "KEYWORDKEY": ret=4; break; 
                    case "MODBY": ret=5; break; 
                    case "MODDTTM": ret=6; break; 
                    case "PARENTBOMONIKER": ret=7; break; 
                    case "PRODUCTFAMILY": ret=8; break; 
                    case "PROPERTY": ret=9; break; 
                }
            return ret;
        }
        
            protected override void Copy(AgencyKeywordBaseData from, AgencyKeywordBaseData to) {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.AGENCYKEYWORDKEY = from.AGENCYKEYWORDKEY;
                to.AGENCYOBJECT = from.AGENCYOBJECT;
                to.KEYWORDKEY = from.KEYWORDKEY;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.PARENTBOMONIKER = from.PARENTBOMONIKER;
                to.PRODUCTFAMILY = from.PRODUCTFAMILY;
                to.PROPERTY = from.PROPERTY;
            }
        }

        private AgencyKeywordBaseData _agencyKeywordBaseData = new AgencyKeywordBaseData();

        /// <summary>
        /// Initializes a new instance of the <see cref="AgencyKeywordBase" /> object.
        /// </summary>
        public AgencyKeywordBase() : 
                base() {
            m_sTableName = "AGENCYKEYWORD";
            KeyColumns.Add(new DBRef(m_sTableName, "AGENCYKEYWORDKEY"));
            ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
            this.SetDefaultValues();
        }
        
        public AgencyKeywordBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            m_sTableName = "AGENCYKEYWORD";
            KeyColumns.Add(new DBRef(m_sTableName, "AGENCYKEYWORDKEY"));
            ParentLinkages.Add(new DBParentLinkage("KEYWORDKEY", "KEYWORDKEY", "KEYWORD"));
            this.SetDefaultValues();
        }
        
        /// <summary>
        /// The AgencyKeywordKey for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual int AgencyKeywordKey {
            get {
                return _agencyKeywordBaseData.AGENCYKEYWORDKEY;
            }
            set {
                bool fireParent = false;
                bool fireDirty = false;
                if (_agencyKeywordBaseData.AGENCYKEYWORDKEY != value) {
                    _agencyKeywordBaseData.SetDirty("AGENCYKEYWORDKEY");
                    fireDirty = true;
                    IsValid = false;
                    IsLoaded = false;
                    fireParent = true;
                }
                if (IsEmptyValue(value)) {
                    _agencyKeywordBaseData.SetNull("AGENCYKEYWORDKEY");
                    _agencyKeywordBaseData.AGENCYKEYWORDKEY = NullDefault.IntDefault;
                }
                else {
                    _agencyKeywordBaseData.SetNotNull("AGENCYKEYWORDKEY");
                    _agencyKeywordBaseData.AGENCYKEYWORDKEY = value;
                }
                if (fireParent == true) {
                    NotifyParent();
                }
                if (fireDirty == true) {
                    InternalOnPropertyChanged("AGENCYKEYWORDKEY", _agencyKeywordBaseData.AGENCYKEYWORDKEY);
                }
            }
        }
        
        /// <summary>
        /// The AgencyObject for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual System.String AgencyObject {
            get {
                if (this.CanAutoLoad("AGENCYOBJECT")) {
                    LoadByKey();
                }
                return _agencyKeywordBaseData.AGENCYOBJECT;
            }
            set {
                if (this.CanAutoLoad("AGENCYOBJECT")) {
                    LoadByKey();
                }
                bool fireDirty = false;
                if (_agencyKeywordBaseData.AGENCYOBJECT != value) {
                    _agencyKeywordBaseData.SetDirty("AGENCYOBJECT");
                    fireDirty = true;
                }
                if (IsEmptyValue(value)) {
                    _agencyKeywordBaseData.SetNull("AGENCYOBJECT");
                    _agencyKeywordBaseData.AGENCYOBJECT = NullDefault.StringDefault;
                }
                else {
                    _agencyKeywordBaseData.SetNotNull("AGENCYOBJECT");
                    _agencyKeywordBaseData.AGENCYOBJECT = value;
                }
                if (fireDirty == true) {
                    InternalOnPropertyChanged("AGENCYOBJECT", _agencyKeywordBaseData.AGENCYOBJECT);
                }
            }
        }
        
        /// <summary>
        /// The Keyword for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual IKeywordSetup Keyword {
            get {
                if (this.CanAutoLoad("KEYWORDKEY")) {
                    LoadByKey();
                }
                Result objectResult=null;
                IComponent childComponent=null;
                if (_agencyKeywordBaseData.KEYWORDKEY ==  NullDefault.IntDefault) {
                    _agencyKeywordBaseData.KEYWORDKEY = 1;
                    _agencyKeywordBaseData.SetNotNull("KEYWORDKEY");
                }
                objectResult = GetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", ref childComponent, true);
                // If the child object is not found, set parent keys on the new child
                if (objectResult[0].Code == ResultCode.ComponentEmpty) {
                    ((IKeywordSetupBase)childComponent).KeywordKey = _agencyKeywordBaseData.KEYWORDKEY;
                }
                // Child is not null. The information from the object may be need to be written to the parent.
                else if (childComponent != null ) {
                    _agencyKeywordBaseData.KEYWORDKEY = ((IKeywordSetupBase)childComponent).KeywordKey;
                    InternalOnPropertyChanged("KEYWORDKEY" , _agencyKeywordBaseData.KEYWORDKEY);
                }

                return (IKeywordSetup)childComponent;
            }
            set {
                if (this.CanAutoLoad("KEYWORDKEY")) {
                    LoadByKey();
                }
                bool fireDirty = false;
                if ((value == null && _agencyKeywordBaseData.KEYWORDKEY != NullDefault.IntDefault) || (value != null && _agencyKeywordBaseData.KEYWORDKEY != value.KeywordKey)) {
                    _agencyKeywordBaseData.SetDirty("KEYWORDKEY");
                    fireDirty = true;
                }
                if (value == null || value.KeywordKey == NullDefault.IntDefault) {
                    RemoveChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword");
                    _agencyKeywordBaseData.KEYWORDKEY = 1;
                }
                else {
                    SetChild("Welririx.Core.DataOutput.KeywordSetup", "Keyword", value);
                    _agencyKeywordBaseData.KEYWORDKEY = value.KeywordKey;
                }
                _agencyKeywordBaseData.SetNotNull("KEYWORDKEY");
                if (fireDirty == true) {
                    InternalOnPropertyChanged("KEYWORDKEY", _agencyKeywordBaseData.KEYWORDKEY);
                }
            }
        }
        
        /// <summary>
        /// The ParentBOMoniker for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual System.String ParentBOMoniker {
            get {
                if (this.CanAutoLoad("PARENTBOMONIKER")) {
                    LoadByKey();
                }
                return _agencyKeywordBaseData.PARENTBOMONIKER;
            }
            set {
                if (this.CanAutoLoad("PARENTBOMONIKER")) {
                    LoadByKey();
                }
                bool fireDirty = false;
                if (_agencyKeywordBaseData.PARENTBOMONIKER != value) {
                    _agencyKeywordBaseData.SetDirty("PARENTBOMONIKER");
                    fireDirty = true;
                }
                if (IsEmptyValue(value)) {
                    _agencyKeywordBaseData.SetNull("PARENTBOMONIKER");
                    _agencyKeywordBaseData.PARENTBOMONIKER = NullDefault.StringDefault;
                }
                else {
                    _agencyKeywordBaseData.SetNotNull("PARENTBOMONIKER");
                    _agencyKeywordBaseData.PARENTBOMONIKER = value;
                }
                if (fireDirty == true) {
                    InternalOnPropertyChanged("PARENTBOMONIKER", _agencyKeywordBaseData.PARENTBOMONIKER);
                }
            }
        }
        
        /// <summary>
        /// The ProductFamily for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual System.String ProductFamily {
            get {
                if (this.CanAutoLoad("PRODUCTFAMILY")) {
                    LoadByKey();
                }
                return _agencyKeywordBaseData.PRODUCTFAMILY;
            }
            set {
                if (this.CanAutoLoad("PRODUCTFAMILY")) {
                    LoadByKey();
                }
                bool fireDirty = false;
                if (_agencyKeywordBaseData.PRODUCTFAMILY != value) {
                    _agencyKeywordBaseData.SetDirty("PRODUCTFAMILY");
                    fireDirty = true;
                }
                if (IsEmptyValue(value)) {
                    _agencyKeywordBaseData.SetNull("PRODUCTFAMILY");
                    _agencyKeywordBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
                }
                else {
                    _agencyKeywordBaseData.SetNotNull("PRODUCTFAMILY");
                    _agencyKeywordBaseData.PRODUCTFAMILY = value;
                }
                if (fireDirty == true) {
                    InternalOnPropertyChanged("PRODUCTFAMILY", _agencyKeywordBaseData.PRODUCTFAMILY);
                }
            }
        }
        
        /// <summary>
        /// The Property for the get and set of AgencyKeywordBase.
        /// </summary>
        public virtual System.String Property {
            get {
                if (this.CanAutoLoad("PROPERTY")) {
                    LoadByKey();
                }
                return _agencyKeywordBaseData.PROPERTY;
            }
            set {
                if (this.CanAutoLoad("PROPERTY")) {
                    LoadByKey();
                }
                bool fireDirty = false;
                if (_agencyKeywordBaseData.PROPERTY != value) {
                    _agencyKeywordBaseData.SetDirty("PROPERTY");
                    fireDirty = true;
                }
                if (IsEmptyValue(value)) {
                    _agencyKeywordBaseData.SetNull("PROPERTY");
                    _agencyKeywordBaseData.PROPERTY = NullDefault.StringDefault;
                }
                else {
                    _agencyKeywordBaseData.SetNotNull("PROPERTY");
                    _agencyKeywordBaseData.PROPERTY = value;
                }
                if (fireDirty == true) {
                    InternalOnPropertyChanged("PROPERTY", _agencyKeywordBaseData.PROPERTY);
                }
            }
        }
              
        public override string SystemLicense {
            get {
                return "";
            }
        }

        /// <summary>
        /// Returns the underlying dataStore.
        /// </summary>
        ///
        [ClientVisibility(ClientVisibility.VisibilityLevel.Virtual)]
        public override IComponentData UnderlyingDataStore {
            get {
                return _agencyKeywordBaseData;
            }

        }


        protected override Result CheckAllRequired() {

            Result ret = Result.Success;

            ret = base.CheckAllRequired();

            if (this.IsNull("AGENCYOBJECT")) {
                ret = ret.Add(new Result(9359000, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "AgencyObject", "AgencyKeyword")));
            }

            if (this.IsNull("PARENTBOMONIKER")) {
                ret = ret.Add(new Result(9359002, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "ParentBOMoniker", "AgencyKeyword")));
            }

            if (this.IsNull("PRODUCTFAMILY")) {
                ret = ret.Add(new Result(9359003, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "ProductFamily", "AgencyKeyword")));
            }

            if (this.IsNull("PROPERTY")) {
                ret = ret.Add(new Result(9359004, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "Property", "AgencyKeyword")));
            }


            return ret;
        }

        protected override Result CheckChildrenInDatabase() {

            Result ret = Result.Success;
            Result resultTemp = Result.Success;

            ret = base.CheckChildrenInDatabase();

            if (Keyword != null) {
                resultTemp = Keyword.CheckInDatabase();
                if (!resultTemp.IsSuccess) {
                    ret = ret.Add(new Result(9359001, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", "Keyword")));
                    ret = ret.Add(resultTemp);
                }
                else if (IsDirty("KEYWORDKEY")
                            && !Keyword.IsEffective
                            && Keyword.IsLoaded) {

                    ret = ret.Add(new Result(2029, ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", "Keyword")));

                }
                else {
                    // This is required for us to set refptr = dirty:foreignkey instead of dirty:refptr, which
                    // works since no handleChanges get called on child setting the parentDirty flags.
                    Keyword = Keyword;
                }
            }


            return ret;
        }


        public override object GetDataValue(string name) {
            object ret=null;
            switch (name.ToUpper()) {
                case "ADDBY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.ADDBY; break;
                }
                case "ADDDTTM": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.ADDDTTM; break;
                }
                case "AGENCYKEYWORDKEY": {
                    ret=_agencyKeywordBaseData.AGENCYKEYWORDKEY; break;
                }
                case "AGENCYOBJECT": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.AGENCYOBJECT; break;
                }
                case "KEYWORDKEY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.KEYWORDKEY; break;
                }
                case "MODBY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.MODBY; break;
                }
                case "MODDTTM": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.MODDTTM; break;
                }
                case "PARENTBOMONIKER": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.PARENTBOMONIKER; break;
                }
                case "PRODUCTFAMILY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.PRODUCTFAMILY; break;
                }
                case "PROPERTY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    ret=_agencyKeywordBaseData.PROPERTY; break;
                }
                default: {
                     ret = base.GetDataValue(name); break;
                }
            }
            return ret;
        }
        
        public static Result GetFKRelationships(ref RelationPool oFKRelationships) {
            Result ret = Result.Success;

            #region Add Consolidated FK Relationship exposed from table for CommonID AgencyKeywords into RelationPool

            if (!oFKRelationships.ContainsKey("FK_AGENCYKEYWORD_KEYWORD1")) {
                CRelation relation;

                relation = new CRelation();

                relation.Name = "FK_AGENCYKEYWORD_KEYWORD";
                relation.FromProdFamAndTable = "Core.DataOutput.AGENCYKEYWORD";
                relation.FromKey = "KEYWORDKEY";
                relation.ToProdFamAndTable = "Core.DataOutput.KEYWORD";
                relation.ToKey = "KEYWORDKEY";
                relation.CommonID = "AgencyKeywords";
                oFKRelationships.Add("FK_AGENCYKEYWORD_KEYWORD1", relation);
            }
            #endregion Add Consolidated FK Relationship exposed from table for CommonID AgencyKeywords into RelationPool
            return ret;
        }


        // Always generate this method.  Do not modify.
        /// <summary>
        /// Obtains a <see cref="SchemaTable"/> object that contains the schema definition for this 
        /// component.
        /// </summary>
        /// <param name="oTable"><see cref="SchemaTable"/> that returns the schema table definition.</param>
        /// <returns><see cref="Result"/> indicating success or failure.</returns>
        public static Result GetSchemaTable(out SchemaTable oTable) {
            Result ret = Result.Success;
            if (m_SchemaTable == null) {               
                lock (m_SchemaTableSync) {
                    if (m_SchemaTable == null) {
                        oTable = new SchemaTable();                        
                        oTable.Name = "AGENCYKEYWORD";
                        oTable.Owner = "Core_DataOutput";
                        oTable.CommonID = "AgencyKeyword";
                        oTable.ProductFamily = "Core.DataOutput";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.DataOutput.AgencyKeyword";
                        oTable.TableType = TableType.Mod;

                        SchemaColumn scADDBY = new SchemaColumn();
                        scADDBY.Name = "ADDBY";
                        scADDBY.CommonID="AddedBy";
                        scADDBY.DataType = "V";
                        scADDBY.ParentObject = oTable;
                        scADDBY.Length = 30;
                        scADDBY.UseSearchOrder = 0;
                        scADDBY.ShowSearchOrder = 0;
                        scADDBY.DefaultValue = "";
                        scADDBY.HasCheckConstraint = false;

                        oTable.Columns.Add("ADDBY", scADDBY);
                        SchemaColumn scADDDTTM = new SchemaColumn();
                        scADDDTTM.Name = "ADDDTTM";
                        scADDDTTM.CommonID="AddedDateTime";
                        scADDDTTM.DataType = "T";
                        scADDDTTM.ParentObject = oTable;
                        scADDDTTM.Length = 0;
                        scADDDTTM.UseSearchOrder = 0;
                        scADDDTTM.ShowSearchOrder = 0;
                        scADDDTTM.DefaultValue = "GETDATE()";
                        scADDDTTM.HasCheckConstraint = false;

                        oTable.Columns.Add("ADDDTTM", scADDDTTM);
                        SchemaColumn scAGENCYKEYWORDKEY = new SchemaColumn();
                        scAGENCYKEYWORDKEY.Name = "AGENCYKEYWORDKEY";
                        scAGENCYKEYWORDKEY.CommonID="AgencyKeywordKey";
                        scAGENCYKEYWORDKEY.DataType = "I";
                        scAGENCYKEYWORDKEY.ParentObject = oTable;
                        scAGENCYKEYWORDKEY.Length = 0;
                        scAGENCYKEYWORDKEY.UseSearchOrder = 0;
                        scAGENCYKEYWORDKEY.ShowSearchOrder = 0;
                        scAGENCYKEYWORDKEY.DefaultValue = "";
                        scAGENCYKEYWORDKEY.HasCheckConstraint = false;
                        scAGENCYKEYWORDKEY.Key = "PRIMARY";
                        scAGENCYKEYWORDKEY.RefTable = "ZEQ_AGENCYKEYWORD";

                        oTable.PrimaryKeyColl.Add("AGENCYKEYWORDKEY");
                        oTable.Columns.Add("AGENCYKEYWORDKEY", scAGENCYKEYWORDKEY);
                        SchemaColumn scAGENCYOBJECT = new SchemaColumn();
                        scAGENCYOBJECT.Name = "AGENCYOBJECT";
                        scAGENCYOBJECT.CommonID="AgencyObject";
                        scAGENCYOBJECT.DataType = "V";
                        scAGENCYOBJECT.ParentObject = oTable;
                        scAGENCYOBJECT.Length = 64;
                        scAGENCYOBJECT.UseSearchOrder = 0;
                        scAGENCYOBJECT.ShowSearchOrder = 0;
                        scAGENCYOBJECT.DefaultValue = "";
                        scAGENCYOBJECT.HasCheckConstraint = false;

                        oTable.Columns.Add("AGENCYOBJECT", scAGENCYOBJECT);
                        SchemaColumn scKEYWORDKEY = new SchemaColumn();
                        scKEYWORDKEY.Name = "KEYWORDKEY";
                        scKEYWORDKEY.CommonID="Keyword";
                        scKEYWORDKEY.DataType = "I";
                        scKEYWORDKEY.ParentObject = oTable;
                        scKEYWORDKEY.Length = 0;
                        scKEYWORDKEY.UseSearchOrder = 0;
                        scKEYWORDKEY.ShowSearchOrder = 0;
                        scKEYWORDKEY.DefaultValue = "1";
                        scKEYWORDKEY.HasCheckConstraint = false;
                        scKEYWORDKEY.FKey = "Core.DataOutput.KEYWORD";
                        scKEYWORDKEY.FKeyAsCommonID = "Core.DataOutput.KeywordSetup";
                        scKEYWORDKEY.FKeyColName = "KEYWORDKEY";

                        oTable.Columns.Add("KEYWORDKEY", scKEYWORDKEY);
                        SchemaColumn scMODBY = new SchemaColumn();
                        scMODBY.Name = "MODBY";
                        scMODBY.CommonID="LastModifiedBy";
                        scMODBY.DataType = "V";
                        scMODBY.ParentObject = oTable;
                        scMODBY.Length = 30;
                        scMODBY.UseSearchOrder = 0;
                        scMODBY.ShowSearchOrder = 0;
                        scMODBY.DefaultValue = "";
                        scMODBY.HasCheckConstraint = false;

                        oTable.Columns.Add("MODBY", scMODBY);
                        SchemaColumn scMODDTTM = new SchemaColumn();
                        scMODDTTM.Name = "MODDTTM";
                        scMODDTTM.CommonID="LastModifiedDateTime";
                        scMODDTTM.DataType = "T";
                        scMODDTTM.ParentObject = oTable;
                        scMODDTTM.Length = 0;
                        scMODDTTM.UseSearchOrder = 0;
                        scMODDTTM.ShowSearchOrder = 0;
                        scMODDTTM.DefaultValue = "";
                        scMODDTTM.HasCheckConstraint = false;

                        oTable.Columns.Add("MODDTTM", scMODDTTM);
                        SchemaColumn scPARENTBOMONIKER = new SchemaColumn();
                        scPARENTBOMONIKER.Name = "PARENTBOMONIKER";
                        scPARENTBOMONIKER.CommonID="ParentBOMoniker";
                        scPARENTBOMONIKER.DataType = "V";
                        scPARENTBOMONIKER.ParentObject = oTable;
                        scPARENTBOMONIKER.Length = 200;
                        scPARENTBOMONIKER.UseSearchOrder = 0;
                        scPARENTBOMONIKER.ShowSearchOrder = 0;
                        scPARENTBOMONIKER.DefaultValue = "";
                        scPARENTBOMONIKER.HasCheckConstraint = false;

                        oTable.Columns.Add("PARENTBOMONIKER", scPARENTBOMONIKER);
                        SchemaColumn scPRODUCTFAMILY = new SchemaColumn();
                        scPRODUCTFAMILY.Name = "PRODUCTFAMILY";
                        scPRODUCTFAMILY.CommonID="ProductFamily";
                        scPRODUCTFAMILY.DataType = "V";
                        scPRODUCTFAMILY.ParentObject = oTable;
                        scPRODUCTFAMILY.Length = 64;
                        scPRODUCTFAMILY.UseSearchOrder = 0;
                        scPRODUCTFAMILY.ShowSearchOrder = 0;
                        scPRODUCTFAMILY.DefaultValue = "";
                        scPRODUCTFAMILY.HasCheckConstraint = false;

                        oTable.Columns.Add("PRODUCTFAMILY", scPRODUCTFAMILY);
                        SchemaColumn scPROPERTY = new SchemaColumn();
                        scPROPERTY.Name = "PROPERTY";
                        scPROPERTY.CommonID="Property";
                        scPROPERTY.DataType = "V";
                        scPROPERTY.ParentObject = oTable;
                        scPROPERTY.Length = 64;
                        scPROPERTY.UseSearchOrder = 0;
                        scPROPERTY.ShowSearchOrder = 0;
                        scPROPERTY.DefaultValue = "";
                        scPROPERTY.HasCheckConstraint = false;

                        oTable.Columns.Add("PROPERTY", scPROPERTY);
                        m_SchemaTable = oTable;
                    }
                }
            }
            oTable = m_SchemaTable;
            return ret;
        }

        public static string GetTableNameOfChildCollection(string sFKCommonID) {
            switch (sFKCommonID) {
            }
            return null;
        }


        protected override Result GetTheSchemaTable(out SchemaTable oTable) {

            Result ret = Result.Success;

            oTable = null;

            ret = GetSchemaTable(out oTable);

            if (ret.IsSuccess) {
                // Now add in the inherited stuff.
                ret = this.AppendParentClassColumnsToSchema(ref oTable);
            }

            return ret;
        }

        /// <summary>
        /// This method is used to set a data store value.
        /// </summary>
        /// <param name="name">System.String</param>
        /// <param name="value">System.Object</param>
        /// <returns>SetDataValue</returns>
        public override Result SetDataValue(string name, object value) {
            Result ret = Result.Success;
            switch (name.ToUpper()) {
                case "ADDBY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.ADDBY)) {
                            _agencyKeywordBaseData.SetDirty("ADDBY");
                            _agencyKeywordBaseData.ADDBY = (System.String)value;
                            InternalOnPropertyChanged("ADDBY", _agencyKeywordBaseData.ADDBY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("ADDBY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                case "ADDDTTM": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.DateTime) {
                        if (((System.DateTime)value != _agencyKeywordBaseData.ADDDTTM)) {
                            _agencyKeywordBaseData.SetDirty("ADDDTTM");
                            _agencyKeywordBaseData.ADDDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("ADDDTTM", _agencyKeywordBaseData.ADDDTTM);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("ADDDTTM");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
                    }
                    break;
                } 
                case "AGENCYKEYWORDKEY": {
                    if (value is System.Int32) {
                        if (((System.Int32)value != _agencyKeywordBaseData.AGENCYKEYWORDKEY)) {
                            _agencyKeywordBaseData.SetDirty("AGENCYKEYWORDKEY");
                            IsValid = false;
                            IsLoaded = false;
                            _agencyKeywordBaseData.AGENCYKEYWORDKEY = (System.Int32)value;
                            NotifyParent();
                            InternalOnPropertyChanged("AGENCYKEYWORDKEY", _agencyKeywordBaseData.AGENCYKEYWORDKEY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("AGENCYKEYWORDKEY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("AGENCYKEYWORDKEY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                } 
                case "AGENCYOBJECT": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.AGENCYOBJECT)) {
                            _agencyKeywordBaseData.SetDirty("AGENCYOBJECT");
                            _agencyKeywordBaseData.AGENCYOBJECT = (System.String)value;
                            InternalOnPropertyChanged("AGENCYOBJECT", _agencyKeywordBaseData.AGENCYOBJECT);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("AGENCYOBJECT");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("AGENCYOBJECT");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                case "KEYWORDKEY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.Int32) {
                        if (((System.Int32)value != _agencyKeywordBaseData.KEYWORDKEY)) {
                            _agencyKeywordBaseData.SetDirty("KEYWORDKEY");
                            _agencyKeywordBaseData.KEYWORDKEY = (System.Int32)value;
                            InternalOnPropertyChanged("KEYWORDKEY", _agencyKeywordBaseData.KEYWORDKEY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("KEYWORDKEY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("KEYWORDKEY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", Convert.ToString(value)));
                    }
                    break;
                } 
                case "MODBY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.MODBY)) {
                            _agencyKeywordBaseData.SetDirty("MODBY");
                            _agencyKeywordBaseData.MODBY = (System.String)value;
                            InternalOnPropertyChanged("MODBY", _agencyKeywordBaseData.MODBY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("MODBY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("MODBY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                case "MODDTTM": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.DateTime) {
                        if (((System.DateTime)value != _agencyKeywordBaseData.MODDTTM)) {
                            _agencyKeywordBaseData.SetDirty("MODDTTM");
                            _agencyKeywordBaseData.MODDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("MODDTTM", _agencyKeywordBaseData.MODDTTM);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("MODDTTM");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", Convert.ToString(value)));
                    }
                    break;
                } 
                case "PARENTBOMONIKER": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.PARENTBOMONIKER)) {
                            _agencyKeywordBaseData.SetDirty("PARENTBOMONIKER");
                            _agencyKeywordBaseData.PARENTBOMONIKER = (System.String)value;
                            InternalOnPropertyChanged("PARENTBOMONIKER", _agencyKeywordBaseData.PARENTBOMONIKER);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("PARENTBOMONIKER");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("PARENTBOMONIKER");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                case "PRODUCTFAMILY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.PRODUCTFAMILY)) {
                            _agencyKeywordBaseData.SetDirty("PRODUCTFAMILY");
                            _agencyKeywordBaseData.PRODUCTFAMILY = (System.String)value;
                            InternalOnPropertyChanged("PRODUCTFAMILY", _agencyKeywordBaseData.PRODUCTFAMILY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("PRODUCTFAMILY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("PRODUCTFAMILY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                case "PROPERTY": {
                    if (this.CanAutoLoad(name)) {
                        LoadByKey();
                    }
                    if (value is System.String) {
                        if (((System.String)value != _agencyKeywordBaseData.PROPERTY)) {
                            _agencyKeywordBaseData.SetDirty("PROPERTY");
                            _agencyKeywordBaseData.PROPERTY = (System.String)value;
                            InternalOnPropertyChanged("PROPERTY", _agencyKeywordBaseData.PROPERTY);
                        }
                        // Always set notNull so datastore agrees with IsNull.
                        if (IsEmptyValue(value)) {
                            _agencyKeywordBaseData.SetNull("PROPERTY");
                        }
                        else {
                            _agencyKeywordBaseData.SetNotNull("PROPERTY");
                        }
                    }
                    else {
                        ret = new Result(ComponentErrorList.Component_ErrorInvalidValue, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", Convert.ToString(value)));
                    }
                    break;
                } 
                default: {
                    ret = base.SetDataValue(name, value);
                    break;
                }
            } // end switch statement.
            return ret;
        }

        public override void SetDefaultValues() {
            _agencyKeywordBaseData.ADDBY = NullDefault.StringDefault;
            _agencyKeywordBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _agencyKeywordBaseData.AGENCYKEYWORDKEY = NullDefault.IntDefault;
            _agencyKeywordBaseData.AGENCYOBJECT = NullDefault.StringDefault;
            _agencyKeywordBaseData.KEYWORDKEY = NullDefault.IntDefault;
            _agencyKeywordBaseData.MODBY = NullDefault.StringDefault;
            _agencyKeywordBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _agencyKeywordBaseData.PARENTBOMONIKER = NullDefault.StringDefault;
            _agencyKeywordBaseData.PRODUCTFAMILY = NullDefault.StringDefault;
            _agencyKeywordBaseData.PROPERTY = NullDefault.StringDefault;

            base.SetDefaultValues();
        }

        private static object m_SchemaTableSync = new object();
    }
}
