namespace EVDEFEN.Service
{
    /// <summary>
    /// IDataStore's load and sync answer: the stored object, or null when there is none.
    /// </summary>
    public delegate void SyncLoadCallback(object data);

    /// <summary>
    /// IDataStore's conflict answer: picks the object to keep from the local and the server copy.
    /// </summary>
    public delegate object SyncConflictCallback(object local, object server);
}
