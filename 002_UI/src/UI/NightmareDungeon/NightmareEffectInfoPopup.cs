/*
 * Popup listing the nightmare effect icons. Init reads the current nightmare's set and creates one
 * NightmareEffectIcon under Contents for each group except group 0.
 */
namespace UI.NightmareDungeon
{
    using FF;
    using GameData.JsonObject;
    using static Meta.Services;
    using UI.ButtonComponents;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class NightmareEffectInfoPopup : T2MenuUI
    {
        public Transform Contents;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void Init()
        {
            int currentStage = Contexts.World.GetNightmareNextStage();

            var nightmare = Contexts.World.worldNightmareNightmare.Value;

            var roomCountPerGrup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");
            var setEntity = Contexts.GameData.Get<NightmareSet>(nightmare.setID);
            var groups = setEntity.Groups;
            var clearGroupIndex = (currentStage - 1) / roomCountPerGrup;

            var nightmareEffectIconAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_nightmare", "NightmareEffectIcon");

            // Starting at 1 means the set's first group gets no icon.
            for (int i = 1; i < groups.Count; i++)
            {
                var group = groups[i];
                var t = nightmareEffectIconAsset.CreateInst(Contents).GetComponent<NightmareEffectIcon>();
                // The stage given to each icon is the first room of its group: with 5 rooms per
                // group, group 1 gets stage 6 and group 2 gets stage 11.
                t.Init(group.RoomEffGroups, roomCountPerGrup * i + 1);
            }
        }
    }
}
