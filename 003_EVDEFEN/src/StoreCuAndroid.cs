/*
 * Android store factory that always returns null, meaning no store.
 */
using OnePF;

public static class StoreCuAndroid
{
    public static AbstractStore CreateInstance(UnityEngine.GameObject parent)
    {
        return null;
    }
}
