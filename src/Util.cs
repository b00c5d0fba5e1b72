/// <summary>
/// Forwards a string unchanged to Debug.Log, the engine's console log.
/// </summary>
public static class Util {
	public static void Log(string str) {
		UnityEngine.Debug.Log(str);
	}
}
