/*
 * Shows an account portrait on an Icon. Init runs the base Init and then SetPortrait, which looks
 * up UserPortrait game data by ID. It takes the thumbnail from that portrait's unit, or clears the
 * thumbnail when the ID is null, empty or not found. CleanUp turns the touch panel back on.
 */
using UnityEngine;
using UI.IconGrids;
using GameData.JsonObject;

namespace UI.Icons
{
    public class AccountIcon : Icon
    {
        public string PortraitID { get; private set; }

        protected override string GetSelectedCoverPath() { return "IconComponent/Cover/Selected/SelectedAccountIcon"; }

        public void Init(string portraitID)
        {
            Init();

            SetPortrait(portraitID);
        }

        public void SetPortrait(string portraitID)
        {
            PortraitID = portraitID;

            // A null or empty ID skips the lookup and is treated like a missing entry.
            var userPortrait = !string.IsNullOrEmpty(PortraitID) ? Contexts.GameData.Get<UserPortrait>(PortraitID) : null;
            if (userPortrait == null)
            {
                UnsetThumbnail();
            }
            else
            {
                SetThumbnail("ui_uniticonthumbnail", userPortrait.Unit.GetIconThumbnailImagePath());
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // IconGridPool 에서 Return 되었을때 선택되지 않은 상태로 돌아가도록
            TouchPanel.SetActive(true);
        }
    }
}
