/// <summary>
/// Debug switch of the game services and the inventory (<c>if (MainGame.DEBUG)</c>). Off by
/// default.
/// </summary>
public static class MainGame
{
    public static bool DEBUG = false;
}
