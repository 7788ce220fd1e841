/// <summary>
/// Keys of the saved progress in PlayerPrefs.
/// </summary>
public class GameEnums {
	public const string TotalUnlockedMissions = "TotalUnlockedMissions";
	public const string unlockdGuns = "unlockdGuns";
	public const string currentGunActive = "currentGunActive";
}
