public class Constants {
	// Who is paid when a rewarded ad ends: 2 the levels menu, 3 the game-over screen.
	public static int rewardValue;
}
