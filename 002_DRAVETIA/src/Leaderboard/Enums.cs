/*
 * Four leaderboard enums covering score calculation, sort order, status and time partition; each
 * sets UNKNOWN to zero, so an unset field of any of them defaults to UNKNOWN.
 */
namespace DRAVETIA.Leaderboard
{
	public enum LeaderboardCalculationType
	{
		UNKNOWN     = 0,
		LAST_SCORE  = 1,
		HIGH_SCORE  = 2,
		INCREMENTAL = 3
	}

	public enum LeaderboardSortType
	{
		UNKNOWN         = 0,
		HIGHEST_IS_BETTER      = 1,
		LOWEST_IS_BETTER = 2
	}

	public enum LeaderboardStatus
	{
		UNKNOWN   = 0,
		OPENED    = 1,
		CLOSED    = 2,
		FINISHED  = 3
	}

	public enum LeaderboardTimePartition
	{
		UNKNOWN   = 0,
		DAILY     = 1,
		WEEKLY    = 2,
		MONTHLY   = 3,
		WEEKEND   = 4,
		UNLIMITED = 5
	}
}
