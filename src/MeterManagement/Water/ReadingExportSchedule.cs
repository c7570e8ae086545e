/*
 * Maps two database tables for water meter reading exports onto components. The schedule row holds
 * a name and a flag for leaving out exception meters, and each activity row is one export run on a
 * date, linked to its schedule by SCHEDULEKEY. Each class keeps its values in a nested data object
 * with fixed column indices, and mostly reads and writes them by column name through GetColumn and
 * SetColumn. Each class builds its table schema once and caches it in a static field. The activity
 * schema pulls in the schedule schema to declare its foreign key, so building the activity schema
 * also builds the schedule's if it is not cached yet.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.MeterManagement.Water
{
	/// <summary>
	/// How reading exports run (READINGEXPORTSCHEDULE), e.g. whether exception meters are left out.
	/// </summary>
	[Serializable]
	public class ReadingExportSchedule : Component, IReadingExportSchedule
	{
		/// <summary>
		/// Sets the table name before adding the key column, because the DBRef is built from
		/// m_sTableName, and then puts every field at its default.
		/// </summary>
		public ReadingExportSchedule()
		{
			m_sTableName = "READINGEXPORTSCHEDULE";
			this.KeyColumns.Add(new DBRef(m_sTableName, "SCHEDULEKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Runs on deserialization: after the base constructor it repeats the same table and key
		/// setup as the plain constructor, then calls SetDefaultValues.
		/// </summary>
		public ReadingExportSchedule(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTSCHEDULE";
			this.KeyColumns.Add(new DBRef(m_sTableName, "SCHEDULEKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Holds the five column values as public fields; the indices in GetColumnIndex, the count
		/// given to the base constructor and the fields copied in Copy must all agree.
		/// </summary>
		[Serializable]
		public class ReadingExportScheduleData : ComponentData<ReadingExportScheduleData>
		{
			public bool EXCLUDEEXCEPTIONMETERS;
			public string MODBY;
			public DateTime MODDTTM;
			public string NAME;
			public int SCHEDULEKEY;

			/// <summary>
			/// The 5 is the column count, one per field, matching indices 0 to 4 in GetColumnIndex.
			/// </summary>
			public ReadingExportScheduleData() : base(5) { }

			public override int GetColumnIndex(string name)
			{
				// The name is upper-cased first, so lookup ignores case: "name" and "Name" both
				// give 3, and an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "EXCLUDEEXCEPTIONMETERS": return 0;
					case "MODBY": return 1;
					case "MODDTTM": return 2;
					case "NAME": return 3;
					case "SCHEDULEKEY": return 4;
				}
				return -1;
			}

			/// <summary>
			/// Copies every column field; a field added to the class must be added here too, or
			/// copies will lose its value.
			/// </summary>
			protected override void Copy(ReadingExportScheduleData from, ReadingExportScheduleData to)
			{
				to.EXCLUDEEXCEPTIONMETERS = from.EXCLUDEEXCEPTIONMETERS;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.NAME = from.NAME;
				to.SCHEDULEKEY = from.SCHEDULEKEY;
			}
		}

		/// <summary>
		/// The per-instance store that UnderlyingDataStore returns and SetDefaultValues fills.
		/// </summary>
		private ReadingExportScheduleData _scheduleData = new ReadingExportScheduleData();
		/// <summary>
		/// Static, so once GetSchemaTable has built the schema, one object is shared by all
		/// instances.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		public virtual int ScheduleKey
		{
			// Reads the key straight from the data object, while Name and IsExcludeExceptionMeters
			// go through GetColumn.
			get { return _scheduleData.SCHEDULEKEY; }
			set { SetColumn("SCHEDULEKEY", value); }
		}

		public virtual string Name
		{
			get { return GetColumn<string>("NAME"); }
			set { SetColumn("NAME", value); }
		}

		public virtual bool IsExcludeExceptionMeters
		{
			get { return GetColumn<bool>("EXCLUDEEXCEPTIONMETERS"); }
			set { SetColumn("EXCLUDEEXCEPTIONMETERS", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _scheduleData; } }

		/// <summary>
		/// Puts the flag at false and every other column at the NullDefault of its type.
		/// </summary>
		public override void SetDefaultValues()
		{
			_scheduleData.EXCLUDEEXCEPTIONMETERS = false;
			_scheduleData.MODBY = NullDefault.StringDefault;
			_scheduleData.MODDTTM = NullDefault.DateTimeDefault;
			_scheduleData.NAME = NullDefault.StringDefault;
			_scheduleData.SCHEDULEKEY = NullDefault.IntDefault;
		}

		/// <summary>
		/// Builds the schema only on the first call and caches it; every later call hands back the
		/// same object, and the method always returns Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable t = new SchemaTable { Name = "READINGEXPORTSCHEDULE", Owner = "Welririx", CommonID = "ReadingExportSchedule", ProductFamily = "MeterManagement.Water", HasNullRec = true, Moniker = "Welririx.MeterManagement.Water.ReadingExportSchedule", TableType = TableType.Table };
				t.AddColumn("EXCLUDEEXCEPTIONMETERS", "IsExcludeExceptionMeters", "B", 0, "0");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddColumn("NAME", "Name", "V", 64, "");
				// SCHEDULEKEY is marked PRIMARY, the same column the constructors register in
				// KeyColumns.
				t.AddColumn("SCHEDULEKEY", "ScheduleKey", "I", 0, "", "PRIMARY");
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		/// <summary>
		/// Lets base-class code reach the static schema through an instance.
		/// </summary>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}

	/// <summary>
	/// One run of a reading export (READINGEXPORTACTIVITY) under its schedule.
	/// </summary>
	[Serializable]
	public class ReadingExportActivity : Component, IReadingExportActivity
	{
		/// <summary>
		/// Besides the key, registers SCHEDULEKEY as the link to the parent READINGEXPORTSCHEDULE
		/// row.
		/// </summary>
		public ReadingExportActivity()
		{
			m_sTableName = "READINGEXPORTACTIVITY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "READINGEXPORTACTIVITYKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("SCHEDULEKEY", "SCHEDULEKEY", "READINGEXPORTSCHEDULE"));
			this.SetDefaultValues();
		}

		public ReadingExportActivity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTACTIVITY";
			this.KeyColumns.Add(new DBRef(m_sTableName, "READINGEXPORTACTIVITYKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("SCHEDULEKEY", "SCHEDULEKEY", "READINGEXPORTSCHEDULE"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Five columns. SCHEDULEKEY, the parent schedule's key, has no property of its own and is
		/// reached through the ReadingExportSchedule reference.
		/// </summary>
		[Serializable]
		public class ReadingExportActivityData : ComponentData<ReadingExportActivityData>
		{
			public DateTime EXPORTDATE;
			public string MODBY;
			public DateTime MODDTTM;
			public int READINGEXPORTACTIVITYKEY;
			public int SCHEDULEKEY;

			public ReadingExportActivityData() : base(5) { }

			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "EXPORTDATE": return 0;
					case "MODBY": return 1;
					case "MODDTTM": return 2;
					case "READINGEXPORTACTIVITYKEY": return 3;
					case "SCHEDULEKEY": return 4;
				}
				return -1;
			}

			protected override void Copy(ReadingExportActivityData from, ReadingExportActivityData to)
			{
				to.EXPORTDATE = from.EXPORTDATE;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.READINGEXPORTACTIVITYKEY = from.READINGEXPORTACTIVITYKEY;
				to.SCHEDULEKEY = from.SCHEDULEKEY;
			}
		}

		private ReadingExportActivityData _activityData = new ReadingExportActivityData();
		protected static SchemaTable m_SchemaTable;

		public virtual int ReadingExportActivityKey
		{
			get { return _activityData.READINGEXPORTACTIVITYKEY; }
			set { SetColumn("READINGEXPORTACTIVITYKEY", value); }
		}

		public virtual DateTime ExportDate
		{
			get { return GetColumn<DateTime>("EXPORTDATE"); }
			set { SetColumn("EXPORTDATE", value); }
		}

		public virtual IReadingExportSchedule ReadingExportSchedule
		{
			// The getter resolves the schedule from this row's SCHEDULEKEY, and the setter passes
			// the given schedule to SetReference with the same column.
			get { return (IReadingExportSchedule)GetReference("Welririx.MeterManagement.Water.ReadingExportSchedule", "ReadingExportSchedule", "SCHEDULEKEY"); }
			set { SetReference("Welririx.MeterManagement.Water.ReadingExportSchedule", "ReadingExportSchedule", "SCHEDULEKEY", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _activityData; } }

		/// <summary>
		/// Every column, the export date included, starts at the NullDefault of its type.
		/// </summary>
		public override void SetDefaultValues()
		{
			_activityData.EXPORTDATE = NullDefault.DateTimeDefault;
			_activityData.MODBY = NullDefault.StringDefault;
			_activityData.MODDTTM = NullDefault.DateTimeDefault;
			_activityData.READINGEXPORTACTIVITYKEY = NullDefault.IntDefault;
			_activityData.SCHEDULEKEY = NullDefault.IntDefault;
		}

		/// <summary>
		/// The schedule schema is fetched first because AddForeignKey needs it to describe the
		/// SCHEDULEKEY column.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable schedule;
				Water.ReadingExportSchedule.GetSchemaTable(out schedule);
				SchemaTable t = new SchemaTable { Name = "READINGEXPORTACTIVITY", Owner = "Welririx", CommonID = "ReadingExportActivity", ProductFamily = "MeterManagement.Water", HasNullRec = true, Moniker = "Welririx.MeterManagement.Water.ReadingExportActivity", TableType = TableType.Table };
				// EXPORTDATE defaults to the expression GETDATE() rather than a literal, unlike
				// the other columns here.
				t.AddColumn("EXPORTDATE", "ExportDate", "T", 0, "GETDATE()");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddColumn("READINGEXPORTACTIVITYKEY", "ReadingExportActivityKey", "I", 0, "", "PRIMARY");
				// SCHEDULEKEY is declared only as a foreign key to the schedule table, not through
				// AddColumn.
				t.AddForeignKey("SCHEDULEKEY", "ReadingExportSchedule", schedule);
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
