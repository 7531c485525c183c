/*
 * JSON shapes read by JsonUtility for the versus panel: vsjsonClass holds one VersusData for the
 * player (self), one for the other player, and a friend flag. Every stat arrives as a string
 * except car_number.
 */
using UnityEngine;

[System.Serializable]
public class VersusData{
	public string name;
	public string level;
	public string best_score;
	public string best_distance;
	public string lbrewards_events_gold;
	public string lbrewards_events_silver;
	public string lbrewards_events_bronze;
	public string lbrewards_weekly_gold;
	public string lbrewards_weekly_silver;
	public string lbrewards_weekly_bronze;
	public string lbrewards_daily_gold;
	public string lbrewards_daily_silver;
	public string lbrewards_daily_bronze;
	public string lbrewards_total_golds;
	public string lbrewards_total_silvers;
	public string lbrewards_total_bronzes;
	public string online_wins;
	public string online_loses;
	public string car_count;
	public int car_number;
}

[System.Serializable]
public class vsjsonClass {
	public VersusData self;
	public VersusData other;
	public bool isFriend;
}
