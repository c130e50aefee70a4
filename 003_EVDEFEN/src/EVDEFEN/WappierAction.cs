namespace EVDEFEN
{
	/// <summary>
	/// Actions reported through WappierProxy.Track.
	/// </summary>
	public enum WappierAction
	{
		ACHIEVEMENT_COMPLETE,
		GAMEPLAY_TIME,
		LEVEL_COMPLETE,
	}
}
