/*
 * Maps one row of the READINGEXPORTROUTEDETAIL table: what one reading export activity exported
 * for one route, with a meter count and an exception count. The row links up to its activity
 * through READINGEXPORTACTIVITYKEY and to its route through ROUTEKEY, and it links down to its
 * meter details through ROUTEDETAILKEY. GetFKRelationships describes that downward link, and the
 * ReadingExportMeterDetails property follows it. Building the meter-detail schema builds this
 * schema first, and this schema in turn builds the activity and route schemas. The collection
 * class shares the table and schema and adds a lookup by activity and route.
 */
using System;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.MeterManagement.Water
{
	/// <summary>
	/// What a reading export activity exported for one route (READINGEXPORTROUTEDETAIL).
	/// </summary>
	[Serializable]
	public class ReadingExportRouteDetail : Component, IReadingExportRouteDetail
	{
		/// <summary>
		/// Registers the table, the key column and both parent links, then resets all columns to
		/// their null defaults.
		/// </summary>
		public ReadingExportRouteDetail()
		{
			m_sTableName = "READINGEXPORTROUTEDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
			this.SetDefaultValues();
		}

		/// <summary>
		/// This runs instead of the parameterless constructor when deserializing, so it repeats the
		/// same setup.
		/// </summary>
		public ReadingExportRouteDetail(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTROUTEDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
			this.SetDefaultValues();
		}

		[Serializable]
		public class ReadingExportRouteDetailData : ComponentData<ReadingExportRouteDetailData>
		{
			public int EXCEPTIONCOUNT;
			public int METERCOUNT;
			public string MODBY;
			public DateTime MODDTTM;
			public int READINGEXPORTACTIVITYKEY;
			public int ROUTEDETAILKEY;
			public int ROUTEKEY;

			/// <summary>
			/// The 7 matches the seven column fields and the indexes 0 to 6 that GetColumnIndex
			/// returns.
			/// </summary>
			public ReadingExportRouteDetailData() : base(7) { }

			/// <summary>
			/// For example, "readingExportActivityKey" is upper-cased and gives 4, while any name
			/// not listed gives -1. The order is alphabetical and matches the fields and the schema
			/// columns.
			/// </summary>
			public override int GetColumnIndex(string name)
			{
				switch (name.ToUpper())
				{
					case "EXCEPTIONCOUNT": return 0;
					case "METERCOUNT": return 1;
					case "MODBY": return 2;
					case "MODDTTM": return 3;
					case "READINGEXPORTACTIVITYKEY": return 4;
					case "ROUTEDETAILKEY": return 5;
					case "ROUTEKEY": return 6;
				}
				return -1;
			}

			protected override void Copy(ReadingExportRouteDetailData from, ReadingExportRouteDetailData to)
			{
				to.EXCEPTIONCOUNT = from.EXCEPTIONCOUNT;
				to.METERCOUNT = from.METERCOUNT;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.READINGEXPORTACTIVITYKEY = from.READINGEXPORTACTIVITYKEY;
				to.ROUTEDETAILKEY = from.ROUTEDETAILKEY;
				to.ROUTEKEY = from.ROUTEKEY;
			}
		}

		private ReadingExportRouteDetailData _routeDetailData = new ReadingExportRouteDetailData();
		protected static SchemaTable m_SchemaTable;

		public virtual int RouteDetailKey
		{
			// Reads the field directly, while the other column properties read through GetColumn.
			get { return _routeDetailData.ROUTEDETAILKEY; }
			set { SetColumn("ROUTEDETAILKEY", value); }
		}

		public virtual int MeterCount
		{
			// The schema gives this column and ExceptionCount the default "0".
			get { return GetColumn<int>("METERCOUNT"); }
			set { SetColumn("METERCOUNT", value); }
		}

		public virtual int ExceptionCount
		{
			get { return GetColumn<int>("EXCEPTIONCOUNT"); }
			set { SetColumn("EXCEPTIONCOUNT", value); }
		}

		public virtual IReadingExportActivity ReadingExportActivity
		{
			get { return (IReadingExportActivity)GetReference("Welririx.MeterManagement.Water.ReadingExportActivity", "ReadingExportActivity", "READINGEXPORTACTIVITYKEY"); }
			set { SetReference("Welririx.MeterManagement.Water.ReadingExportActivity", "ReadingExportActivity", "READINGEXPORTACTIVITYKEY", value); }
		}

		public virtual IRoute Route
		{
			get { return (IRoute)GetReference("Welririx.MeterManagement.Water.Route", "Route", "ROUTEKEY"); }
			set { SetReference("Welririx.MeterManagement.Water.Route", "Route", "ROUTEKEY", value); }
		}

		public virtual IComponentCollection ReadingExportMeterDetails
		{
			// The meter-detail rows whose ROUTEDETAILKEY equals this row's. The name
			// "ReadingExportMeterDetails" is the same CommonID that GetFKRelationships gives this
			// link.
			get { return GetCollection("Welririx.MeterManagement.Water.ReadingExportMeterDetailCollection", "ReadingExportMeterDetails", "ROUTEDETAILKEY"); }
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _routeDetailData; } }

		public override void SetDefaultValues()
		{
			_routeDetailData.EXCEPTIONCOUNT = NullDefault.IntDefault;
			_routeDetailData.METERCOUNT = NullDefault.IntDefault;
			_routeDetailData.MODBY = NullDefault.StringDefault;
			_routeDetailData.MODDTTM = NullDefault.DateTimeDefault;
			_routeDetailData.READINGEXPORTACTIVITYKEY = NullDefault.IntDefault;
			_routeDetailData.ROUTEDETAILKEY = NullDefault.IntDefault;
			_routeDetailData.ROUTEKEY = NullDefault.IntDefault;
		}

		/// <summary>
		/// Builds the table once and caches it in the static field. The activity and route schemas
		/// are fetched first because the two foreign keys refer to them. The result is always
		/// Success.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			if (m_SchemaTable == null)
			{
				SchemaTable activity, route;
				Water.ReadingExportActivity.GetSchemaTable(out activity);
				Water.Route.GetSchemaTable(out route);
				SchemaTable t = new SchemaTable { Name = "READINGEXPORTROUTEDETAIL", Owner = "Welririx", CommonID = "ReadingExportRouteDetail", ProductFamily = "MeterManagement.Water", HasNullRec = true, Moniker = "Welririx.MeterManagement.Water.ReadingExportRouteDetail", TableType = TableType.Table };
				t.AddColumn("EXCEPTIONCOUNT", "ExceptionCount", "I", 0, "0");
				t.AddColumn("METERCOUNT", "MeterCount", "I", 0, "0");
				t.AddColumn("MODBY", "LastModifiedBy", "V", 30, "");
				t.AddColumn("MODDTTM", "LastModifiedDateTime", "T", 0, "");
				t.AddForeignKey("READINGEXPORTACTIVITYKEY", "ReadingExportActivity", activity);
				t.AddColumn("ROUTEDETAILKEY", "RouteDetailKey", "I", 0, "", "PRIMARY");
				t.AddForeignKey("ROUTEKEY", "Route", route);
				m_SchemaTable = t;
			}
			oTable = m_SchemaTable;
			return Result.Success;
		}

		/// <summary>
		/// Adds the meter-detail-to-route-detail relation to the pool only when its key is absent,
		/// so repeated calls leave a single entry. The pool key ends in "1", while the relation's
		/// Name does not.
		/// </summary>
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			if (!oFKRelationships.ContainsKey("FK_EXPORTMETERDETAIL_ROUTEDETAIL1"))
				oFKRelationships.Add("FK_EXPORTMETERDETAIL_ROUTEDETAIL1", new CRelation { Name = "FK_EXPORTMETERDETAIL_ROUTEDETAIL", FromProdFamAndTable = "MeterManagement.Water.READINGEXPORTMETERDETAIL", FromKey = "ROUTEDETAILKEY", ToProdFamAndTable = "MeterManagement.Water.READINGEXPORTROUTEDETAIL", ToKey = "ROUTEDETAILKEY", CommonID = "ReadingExportMeterDetails" });
			return Result.Success;
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return GetSchemaTable(out oTable);
		}
	}

	/// <summary>
	/// Route details of reading export activities.
	/// </summary>
	[Serializable]
	public class ReadingExportRouteDetailCollection : ComponentCollection, IReadingExportRouteDetailCollection
	{
		public ReadingExportRouteDetailCollection()
		{
			m_sTableName = "READINGEXPORTROUTEDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
		}

		public ReadingExportRouteDetailCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_sTableName = "READINGEXPORTROUTEDETAIL";
			this.KeyColumns.Add(new DBRef(m_sTableName, "ROUTEDETAILKEY"));
			this.ParentLinkages.Add(new DBParentLinkage("READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITYKEY", "READINGEXPORTACTIVITY"));
			this.ParentLinkages.Add(new DBParentLinkage("ROUTEKEY", "ROUTEKEY", "ROUTE"));
		}

		private ReadingExportRouteDetail.ReadingExportRouteDetailData _routeDetailData = new ReadingExportRouteDetail.ReadingExportRouteDetailData();

		protected override string ChildMoniker
		{
			get { return "Welririx.MeterManagement.Water.ReadingExportRouteDetail"; }
		}

		/// <summary>Loads the route details that the activity recorded for the route.</summary>
		public Result GetReadingExportRouteDetailsByRoute(int p_nReadingExportActivityKey, int p_nRouteKey)
		{
			// Both conditions name their column by the common ID "ReadingExportRouteDetail" plus
			// the foreign-key names "ReadingExportActivity" and "Route" used in the schema. Both
			// go into the one where collection that is passed to Load.
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID("MeterManagement.Water", "ReadingExportRouteDetail.ReadingExportActivity", ComparisonOperator.Equal, p_nReadingExportActivityKey));
			where.Add(new IDOperativeByCommonID("MeterManagement.Water", "ReadingExportRouteDetail.Route", ComparisonOperator.Equal, p_nRouteKey));
			// Returns Load's result unchanged. A lookup that finds no row may be flagged through
			// IsNoDataFound rather than by failing.
			return Load(where);
		}

		public override string SystemLicense { get { return ""; } }
		public override IComponentData UnderlyingDataStore { get { return _routeDetailData; } }

		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return ReadingExportRouteDetail.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			return ReadingExportRouteDetail.GetSchemaTable(out oTable);
		}
	}
}
