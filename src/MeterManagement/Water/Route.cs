/*
 * Maps the ROUTE table, a named meter reading route, onto a component whose values sit in a nested
 * data object with four fixed column indices. The Meters property loads the water meters that
 * carry this route's ROUTEKEY. GetFKRelationships describes that same link, from
 * WATERMETER.ROUTEKEY to ROUTE.ROUTEKEY, for code that gathers relationships in a shared pool. The
 * table schema is built on first use and cached in a static field.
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
	/// A meter reading route (ROUTE) and the water meters read on it.
	/// </summary>
	[Serializable]
	public class Route : Component, IRoute
	{
		public Route()
		{
			m_sTableName = "ROUTE";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEKEY"));
			this.SetDefaultValues();
		}

		public Route(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "ROUTE";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEKEY"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// Four columns, one per field, matching indices 0 to 3 in GetColumnIndex and the count
		/// passed to the base constructor.
		/// </summary>
		[Serializable]
		public class RouteData : ComponentData<RouteData>
		{
			public string MODBY;
			public DateTime MODDTTM;
			public string NAME;
			public int ROUTEKEY;

			public RouteData() : base(4) { }

			public override int GetColumnIndex(string name)
			{
				// Upper-cases the name, so lookup ignores case; an unknown name gives -1.
				switch (name.ToUpper())
				{
					case "MODBY": return 0;
					case "MODDTTM": return 1;
					case "NAME": return 2;
					case "ROUTEKEY": return 3;
				}
				return -1;
			}

			protected override void Copy(RouteData from, RouteData to)
			{
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.NAME = from.NAME;
				to.ROUTEKEY = from.ROUTEKEY;
			}
		}

		private RouteData _routeData = new RouteData();
		protected static SchemaTable m_SchemaTable;

		public virtual int RouteKey
		{
			get { return _routeData.ROUTEKEY; }
			set { SetColumn("ROUTEKEY", value); }
		}

		public virtual string Name
		{
			get { return GetColumn<string>("NAME"); }
			set { SetColumn("NAME", value); }
		}

		/// <summary>The meters of the route; an export sets the ones it reads.</summary>
		public virtual IWaterMeterCollection Meters
		{
			// The meters are found by their ROUTEKEY column and built as the collection class
			// named by the moniker string.
			get { return (IWaterMeterCollection)GetCollection("Welririx.AssetManagement.Water.WaterMeterCollection", "Meters", "ROUTEKEY"); }
			set { SetChild("Welririx.AssetManagement.Water.WaterMeterCollection", "Meters", value); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _routeData; } }

		/// <summary>
		/// Every column, the key included, starts at the NullDefault of its type.
		/// </summary>
		public override void SetDefaultValues()
		{
			_routeData.MODBY = NullDefault.StringDefault;
			_routeData.MODDTTM = NullDefault.DateTimeDefault;
			_routeData.NAME = NullDefault.StringDefault;
			_routeData.ROUTEKEY = NullDefault.IntDefault;
		}

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				// Registered as TableType.PrimaryObject, whereas the reading export tables use
				// TableType.Table.
				SchemaTable t = new SchemaTable { Name = "ROUTE", Owner = "Welririx", CommonID = "Route", ProductFamily = "MeterManagement.Water", HasNullRec = true, Moniker = "Welririx.MeterManagement.Water.Route", TableType = TableType.PrimaryObject };
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddColumn("NAME", "Name", "V", 64, "");
				t.AddColumn("ROUTEKEY", "RouteKey", "I", 0, "", "PRIMARY");
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			// Adds the relation only if its pool key is absent, so repeated calls leave one entry;
			// its CommonID matches the Meters property.
			if (!oFKRelationships.ContainsKey("FK_WATERMETER_ROUTE1"))
				oFKRelationships.Add("FK_WATERMETER_ROUTE1", new CRelation { Name = "FK_WATERMETER_ROUTE", FromProdFamAndTable = "AssetManagement.Water.WATERMETER", FromKey = "ROUTEKEY", ToProdFamAndTable = "MeterManagement.Water.ROUTE", ToKey = "ROUTEKEY", CommonID = "Meters" });
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}
}
