
/*
 * Declares Sign in with Apple credential and detection states, and a struct grouping a user's
 * identifiers, token, error text and detection status.
 */
namespace UnityEngine.SignInWithApple
{
    public enum UserCredentialState
    {
        Revoked,
		Authorized,
		NotFound,
    }

    public enum UserDetectionStatus
    {
        LikelyReal,
		Unknown,
		Unsupported,
    }

    public struct UserInfo
    {
        public string userId;
        public string email;
        public string displayName;
        public string idToken;
        public string error;

        /// <summary>
        /// An unset field reads LikelyReal, the zero member.
        /// </summary>
        public UserDetectionStatus userDetectionStatus;
    }
}
