/*
 * Maps one METERREADING row, a dated register reading of a water meter, onto a component whose
 * column values live in the nested MeterReadingData store, and answers the bound queries of
 * IMeterReading. Properties read and write by column name through GetColumn and SetColumn, and
 * MeterReadingData resolves those names to indices. The six bound methods differ only in the
 * column and in the sign of the percent, and all of them delegate to Bound, which queries the
 * stored readings directly. The schema is built once and cached, after WaterMeter's, because the
 * ASSETKEY foreign key needs it.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
	/// <summary>
	/// A stored reading of a water meter (METERREADING): its register values on a date. It also
	/// computes the bounds of a meter's next expected reading from its stored readings.
	/// </summary>
	[Serializable]
	public class MeterReading : Component, IMeterReading
	{
		public MeterReading()
		{
			m_sTableName = "METERREADING";
			// READINGKEY identifies the row; the parent linkage ties ASSETKEY to the WATERMETER
			// row with the same key.
			this.KeyColumns.Add(new DBRef(m_sTableName, "READINGKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ASSETKEY", "ASSETKEY", "WATERMETER"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Repeats the default constructor's setup after base deserialization, so both constructors
		/// give the same table, key and parent link.
		/// </summary>
		public MeterReading(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "METERREADING";
			this.KeyColumns.Add(new DBRef(m_sTableName, "READINGKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ASSETKEY", "ASSETKEY", "WATERMETER"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class MeterReadingData : ComponentData<MeterReadingData>
		{
			public int ASSETKEY;
			public double HIGHREGREADING;
			public double LOWREGREADING;
			public string MODBY;
			public DateTime MODDTTM;
			public double READING;
			public DateTime READINGDATE;
			public int READINGKEY;

			/// <summary>
			/// 8 equals the number of fields and of the indices 0 to 7 below; a new column needs
			/// this count, the switch, Copy, SetDefaultValues and GetSchemaTable changed together.
			/// </summary>
			public MeterReadingData() : base(8) { }

			public override int GetColumnIndex(string name)
			{
				// Names are upper-cased first, so lookups ignore case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "ASSETKEY": return 0;
					case "HIGHREGREADING": return 1;
					case "LOWREGREADING": return 2;
					case "MODBY": return 3;
					case "MODDTTM": return 4;
					case "READING": return 5;
					case "READINGDATE": return 6;
					case "READINGKEY": return 7;
				}
				return -1;
			}

			protected override void Copy(MeterReadingData from, MeterReadingData to)
			{
				to.ASSETKEY = from.ASSETKEY;
				to.HIGHREGREADING = from.HIGHREGREADING;
				to.LOWREGREADING = from.LOWREGREADING;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.READING = from.READING;
				to.READINGDATE = from.READINGDATE;
				to.READINGKEY = from.READINGKEY;
			}
		}

		private MeterReadingData _meterReadingData = new MeterReadingData();
		protected static SchemaTable m_SchemaTable;

		public virtual int ReadingKey
		{
			get { return _meterReadingData.READINGKEY; }
			set { SetColumn("READINGKEY", value); }
		}

		public virtual int AssetKey
		{
			get { return GetColumn<int>("ASSETKEY"); }
			set { SetColumn("ASSETKEY", value); }
		}

		public virtual DateTime ReadingDate
		{
			get { return GetColumn<DateTime>("READINGDATE"); }
			set { SetColumn("READINGDATE", value); }
		}

		public virtual double Reading
		{
			get { return GetColumn<double>("READING"); }
			set { SetColumn("READING", value); }
		}

		public virtual double HighRegReading
		{
			get { return GetColumn<double>("HIGHREGREADING"); }
			set { SetColumn("HIGHREGREADING", value); }
		}

		public virtual double LowRegReading
		{
			get { return GetColumn<double>("LOWREGREADING"); }
			set { SetColumn("LOWREGREADING", value); }
		}

		#region Reading bounds

		public double GetMinimumHighRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			// A minimum passes the percent negated, so 10 narrows the expected usage to 90
			// percent, while the matching maximum widens it to 110 percent.
			return Bound("HIGHREGREADING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, -p_nPercent, p_bFromLastReading);
		}

		public double GetMaximumHighRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			return Bound("HIGHREGREADING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, p_nPercent, p_bFromLastReading);
		}

		public double GetMinimumLowRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			return Bound("LOWREGREADING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, -p_nPercent, p_bFromLastReading);
		}

		public double GetMaximumLowRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			return Bound("LOWREGREADING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, p_nPercent, p_bFromLastReading);
		}

		public double GetMinimumReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			return Bound("READING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, -p_nPercent, p_bFromLastReading);
		}

		public double GetMaximumReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading)
		{
			return Bound("READING", p_nAssetKey, p_nDaysBefore, p_nDaysAfter, p_nPercent, p_bFromLastReading);
		}

		/// <summary>
		/// The meter's readings dated from daysBefore days before today to daysAfter days after give
		/// its average usage per reading; the expected usage is that average narrowed (negative
		/// percent) or widened by the percent. From the last reading, the bound is that reading
		/// plus the expected usage; otherwise it is the usage alone. No reading gives 0.
		/// </summary>
		private double Bound(string column, int assetKey, int daysBefore, int daysAfter, int percent, bool fromLastReading)
		{
			// Only the date part is kept, so the window starts at midnight daysBefore days back.
			DateTime today = ServerApplication.GetDateNow().Date;
			// The upper limit is midnight after the day daysAfter days ahead, so that whole day
			// counts, and with 0 today is included. column is always one of the three names passed
			// in by the public methods. Rows are ordered by date and then by key, so the first and
			// last rows are the earliest and the latest reading.
			DataTable t = Provider.Fill("SELECT " + column + " FROM METERREADING WHERE ASSETKEY = @p0 AND READINGDATE >= @p1 AND READINGDATE < @p2 ORDER BY READINGDATE, READINGKEY",
				new object[] { assetKey, today.AddDays(-daysBefore), today.AddDays(daysAfter + 1) });
			int n = t.Rows.Count;
			if (n == 0) return 0;
			double first = Convert.ToDouble(t.Rows[0][0]);
			double last = Convert.ToDouble(t.Rows[n - 1][0]);
			// This is the average change per interval between readings: readings 100, 130 and 160
			// give (160 - 100) / 2 = 30. A single reading gives 0, so the bound is that reading
			// itself, or 0.
			double usage = n > 1 ? (last - first) / (n - 1) : 0;
			// With percent 10, 30 * 110 / 100 = 33, so from the last reading the maximum is 160 +
			// 33 = 193; with -10 it is 30 * 90 / 100 = 27, and the minimum is 187.
			double expected = usage * (100 + percent) / 100;
			// Math.Round to two decimals uses its default midpoint rounding, which rounds to even.
			return Math.Round(fromLastReading ? last + expected : expected, 2);
		}

		#endregion

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _meterReadingData; } }

		public override void SetDefaultValues()
		{
			// Every field starts at the NullDefault value of its type, not at the column defaults
			// declared in GetSchemaTable.
			_meterReadingData.ASSETKEY = NullDefault.IntDefault;
			_meterReadingData.HIGHREGREADING = NullDefault.DoubleDefault;
			_meterReadingData.LOWREGREADING = NullDefault.DoubleDefault;
			_meterReadingData.MODBY = NullDefault.StringDefault;
			_meterReadingData.MODDTTM = NullDefault.DateTimeDefault;
			_meterReadingData.READING = NullDefault.DoubleDefault;
			_meterReadingData.READINGDATE = NullDefault.DateTimeDefault;
			_meterReadingData.READINGKEY = NullDefault.IntDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// The table is built on the first call and shared by all instances through the static
			// field; later calls return the same object.
			if (m_SchemaTable == null)
			{
				SchemaTable meter;
				WaterMeter.GetSchemaTable(out meter);
				SchemaTable t = new SchemaTable { Name = "METERREADING", Owner = "Welririx", CommonID = "MeterReading", ProductFamily = "AssetManagement.Water", HasNullRec = true, Moniker = "Welririx.AssetManagement.Water.MeterReading", TableType = TableType.Table };
				t.AddForeignKey("ASSETKEY", "WaterMeter", meter);
				t.AddColumn("HIGHREGREADING", "HighRegReading", "D", 0, "0");
				t.AddColumn("LOWREGREADING", "LowRegReading", "D", 0, "0");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddColumn("READING", "Reading", "D", 0, "0");
				// The database default of READINGDATE is GETDATE(), the current date and time; the
				// three numeric readings default to 0.
				t.AddColumn("READINGDATE", "ReadingDate", "T", 0, "GETDATE()");
				t.AddColumn("READINGKEY", "ReadingKey", "I", 0, "", "PRIMARY");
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
