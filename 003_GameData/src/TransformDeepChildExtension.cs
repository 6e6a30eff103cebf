/*
 * Extension methods that search a Transform's whole hierarchy for a descendant by name. The
 * Transform overload does the search. The GameObject and MonoBehaviour overloads go through
 * FindDeepChildObj, which turns the found Transform into its GameObject, or returns null.
 */
using UnityEngine;

public static class TransformDeepChildExtension
{
    /// <summary>
    /// Returns the first match or null. Each level first asks Find about its direct children, then
    /// recurses into each child in order. So a depth-3 match under an earlier child wins over a
    /// depth-2 match under a later one, and the starting object's own name is never compared.
    /// </summary>
    public static Transform FindDeepChild(this Transform aParent, string aName)
    {
        Transform result = aParent.Find(aName);
        if (result != null)
            return result;
        foreach (Transform child in aParent)
        {
            result = child.FindDeepChild(aName);
            if (result != null)
                return result;
        }
        return null;
    }

    public static GameObject FindDeepChildObj(this Transform aParent, string aName)
    {
        Transform result = aParent.FindDeepChild(aName);

        if (result == null)
            return null;

        return result.gameObject;
    }

    public static GameObject FindDeepChild(this GameObject aParent, string aName)
    {
        return aParent.transform.FindDeepChildObj(aName);
    }

    public static GameObject FindDeepChild(this MonoBehaviour aParent, string aName)
    {
        return aParent.transform.FindDeepChildObj(aName);
    }
}
