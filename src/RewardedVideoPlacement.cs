/*
 * Names the rewarded video placements as string constants. GetIdentifiers returns those constants'
 * values through a collection helper, discarding their names, and ID holds one placement.
 */
using System;
using System.Collections.Generic;

[Serializable]
public struct RewardedVideoPlacement
{
	public const string OutOfLives = "OutOfLives";
	public const string OutOfMoves = "OutOfMoves";
	public const string Shop = "Shop";
	public const string LevelObjective = "LevelObjective";
	
	public static List<string> GetIdentifiers()
	{
		List<string> names, values;
		CollectionExtensions.GetConstNamesAndValues<RewardedVideoPlacement, string>(out names, out values);
		return values;
	}
	
	public string ID;
}
