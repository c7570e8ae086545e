/*
 * Runs a full meter export and compares the fixed-width text that the template's XSLT produces.
 * The test stores routes, meters with readings and a reading-export activity, then feeds the
 * routes to one KeywordSetup. DoMeterOutputStart takes the template, the data XML path and the
 * output path. Each DoMeterOutput call adds the given meters of one route, and DoMeterOutputEnd
 * finishes both files. The constructor defines the business-object keywords that the template
 * reads, and each instance writes into its own temporary folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Welririx.AssetManagement.Water;
using Welririx.Core;
using Welririx.Core.DataOutput;
using Welririx.MeterManagement.Water;
using Xunit;

namespace Welririx.Tests
{
	/// <summary>
	/// Exports the meters of two routes to a fixed-width handheld file through a meter template.
	/// </summary>
	public class MeterExportTests : DbTest
	{
		private const string Water = "Welririx.MeterManagement.Water";
		private const string Asset = "Welririx.AssetManagement.Water";

		/// <summary>
		/// A fresh folder for each test instance, so tests do not overwrite each other's files.
		/// </summary>
		private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Unique("meters"));

		public MeterExportTests()
		{
			Directory.CreateDirectory(m_Dir);
			// Each entry reads family;object;property, and the template refers to it as KW_
			// followed by the three parts joined by underscores.
			DefineBOKeywords(Water + ";Route;Name", Water + ";Route;Meters",
				Water + ";ReadingExportRouteDetail;MeterCount", Water + ";ReadingExportMeterDetail;UnHandledExceptionDesc",
				Water + ";ReadingExportMeterDetail;WaterMeter", Asset + ";WaterMeter;MeterNumber",
				Asset + ";WaterMeter;MinReading", Asset + ";WaterMeter;MaxReading");
		}

		private string Template()
		{
			string xslt = Path.Combine(m_Dir, "handheld.xslt");
			// The stylesheet writes one line per record. R carries the route key padded to 10 and
			// the name; M carries the meter number and minimum, each padded to 10, then the
			// maximum; T carries the footer count; X carries the exception meter number and
			// reason. substring(concat(x, ten spaces), 1, 10) pads or cuts a value to 10
			// characters.
			File.WriteAllText(xslt, @"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>
  <xsl:output method='text'/>
  <xsl:template match='/'>
    <xsl:for-each select='//ROUTE'>
      <xsl:value-of select='concat(""R"", substring(concat(@KEY, ""          ""), 1, 10), EXPORTEDMETERS/EXPORTEDHEADER/NAME, ""&#10;"")'/>
      <xsl:for-each select='EXPORTEDMETERS/METERS/METER'>
        <xsl:value-of select='concat(""M"", substring(concat(@NUMBER, ""          ""), 1, 10), substring(concat(@MIN, ""          ""), 1, 10), @MAX, ""&#10;"")'/>
      </xsl:for-each>
      <xsl:value-of select='concat(""T"", EXPORTEDMETERS/EXPORTEDFOOTER/COUNT, ""&#10;"")'/>
      <xsl:for-each select='EXCEPTIONMETERS/EXCEPTIONMETER'>
        <xsl:value-of select='concat(""X"", substring(concat(NUMBER, ""          ""), 1, 10), REASON, ""&#10;"")'/>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>");
			string template = Path.Combine(m_Dir, "meters.xml");
			// The template names the XSLT, sets the reading bounds (90 days back, 50 percent
			// either way) and lays out the header, route, footer and exception sections. Each
			// _ACTORS entry binds an id to a business object: METER iterates the route's meters,
			// and XMETER follows the exception detail's WaterMeter relationship.
			File.WriteAllText(template, @"<METEREXPORT>
  <_KWESTUFF><_XSLT VALUE='" + xslt + @"'/></_KWESTUFF>
  <_METERREADING _DAYSBEFORE='90' _DAYSAFTER='0' _MINPERCENT='50' _MAXPERCENT='50'/>
  <EXPORTEDHEADER>
    <_ACTORS><_DEFAULT _ID='HEAD' _MONIKER='" + Water + @".Route'/></_ACTORS>
    <NAME><HEAD.KW_" + Water + @"_Route_Name/></NAME>
  </EXPORTEDHEADER>
  <ROUTE>
    <_ACTORS>
      <_DEFAULT _ID='ROUTE' _MONIKER='" + Water + @".Route'/>
      <_ACTOR _ID='METER' _MONIKER='" + Asset + @".WaterMeter' _ITERATES='ROUTE.KW_" + Water + @"_Route_Meters'/>
    </_ACTORS>
    <EXPORTEDMETER>
      <METERS _ITERATOR='METER'>
        <METER NUMBER='METER.KW_" + Asset + @"_WaterMeter_MeterNumber' MIN='METER.KW_" + Asset + @"_WaterMeter_MinReading' MAX='METER.KW_" + Asset + @"_WaterMeter_MaxReading'/>
      </METERS>
    </EXPORTEDMETER>
  </ROUTE>
  <EXPORTEDFOOTER>
    <_ACTORS><_DEFAULT _ID='FOOT' _MONIKER='" + Water + @".ReadingExportRouteDetail'/></_ACTORS>
    <COUNT><FOOT.KW_" + Water + @"_ReadingExportRouteDetail_MeterCount/></COUNT>
  </EXPORTEDFOOTER>
  <EXCEPTIONHEADER>
    <_ACTORS><_DEFAULT _ID='XHEAD' _MONIKER='" + Water + @".ReadingExportRouteDetail'/></_ACTORS>
    <COUNT><XHEAD.KW_" + Water + @"_ReadingExportRouteDetail_MeterCount/></COUNT>
  </EXCEPTIONHEADER>
  <EXCEPTIONMETER>
    <_ACTORS>
      <_DEFAULT _ID='X' _MONIKER='" + Water + @".ReadingExportMeterDetail'/>
      <_ACTOR _ID='XMETER' _MONIKER='" + Asset + @".WaterMeter' _RELATIONSHIP='X.KW_" + Water + @"_ReadingExportMeterDetail_WaterMeter'/>
    </_ACTORS>
    <NUMBER><XMETER.KW_" + Asset + @"_WaterMeter_MeterNumber/></NUMBER>
    <REASON><X.KW_" + Water + @"_ReadingExportMeterDetail_UnHandledExceptionDesc/></REASON>
  </EXCEPTIONMETER>
  <EXCEPTIONFOOTER>
    <_ACTORS><_DEFAULT _ID='XFOOT' _MONIKER='" + Water + @".ReadingExportRouteDetail'/></_ACTORS>
    <END/>
  </EXCEPTIONFOOTER>
</METEREXPORT>");
			return template;
		}

		/// <summary>
		/// Saves any component through Add and fails the test, with the description, if the add is
		/// refused.
		/// </summary>
		private static T Stored<T>(T c) where T : Welririx.Core.Business.Component
		{
			Result r = c.Add();
			Assert.True(r.IsSuccess, r.Description);
			return c;
		}

		private WaterMeter Meter(Route route, string number, params double[] readings)
		{
			WaterMeter m = new WaterMeter();
			m.MeterNumber = number;
			m.Route = route;
			Stored(m);
			for (int i = 0; i < readings.Length; i++)
			{
				MeterReading r = new MeterReading();
				r.AssetKey = m.AssetKey;
				r.Reading = readings[i];
				// Readings are 30 days apart and the last one falls today, so three readings land
				// at -60, -30 and 0 days.
				r.ReadingDate = DateTime.Today.AddDays(30 * (i - readings.Length + 1));
				Stored(r);
			}
			return m;
		}

		private static Route NewRoute(string name)
		{
			Route route = new Route();
			route.Name = name;
			return Stored(route);
		}

		private static ReadingExportRouteDetail Detail(ReadingExportActivity activity, Route route, int meters)
		{
			ReadingExportRouteDetail d = new ReadingExportRouteDetail();
			d.ReadingExportActivity = activity;
			d.Route = route;
			d.MeterCount = meters;
			return Stored(d);
		}

		[Fact]
		public void ExportsRoutesWithReadingBoundsAndExceptionMeters()
		{
			Route north = NewRoute("North"), south = NewRoute("South");
			WaterMeter a = Meter(north, "A-1", 100, 200, 300);
			WaterMeter b = Meter(north, "B-2", 1000);
			WaterMeter c = Meter(south, "C-3", 50, 80);
			ReadingExportSchedule schedule = new ReadingExportSchedule();
			schedule.Name = "Monthly";
			Stored(schedule);
			ReadingExportActivity activity = new ReadingExportActivity();
			activity.ReadingExportSchedule = schedule;
			Stored(activity);
			Detail(activity, north, 2);
			ReadingExportRouteDetail southDetail = Detail(activity, south, 1);
			ReadingExportMeterDetail exception = new ReadingExportMeterDetail();
			exception.ReadingExportRouteDetail = southDetail;
			exception.WaterMeter = c;
			// Only the south meter gets an exception detail, so only C-3 appears on an X line.
			exception.UserException = 2;
			exception.UnHandledExceptionDesc = "Dog";
			Stored(exception);

			KeywordSetup setup = new KeywordSetup();
			string data = Path.Combine(m_Dir, "meters.data.xml"), file = Path.Combine(m_Dir, "handheld.txt");
			Assert.True(setup.DoMeterOutputStart(Template(), data, file).IsSuccess);
			// Each call exports the listed meters of one route. North is sent in two calls with
			// one meter each and still forms a single R block. The Results are summed with += and
			// checked once.
			Result r = setup.DoMeterOutput(north.RouteKey, new ArrayList { a.AssetKey }, activity.ReadingExportActivityKey);
			r += setup.DoMeterOutput(north.RouteKey, new ArrayList { b.AssetKey }, activity.ReadingExportActivityKey);
			r += setup.DoMeterOutput(south.RouteKey, new ArrayList { c.AssetKey }, activity.ReadingExportActivityKey);
			Assert.True(r.IsSuccess, r.Description);
			r = setup.DoMeterOutputEnd(true);
			Assert.True(r.IsSuccess, r.Description);

			// Loading the data file fails the test if it is not well-formed XML.
			new XmlDocument().Load(data);
			// The bounds match the last reading plus the average use between readings, widened by
			// 50 percent of that use on each side. A-1 used 100 per period, so 300+100=400, and
			// 400 plus or minus 50 gives 350 and 450. C-3 used 30, so 110 plus or minus 15 gives
			// 95 and 125. B-2 has a single reading, so both of its bounds are 1000.
			Assert.Equal(
				"R" + north.RouteKey.ToString().PadRight(10) + "North\n" +
				"MA-1       350       450\n" +
				"MB-2       1000      1000\n" +
				"T2\n" +
				"R" + south.RouteKey.ToString().PadRight(10) + "South\n" +
				"MC-3       95        125\n" +
				"T1\n" +
				"XC-3       Dog\n", File.ReadAllText(file));

			// A second export on the same setup opens its first route anew.
			Assert.True(setup.DoMeterOutputStart(Template(), data, file).IsSuccess);
			r = setup.DoMeterOutput(south.RouteKey, new ArrayList { c.AssetKey }, activity.ReadingExportActivityKey);
			r += setup.DoMeterOutputEnd(true);
			Assert.True(r.IsSuccess, r.Description);
			// The file now holds only the second export.
			Assert.Equal("R" + south.RouteKey.ToString().PadRight(10) + "South\nMC-3       95        125\nT1\nXC-3       Dog\n", File.ReadAllText(file));
		}

		[Fact]
		public void EmptyExportStaysWellFormedAndAMissingRouteIsReported()
		{
			KeywordSetup setup = new KeywordSetup();
			string data = Path.Combine(m_Dir, "empty.xml"), file = Path.Combine(m_Dir, "empty.txt");
			Assert.True(setup.DoMeterOutputStart(Template(), data, file).IsSuccess);
			Assert.True(setup.DoMeterOutputEnd(true).IsSuccess);
			// With no routes, the data file still holds the empty root and ROUTES elements.
			Assert.Equal("<WELRIRIX><ROUTES></ROUTES></WELRIRIX>", File.ReadAllText(data));

			Assert.True(setup.DoMeterOutputStart(Template(), data, file).IsSuccess);
			// An unknown route key is not a failure: the Result succeeds and reports
			// IsNoDataFound.
			Result r = setup.DoMeterOutput(987654321, new ArrayList(), 1);
			Assert.True(r.IsSuccess);
			Assert.True(r.IsNoDataFound);
		}
	}
}
