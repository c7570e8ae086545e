using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.MeterManagement.Water
{
	/// <summary>
	/// A meter reading route.
	/// </summary>
	public interface IRoute : IComponent
	{
		int RouteKey { get; set; }
		Welririx.AssetManagement.Water.IWaterMeterCollection Meters { get; set; }
	}

	/// <summary>
	/// One run of the meter reading export.
	/// </summary>
	public interface IReadingExportActivity : IComponent
	{
		int ReadingExportActivityKey { get; set; }
		IReadingExportSchedule ReadingExportSchedule { get; }
	}

	/// <summary>
	/// The schedule of a reading export activity.
	/// </summary>
	public interface IReadingExportSchedule : IComponent
	{
		bool IsExcludeExceptionMeters { get; }
	}

	/// <summary>
	/// The export details of one route in one activity.
	/// </summary>
	public interface IReadingExportRouteDetail : IComponent
	{
		/// <summary>The meter details of the route, each an IReadingExportMeterDetail.</summary>
		IComponentCollection ReadingExportMeterDetails { get; }
	}

	/// <summary>
	/// Route export details, each an IReadingExportRouteDetail.
	/// </summary>
	public interface IReadingExportRouteDetailCollection : IComponentCollection
	{
		Result GetReadingExportRouteDetailsByRoute(int p_nReadingExportActivityKey, int p_nRouteKey);
	}

	/// <summary>
	/// The export details of one meter.
	/// </summary>
	public interface IReadingExportMeterDetail : IComponent
	{
		int UserException { get; }
		string UnHandledExceptionDesc { get; }
	}
}
