/// <summary>
/// The game's debug logging switch, read as <c>if (A.Log) Debug.Log(...)</c> in all three parts.
/// Off by default; a test or the start program may turn it on.
/// </summary>
public static class A
{
    public static bool Log = false;
}
