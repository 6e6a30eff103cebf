// Missing part of the vendored Sign in with Apple plugin (UnityEngine.SignInWithApple.SignInWithApple):
// the component that signs the user in. This machine has no Apple sign-in service, so every login
// answers through the caller's callback that the user is not signed in, with an error.
namespace UnityEngine.SignInWithApple
{
    public class SignInWithApple : MonoBehaviour
    {
        /// <summary>
        /// What a login answers: error is null on success; otherwise it says why it failed.
        /// </summary>
        public struct CallbackArgs
        {
            public UserCredentialState credentialState;
            public UserInfo userInfo;
            public string error;
        }

        public delegate void Callback(CallbackArgs args);

        private const string NotAvailableError = "Sign in with Apple is not available on this device";

        public void Login(Callback callback)
        {
            Debug.Log("SignInWithApple: login refused: " + NotAvailableError);
            var args = new CallbackArgs
            {
                credentialState = UserCredentialState.NotFound,
                userInfo = new UserInfo { error = NotAvailableError, userDetectionStatus = UserDetectionStatus.Unsupported },
                error = NotAvailableError,
            };
            callback?.Invoke(args);
        }
    }
}
