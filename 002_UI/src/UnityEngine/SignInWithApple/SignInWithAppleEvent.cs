/*
 * A serializable UnityEvent that carries Sign in with Apple callback arguments.
 */
using System;

namespace UnityEngine.SignInWithApple
{
    [Serializable]
    public class SignInWithAppleEvent : UnityEngine.Events.UnityEvent<SignInWithApple.CallbackArgs>
    {
    }
}
