/*
 * Maps one row of AGENCYVARIABLES: a name, an integer type code and a value kept as text. The
 * value can be read as an int, a double or a DateTime on request. The properties go through
 * GetColumn and SetColumn, so reading any column but the key loads the row of a newly set key.
 * CheckAllRequired adds the checks that Add and Update run before writing, and GetSchemaTable
 * describes a plain table with a unique NAME.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.AgencyVariables
{
	/// <summary>
	/// A named value the agency sets (AGENCYVARIABLES), held as text and read as its VariableType.
	/// </summary>
	[Serializable]
	public class AgencyVariables : Component, IAgencyVariables
	{
		public AgencyVariables()
		{
			m_sTableName = "AGENCYVARIABLES";
			// No ID columns are registered, so LoadByID on this type falls back to LoadByKey even
			// though NAME is unique.
			this.KeyColumns.Add(new DBRef(m_sTableName, "VARIABLEKEY"));
			this.SetDefaultValues();
		}

		public AgencyVariables(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "AGENCYVARIABLES";
			this.KeyColumns.Add(new DBRef(m_sTableName, "VARIABLEKEY"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class AgencyVariablesData : ComponentData<AgencyVariablesData>
		{
			public string MODBY;
			public DateTime MODDTTM;
			public string NAME;
			public int TYPE;
			public string VALUE;
			public int VARIABLEKEY;

			public AgencyVariablesData() : base(6) { }

			/// <summary>
			/// Field and index order here is alphabetical, not the order of the schema's primary
			/// key; matching ignores case, and -1 lets FillFrom and Stamp skip columns this record
			/// lacks.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "MODBY": return 0;
					case "MODDTTM": return 1;
					case "NAME": return 2;
					case "TYPE": return 3;
					case "VALUE": return 4;
					case "VARIABLEKEY": return 5;
				}
				return -1;
			}

			protected override void Copy(AgencyVariablesData from, AgencyVariablesData to)
			{
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.NAME = from.NAME;
				to.TYPE = from.TYPE;
				to.VALUE = from.VALUE;
				to.VARIABLEKEY = from.VARIABLEKEY;
			}
		}

		private AgencyVariablesData _agencyVariablesData = new AgencyVariablesData();
		protected static SchemaTable m_SchemaTable;

		public virtual int VariableKey
		{
			get { return _agencyVariablesData.VARIABLEKEY; }
			set { SetColumn("VARIABLEKEY", value); }
		}

		public virtual string Name
		{
			get { return GetColumn<string>("NAME"); }
			set { SetColumn("NAME", value); }
		}

		public virtual VariableType Type
		{
			// C# keeps any int cast to an enum, so a stored code outside 1 to 4 reads back as an
			// unnamed VariableType.
			get { return (VariableType)GetColumn<int>("TYPE"); }
			// Stored as its number: VariableType.String is written as 4.
			set { SetColumn("TYPE", (int)value); }
		}

		/// <summary>The value as stored, in the invariant culture.</summary>
		public virtual string ValueAsString
		{
			get { return GetColumn<string>("VALUE"); }
			set { SetColumn("VALUE", value); }
		}

		public int ValueAsInt
		{
			// None of the three readers checks Type; each converts ValueAsString whatever the type
			// code says.
			get { return Converter.CastToInt(ValueAsString); }
		}

		public double ValueAsFloat
		{
			get { return Converter.CastToDouble(ValueAsString); }
		}

		public DateTime ValueAsDateTime
		{
			// Text that DateTime.Parse cannot read in the invariant culture makes this getter
			// throw FormatException.
			get { return DateTime.Parse(ValueAsString, CultureInfo.InvariantCulture); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _agencyVariablesData; } }

		public override void SetDefaultValues()
		{
			_agencyVariablesData.MODBY = NullDefault.StringDefault;
			_agencyVariablesData.MODDTTM = NullDefault.DateTimeDefault;
			_agencyVariablesData.NAME = NullDefault.StringDefault;
			_agencyVariablesData.TYPE = NullDefault.IntDefault;
			_agencyVariablesData.VALUE = NullDefault.StringDefault;
			_agencyVariablesData.VARIABLEKEY = NullDefault.IntDefault;
		}

		protected override Result CheckAllRequired()
		{
			// Starts from the base result so its errors are kept. Both checks run, so a record
			// missing both name and type reports two errors. Validate runs this before Add and
			// Update, and a result that isn't a success stops the write.
			Result r = base.CheckAllRequired();
			if (IsNull("NAME")) r = r.Add(new Result(9360000, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "Name", "AgencyVariables")));
			// SetColumn marks TYPE null when IsEmptyValue finds it equal to
			// NullDefault.IntDefault, which is also the value SetDefaultValues gives it.
			if (IsNull("TYPE")) r = r.Add(new Result(9360001, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", "Type", "AgencyVariables")));
			return r;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				// Declared as TableType.Table, unlike the billing tables, and with no foreign
				// keys, so no other schema is fetched first.
				SchemaTable t = new SchemaTable { Name = "AGENCYVARIABLES", Owner = "Welririx", CommonID = "AgencyVariables", ProductFamily = "Core.AgencyVariables", HasNullRec = true, Moniker = "Welririx.Core.AgencyVariables.AgencyVariables", TableType = TableType.Table };
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddColumn("NAME", "Name", "V", 64, "", "UNIQUE");
				t.AddColumn("TYPE", "Type", "I", 0, "0");
				t.AddColumn("VALUE", "Value", "V", 255, "");
				t.AddColumn("VARIABLEKEY", "VariableKey", "I", 0, "", "PRIMARY");
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}
}
