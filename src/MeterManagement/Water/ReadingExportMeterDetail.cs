/*
 * Maps one row of the READINGEXPORTMETERDETAIL table: one meter of an exported route, with the
 * exception the reader entered and an unhandled-exception text. Each ReadingExportMeterDetail
 * keeps its seven column values in a nested data object whose fields, column indexes, copy
 * routine, defaults and schema columns all list the same seven columns in the same alphabetical
 * order. Each item links up to its route detail through ROUTEDETAILKEY and to its water meter
 * through ASSETKEY. The collection class shares the table, key column and schema with the item
 * class but registers only the route-detail link.
 */
using System;
using System.Runtime.Serialization;
using Welririx.AssetManagement.Water;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.MeterManagement.Water
{
	/// <summary>
	/// One meter of an exported route (READINGEXPORTMETERDETAIL), with its exceptions.
	/// </summary>
	[Serializable]
	public class ReadingExportMeterDetail : Component, IReadingExportMeterDetail
	{
		/// <summary>
		/// Registers the table, the METERDETAILKEY key column and the two parent links before
		/// SetDefaultValues, so that every column starts at its null default rather than at the CLR
		/// default.
		/// </summary>
		public ReadingExportMeterDetail()
		{
			m_sTableName = "READINGEXPORTMETERDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "METERDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEDETAILKEY", "ROUTEDETAILKEY", "READINGEXPORTROUTEDETAIL"));
			this.ParentLinkages.Add(new DBParentLinkage("ASSETKEY", "ASSETKEY", "WATERMETER"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// A constructor chained to the base deserializing constructor does not run the
		/// parameterless one, so the same table, key and parent-link setup is repeated here.
		/// </summary>
		public ReadingExportMeterDetail(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTMETERDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "METERDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEDETAILKEY", "ROUTEDETAILKEY", "READINGEXPORTROUTEDETAIL"));
			this.ParentLinkages.Add(new DBParentLinkage("ASSETKEY", "ASSETKEY", "WATERMETER"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class ReadingExportMeterDetailData : ComponentData<ReadingExportMeterDetailData>
		{
			public int ASSETKEY;
			public int METERDETAILKEY;
			public string MODBY;
			public DateTime MODDTTM;
			public int ROUTEDETAILKEY;
			public string UNHANDLEDEXCEPTIONDESC;
			public int USEREXCEPTION;

			/// <summary>
			/// The 7 passed to the base matches the seven column fields below and the indexes 0 to
			/// 6 returned by GetColumnIndex.
			/// </summary>
			public ReadingExportMeterDetailData() : base(7) { }

			/// <summary>
			/// The name is upper-cased before the match, so "routeDetailKey" gives 4 and an unknown
			/// name such as "METERKEY" gives -1; adding a column means updating this switch, Copy,
			/// SetDefaultValues and the schema together.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "ASSETKEY": return 0;
					case "METERDETAILKEY": return 1;
					case "MODBY": return 2;
					case "MODDTTM": return 3;
					case "ROUTEDETAILKEY": return 4;
					case "UNHANDLEDEXCEPTIONDESC": return 5;
					case "USEREXCEPTION": return 6;
				}
				return -1;
			}

			/// <summary>
			/// Copies every field one by one; a field left out here would keep its old value in the
			/// target.
			/// </summary>
			protected override void Copy(ReadingExportMeterDetailData from, ReadingExportMeterDetailData to)
			{
				to.ASSETKEY = from.ASSETKEY;
				to.METERDETAILKEY = from.METERDETAILKEY;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.ROUTEDETAILKEY = from.ROUTEDETAILKEY;
				to.UNHANDLEDEXCEPTIONDESC = from.UNHANDLEDEXCEPTIONDESC;
				to.USEREXCEPTION = from.USEREXCEPTION;
			}
		}

		/// <summary>
		/// Each instance owns its own data object, and UnderlyingDataStore returns it.
		/// </summary>
		private ReadingExportMeterDetailData _meterDetailData = new ReadingExportMeterDetailData();
		/// <summary>
		/// Static, so one schema is built and then shared by every instance of this class.
		/// </summary>
		protected static SchemaTable m_SchemaTable;

		public virtual int MeterDetailKey
		{
			// Reads the field directly, while the other column properties go through GetColumn;
			// every setter goes through SetColumn.
			get { return _meterDetailData.METERDETAILKEY; }
			set { SetColumn("METERDETAILKEY", value); }
		}

		/// <summary>The exception code the reader entered; above 1 marks an exception meter.</summary>
		public virtual int UserException
		{
			get { return GetColumn<int>("USEREXCEPTION"); }
			set { SetColumn("USEREXCEPTION", value); }
		}

		public virtual string UnHandledExceptionDesc
		{
			get { return GetColumn<string>("UNHANDLEDEXCEPTIONDESC"); }
			set { SetColumn("UNHANDLEDEXCEPTIONDESC", value); }
		}

		public virtual IReadingExportRouteDetail ReadingExportRouteDetail
		{
			// The route detail is found through this row's ROUTEDETAILKEY; the water meter below
			// is found the same way through ASSETKEY.
			get { return (IReadingExportRouteDetail)GetReference("Welririx.MeterManagement.Water.ReadingExportRouteDetail", "ReadingExportRouteDetail", "ROUTEDETAILKEY"); }
			set { SetReference("Welririx.MeterManagement.Water.ReadingExportRouteDetail", "ReadingExportRouteDetail", "ROUTEDETAILKEY", value); }
		}

		public virtual IWaterMeter WaterMeter
		{
			get { return (IWaterMeter)GetReference("Welririx.AssetManagement.Water.WaterMeter", "WaterMeter", "ASSETKEY"); }
			set { SetReference("Welririx.AssetManagement.Water.WaterMeter", "WaterMeter", "ASSETKEY", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _meterDetailData; } }

		public override void SetDefaultValues()
		{
			_meterDetailData.ASSETKEY = NullDefault.IntDefault;
			_meterDetailData.METERDETAILKEY = NullDefault.IntDefault;
			_meterDetailData.MODBY = NullDefault.StringDefault;
			_meterDetailData.MODDTTM = NullDefault.DateTimeDefault;
			_meterDetailData.ROUTEDETAILKEY = NullDefault.IntDefault;
			_meterDetailData.UNHANDLEDEXCEPTIONDESC = NullDefault.StringDefault;
			_meterDetailData.USEREXCEPTION = NullDefault.IntDefault;
		}

		/// <summary>
		/// On the first call, the schemas of the route detail and the water meter are built first
		/// so that the two foreign keys can refer to them. Later calls return the cached table, and
		/// the result is always Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable routeDetail, meter;
				Water.ReadingExportRouteDetail.GetSchemaTable(out routeDetail);
				Welririx.AssetManagement.Water.WaterMeter.GetSchemaTable(out meter);
				SchemaTable t = new SchemaTable { Name = "READINGEXPORTMETERDETAIL", Owner = "Welririx", CommonID = "ReadingExportMeterDetail", ProductFamily = "MeterManagement.Water", HasNullRec = true, Moniker = "Welririx.MeterManagement.Water.ReadingExportMeterDetail", TableType = TableType.Table };
				t.AddForeignKey("ASSETKEY", "WaterMeter", meter);
				// The trailing "PRIMARY" marks the key column; the fifth argument is the default,
				// which is "0" for USEREXCEPTION.
				t.AddColumn("METERDETAILKEY", "MeterDetailKey", "I", 0, "", "PRIMARY");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddForeignKey("ROUTEDETAILKEY", "ReadingExportRouteDetail", routeDetail);
				t.AddColumn("UNHANDLEDEXCEPTIONDESC", "UnHandledExceptionDesc", "V", 200, "");
				t.AddColumn("USEREXCEPTION", "UserException", "I", 0, "0");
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

	/// <summary>
	/// The meter details of an exported route.
	/// </summary>
	[Serializable]
	public class ReadingExportMeterDetailCollection : ComponentCollection
	{
		/// <summary>
		/// Only the route-detail parent link is registered here, unlike the item class, which also
		/// links to the water meter.
		/// </summary>
		public ReadingExportMeterDetailCollection()
		{
			m_sTableName = "READINGEXPORTMETERDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "METERDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEDETAILKEY", "ROUTEDETAILKEY", "READINGEXPORTROUTEDETAIL"));
		}

		public ReadingExportMeterDetailCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTMETERDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "METERDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEDETAILKEY", "ROUTEDETAILKEY", "READINGEXPORTROUTEDETAIL"));
		}

		private ReadingExportMeterDetail.ReadingExportMeterDetailData _meterDetailData = new ReadingExportMeterDetail.ReadingExportMeterDetailData();

		protected override string ChildMoniker
		{
			// The full type name of the component that each item of this collection is.
			get { return "Welririx.MeterManagement.Water.ReadingExportMeterDetail"; }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _meterDetailData; } }

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return ReadingExportMeterDetail.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return ReadingExportMeterDetail.GetSchemaTable(out oTable);
		}
	}
}
