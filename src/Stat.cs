/// <summary>
/// Lists five deathmatch statistics with implicit values zero through four, in declaration order.
/// </summary>
public enum Stat 
{
	DEATHMATCH_KILLS,
	DEATHMATCH_WINS,
	DEATHMATCH_DOMS,
	DEATHMATCH_REVS,
	DEATHMATCH_FBS,
}
