/*
 * Helpers that build a transform's hierarchy path and log an error when an Inspector reference is
 * missing.
 */
using System;
using UnityEngine;

namespace FENVOLIA.Unity
{
  public static class MonoUtil
  {
    /// <summary>
    /// Recurses up to the root, so a Leaf under Child under Root gives "Root/Child/Leaf".
    /// </summary>
    public static string GetObjectPath(Transform t, string delimiter = "/")
    {
      Transform pT = t.parent;
      if (!pT)
        return t.name;
      return GetObjectPath(pT, delimiter) + delimiter + t.name;
    }

    public static string GetPath(this Transform t, string delimiter = "/")
    {
      return GetObjectPath(t, delimiter);
    }

    public static string GetPath(this GameObject obj, string delimiter = "/")
    {
      return GetObjectPath(obj.transform, delimiter);
    }

    public static void CheckValid(MonoBehaviour t, string name, object obj)
    {
      // The second test catches Unity objects that are destroyed or missing; these are not null in
      // C# but are false as a bool.
      if (obj == null || obj is UnityEngine.Object unityObj && !unityObj)
      {
        Debug.LogError("********** " + t.name + ": " + name + " 설정 오류!! **********");
      }
    }
  }
}
