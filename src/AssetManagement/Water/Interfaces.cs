using Welririx.Core.Business;

namespace Welririx.AssetManagement.Water
{
	/// <summary>
	/// A water meter, with the reading bounds of an export.
	/// </summary>
	public interface IWaterMeter : IComponent
	{
		int AssetKey { get; set; }
		double MinHighRegReading { get; set; }
		double MaxHighRegReading { get; set; }
		double MinLowRegReading { get; set; }
		double MaxLowRegReading { get; set; }
		double MinReading { get; set; }
		double MaxReading { get; set; }
	}

	/// <summary>
	/// A collection of water meters, each an IWaterMeter.
	/// </summary>
	public interface IWaterMeterCollection : IComponentCollection
	{
	}

	/// <summary>
	/// Reading bounds of a meter for an export window (days before/after, percent).
	/// KeywordSetup always passes true as the last argument.
	/// </summary>
	public interface IMeterReading : IComponent
	{
		double GetMinimumHighRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
		double GetMaximumHighRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
		double GetMinimumLowRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
		double GetMaximumLowRegReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
		double GetMinimumReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
		double GetMaximumReading(int p_nAssetKey, int p_nDaysBefore, int p_nDaysAfter, int p_nPercent, bool p_bFromLastReading);
	}
}
