/*
 * Maps a WATERMETER row, a meter asset with a number and a location linked to a route by ROUTEKEY,
 * onto a component, and provides WaterMeterCollection for loading several meters at once. Stored
 * columns go through GetColumn and SetColumn, backed by the nested WaterMeterData, and the route
 * comes back as a referenced component. The six Min/Max reading properties are plain
 * auto-properties held only on the object, outside both the data store and the schema. The
 * collection shares WaterMeter's row layout and schema and filters by ROUTEKEY.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.AssetManagement.Water
{
	/// <summary>
	/// A water meter asset (WATERMETER) on a reading route. The Min/Max reading bounds are not
	/// stored: a reading export computes them from the meter's readings.
	/// </summary>
	[Serializable]
	public class WaterMeter : Component, IWaterMeter
	{
		public WaterMeter()
		{
			m_sTableName = "WATERMETER";
			// ASSETKEY is the key; the linkage ties ROUTEKEY to the ROUTE row with the same key.
			this.KeyColumns.Add(new DBRef(m_sTableName, "ASSETKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
			this.SetDefaultValues();
		}

		public WaterMeter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "WATERMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ASSETKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class WaterMeterData : ComponentData<WaterMeterData>
		{
			public int ASSETKEY;
			public string LOCATION;
			public string METERNUMBER;
			public string MODBY;
			public DateTime MODDTTM;
			public int ROUTEKEY;

			/// <summary>
			/// 6 equals the six fields and the indices 0 to 5; this count, the switch, Copy,
			/// SetDefaultValues and GetSchemaTable change together.
			/// </summary>
			public WaterMeterData() : base(6) { }

			public override int GetColumnIndex(string name)
			{
				// Names are upper-cased first, so lookups ignore case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "ASSETKEY": return 0;
					case "LOCATION": return 1;
					case "METERNUMBER": return 2;
					case "MODBY": return 3;
					case "MODDTTM": return 4;
					case "ROUTEKEY": return 5;
				}
				return -1;
			}

			protected override void Copy(WaterMeterData from, WaterMeterData to)
			{
				to.ASSETKEY = from.ASSETKEY;
				to.LOCATION = from.LOCATION;
				to.METERNUMBER = from.METERNUMBER;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.ROUTEKEY = from.ROUTEKEY;
			}
		}

		private WaterMeterData _waterMeterData = new WaterMeterData();
		protected static SchemaTable m_SchemaTable;

		public virtual int AssetKey
		{
			get { return _waterMeterData.ASSETKEY; }
			set { SetColumn("ASSETKEY", value); }
		}

		public virtual string MeterNumber
		{
			get { return GetColumn<string>("METERNUMBER"); }
			set { SetColumn("METERNUMBER", value); }
		}

		public virtual string Location
		{
			get { return GetColumn<string>("LOCATION"); }
			set { SetColumn("LOCATION", value); }
		}

		public virtual Welririx.MeterManagement.Water.IRoute Route
		{
			// GetReference resolves ROUTEKEY to a Route component by its moniker, which is cast to
			// the route interface; the setter uses the same moniker, property name and column.
			get { return (Welririx.MeterManagement.Water.IRoute)GetReference("Welririx.MeterManagement.Water.Route", "Route", "ROUTEKEY"); }
			set { SetReference("Welririx.MeterManagement.Water.Route", "Route", "ROUTEKEY", value); }
		}

		/// <summary>
		/// These are not columns, since WaterMeterData has no field for them; their values stay on
		/// this object only and start at 0.
		/// </summary>
		public double MinHighRegReading { get; set; }
		public double MaxHighRegReading { get; set; }
		public double MinLowRegReading { get; set; }
		public double MaxLowRegReading { get; set; }
		public double MinReading { get; set; }
		public double MaxReading { get; set; }

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _waterMeterData; } }

		public override void SetDefaultValues()
		{
			_waterMeterData.ASSETKEY = NullDefault.IntDefault;
			_waterMeterData.LOCATION = NullDefault.StringDefault;
			_waterMeterData.METERNUMBER = NullDefault.StringDefault;
			_waterMeterData.MODBY = NullDefault.StringDefault;
			_waterMeterData.MODDTTM = NullDefault.DateTimeDefault;
			_waterMeterData.ROUTEKEY = NullDefault.IntDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// Built once and cached; Route's schema is fetched first because the ROUTEKEY foreign
			// key refers to it.
			if (m_SchemaTable == null)
			{
				SchemaTable route;
				Welririx.MeterManagement.Water.Route.GetSchemaTable(out route);
				SchemaTable t = new SchemaTable { Name = "WATERMETER", Owner = "Welririx", CommonID = "WaterMeter", ProductFamily = "AssetManagement.Water", HasNullRec = true, Moniker = "Welririx.AssetManagement.Water.WaterMeter", TableType = TableType.PrimaryObject };
				t.AddColumn("ASSETKEY", "AssetKey", "I", 0, "", "PRIMARY");
				t.AddColumn("LOCATION", "Location", "V", 100, "");
				t.AddColumn("METERNUMBER", "MeterNumber", "V", 30, "");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddForeignKey("ROUTEKEY", "Route", route);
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
	/// Water meters, by default those of a route.
	/// </summary>
	[Serializable]
	public class WaterMeterCollection : ComponentCollection, IWaterMeterCollection
	{
		public WaterMeterCollection()
		{
			// Same table, key and parent link as WaterMeter, so the collection and the single
			// meter address the same rows.
			m_sTableName = "WATERMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ASSETKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
		}

		public WaterMeterCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "WATERMETER";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ASSETKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
		}

		/// <summary>
		/// This store holds the collection's filter values rather than a meter, and only ROUTEKEY
		/// is exposed from it.
		/// </summary>
		private WaterMeter.WaterMeterData _waterMeterData = new WaterMeter.WaterMeterData();

		protected override string ChildMoniker
		{
			// Names the component type created for each loaded row.
			get { return "Welririx.AssetManagement.Water.WaterMeter"; }
		}

		/// <summary>
		/// Here Route is the integer ROUTEKEY used as a filter, unlike WaterMeter.Route, which
		/// returns the route component.
		/// </summary>
		public virtual int Route
		{
			get { return _waterMeterData.ROUTEKEY; }
			set { SetColumn("ROUTEKEY", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _waterMeterData; } }

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			// The collection has no schema of its own and returns the table cached by WaterMeter.
			return WaterMeter.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return WaterMeter.GetSchemaTable(out oTable);
		}
	}
}
