/*
 * Declares a serializable UnityEvent that carries a string, so Unity can show it and wire it in
 * the Inspector.
 */
using System;
using UnityEngine.Events;

namespace FENVOLIA.Backend
{
  [Serializable]
  public class AppServerL1UserEvent : UnityEvent<string>
  {
  }
} // FENVOLIA.Backend
