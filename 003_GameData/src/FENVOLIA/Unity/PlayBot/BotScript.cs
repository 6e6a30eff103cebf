/*
 * Base for bot step scripts: subclasses implement OnStep to run a step by its ID, with optional
 * data and callback.
 */
using UnityEngine;

namespace FENVOLIA.Unity.PlayBot
{
  public abstract class BotScript : MonoBehaviour
  {
    public abstract void OnStep(string stepID, BotStepData data = null, CBBotStep cbBotStep = null);
  }
}
