/*
 * Sort order for a query's ORDER BY terms.
 */
namespace Welririx.Core.Data
{
	public enum OrderByDirection
	{
		Ascending,
		Descending
	}
}
