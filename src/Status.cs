/// <summary>
/// The level's state that other scripts read: zombieCount is the number of zombies killed so far.
/// </summary>
public class Status {
	public static int zombieCount;
}
