namespace EVDEFEN.Crypto
{
    /// <summary>
    /// Trace log of the screens that use the encrypted backend exchange; writes only while A.Log
    /// is on.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            if (A.Log) UnityEngine.Debug.Log("[Crypto] " + message);
        }
    }
}
