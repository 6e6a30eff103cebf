using System;
using Entitas;

namespace FF.Guide.UserInfo
{
    /// <summary>
    /// Nickname and icon tutorial. It runs the steps in array order and is finished when
    /// Tutsc_03_06 is recorded as done.
    /// </summary>
    public class UserInfoGuide : GuidePlayer
    {
        static readonly Type[] StepTypes =
        {
            typeof(Tutsc_03_01),
            typeof(Tutsc_03_02), // 어세스 포인트 - 아이콘 터치
            typeof(Tutsc_03_03), // profile 팝업에서 엑세스 포인트 버튼 터치 - 닉네임 터치
            typeof(Tutsc_03_04), // profile 팝업에서 닉네임 터치 - 닉네임 변경
            typeof(Tutsc_03_05), // 닉네임 변경창 에서 닉네임 기입 유도 - 변경하기 버튼 터치
            typeof(Tutsc_03_06), // 변경하기 버튼 터치  * 마지막 단계*
        };

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            // Both the nickname edit unlock and the icon edit unlock are required.
            return Contexts.World.IsUnlocked("userinfo_nickname_edit") &&
                Contexts.World.IsUnlocked("userinfo_usericon_edit");
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(UserInfoGuide), nameof(Tutsc_03_06));
        }
    }
}
