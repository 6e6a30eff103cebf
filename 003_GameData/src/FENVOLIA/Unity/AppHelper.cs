/*
 * Calls Application.Quit, which closes the player; the editor ignores it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FENVOLIA.Unity
{
  public static class AppHelper
  {
    public static void Quit()
    {
      Application.Quit();
    }
  }
}
