/*
 * Response reporting the player's new nickname change count.
 */
using System;

namespace FF.Res
{
  [Serializable]
  public class PlayerSetNickname : FuncResBase
  {
    public int newNickChangeCount;
  }
}
