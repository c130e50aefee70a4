// Stand-in for the game's native Android support library (NativeAndroidSupport): the native side
// hands out store, ads and tracking keys by name. Here there is no native side, so every name
// answers empty, as on a device without these services.
public static class NativeAndroidSupport
{
	public static string GetName(string name, int size)
	{
		return string.Empty;
	}
}
