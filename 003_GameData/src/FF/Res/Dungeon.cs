/*
 * Serializable dungeon state whose only field is an integer zone.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class Dungeon
  {
    public int zone;
  }
}
