/// <summary>
/// Extra-detailed logging switch (ObjectActivationA's pause and resume messages), apart from
/// A.Log. Off by default.
/// </summary>
public static class verbose
{
    public static bool Log = false;
}
