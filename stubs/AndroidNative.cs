// Stand-ins for the Android plug-in: the phone's share sheet and the Google Play leaderboard
// service, which can't be had here. Each prints what it was asked for.
public static class AndroidSocialGate {
	public static void StartShareIntent (string caption, string message, string subject) {
		System.Console.WriteLine ("share: " + caption + " | " + message + " | " + subject);
	}
}

public class GooglePlayManager {
	public static GooglePlayManager instance = new GooglePlayManager ();
	public void ShowLeaderBoardsUI () { System.Console.WriteLine ("leaderboards: asked for"); }
}
