/*
 * Small shared constants: nickname defaults and a check for them, a cached array of UnitSpineEvent
 * values, and one test value.
 */
using System;

namespace GameConsts
{
    public static class Account
    {
        private const string DefaultNickname = "NOT_SET";
        public const  string DefaultNicknameTextID = "NICKNAME_NOT_SET";

        public const string DefaultPortrait = "LOADING";

        /// <summary>
        /// Returns false for null, empty or the "NOT_SET" placeholder.
        /// </summary>
        public static bool IsNicknameValid(string nickname) 
            => !string.IsNullOrEmpty(nickname) && nickname != DefaultNickname;
    }

    public static class UnitSpineEventCache
    {
        /// <summary>
        /// Enum.GetValues runs once at type initialization, and every caller then shares this
        /// array.
        /// </summary>
        public static Array Values = Enum.GetValues(typeof(GameEnums.UnitSpineEvent));
    }

    public static class TestValues
    {
        public static int Boss2ndSkill = 0;
    }
}
