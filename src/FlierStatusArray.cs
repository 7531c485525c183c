/// <summary>
/// Serializable flier result rows; intStatus casts to FlierStatus, where 0 is Lose.
/// </summary>
[System.Serializable]
public class FlierStatusData{
	public int intStatus;
	public string status;
	public string creatorName;
	public string creatorScore;
	public string opponentName;
	public string opponentScore;
}

[System.Serializable]
public class FlierStatusArray{
	public FlierStatusData[] rows;
}
