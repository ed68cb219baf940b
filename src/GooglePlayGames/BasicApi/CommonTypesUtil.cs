/*
 * Treats only positive ResponseStatus values as success; zero and negatives count as failures.
 */
namespace GooglePlayGames.BasicApi
{
	public class CommonTypesUtil
	{
		public static bool StatusIsSuccess(ResponseStatus status)
		{
			return (int) status > 0;
		}
	}
}
