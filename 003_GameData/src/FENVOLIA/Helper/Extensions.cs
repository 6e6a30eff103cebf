/*
 * Extension helpers that convert between System.Numerics and Unity vector types, measure the
 * signed angle between 2D vectors, and scale a color's RGB.
 */
using System;
using System.Numerics;

using UnityVector2 = UnityEngine.Vector2;
using UnityVector3 = UnityEngine.Vector3;
using UnityColor = UnityEngine.Color;

namespace FENVOLIA.Helper
{
  public static class Extensions
  {
    /// <summary>
    /// Signed angle in degrees from vector1 to vector2, from atan2(cross, dot), in the range (-180,
    /// 180]. For example, (1,0) to (0,1) gives cross 1 and dot 0, so 90; the reverse gives -90. A
    /// zero vector gives 0.
    /// </summary>
    public static float AngleTo(this Vector2 vector1, Vector2 vector2)
    {
      double cross = vector1.X * vector2.Y - vector2.X * vector1.Y;
      double dot = vector1.X * vector2.X + vector1.Y * vector2.Y;
      return (float) (Math.Atan2(cross, dot) * 180.0 / Math.PI);
    }

    public static float AngleTo(this UnityVector2 vector1, UnityVector2 vector2)
    {      
      double cross = vector1.x * vector2.y - vector2.x * vector1.y;
      double dot = vector1.x * vector2.x + vector1.y * vector2.y;
      return (float) (Math.Atan2(cross, dot) * 180.0 / Math.PI);
    }

    public static Vector2 ToSystemVector(this UnityVector2 unityVector)
    {
      return new Vector2(unityVector.x, unityVector.y);
    }

    /// <summary>
    /// Drops z.
    /// </summary>
    public static UnityVector2 ToVector2(this UnityVector3 vec3)
    {
      return new UnityVector2(vec3.x, vec3.y);
    }

    public static UnityVector2 ToUnityVector(this Vector2 systemVector)
    {
      return new UnityVector2(systemVector.X, systemVector.Y);
    }
    
    /// <summary>
    /// Keeps alpha and does not clamp: (0.5, 0.4, 0.2, 1) times 2 gives (1, 0.8, 0.4, 1).
    /// </summary>
    public static UnityColor MultiplyRGB(this UnityColor c, float value)
    {
      return new UnityColor(c.r * value, c.g * value, c.b * value, c.a);
    }
  }
}
