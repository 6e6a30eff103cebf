/*
 * Extension methods that destroy every child of a GameObject or Transform; the GameObject form
 * forwards to the Transform form.
 */
using UnityEngine;

namespace UI
{
    public static class GameObjectEx
    {
        public static void DestroyAllChildren(this GameObject gameObect)
        {
            DestroyAllChildren(gameObect.transform);
        }

        public static void DestroyAllChildren(this Transform transform)
        {
            foreach (Transform child in transform)
            {
                Object.Destroy(child.gameObject);
            }
        }
    }
}
