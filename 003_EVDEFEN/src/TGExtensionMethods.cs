/*
 * Builds a slash-separated hierarchy path for a GameObject by prefixing parent names up to the
 * root, e.g. "Root/Arm/Hand".
 */
using UnityEngine;

public static class TGExtensionMethods
{    
    public static string FullName(this GameObject go)
    {
        string path = go.name;

        while (go.transform != null && go.transform.parent != null)
        {
            path = go.transform.parent.gameObject.name + "/" + path;

            go = go.transform.parent.gameObject;
        }

        return path;
    }
}
