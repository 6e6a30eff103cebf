/*
 * Shows one mission row of activity 1001: reward icons taken from the shared icon pool, a progress
 * bar filled from a world activity counter, and Get/Completed/Shortcut buttons chosen from
 * progress and the received-ID set. Init must run first, because it resolves the child objects and
 * caches the counts that UpdateBtnState and the reward callback compare. PreReturn undoes Init's
 * icon work. Because Init appends to the icon list, PreReturn needs to run before the row is set
 * up again.
 */
using System.Collections.Generic;
using FF;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI.Activity
{
    public class UnitMassItem : MonoBehaviour
    {
        Transform iconGroup;
        GameObject Get;
        GameObject Completed;
        GameObject Shortcut;
        Scrollbar scrollbar;
        Text scrollbarText;

        List<Icon> icons = new List<Icon>();
        GameData.JsonObject.Act1001 act;
        long currMisCount;
        long maxMisCount;

        /// <summary>
        /// Children are found by fixed paths, so renaming "Btn/Get", "Scrollbar/Sliding Area/Text"
        /// or the other children in the prefab makes these lookups fail.
        /// </summary>
        private void Find()
        {
            iconGroup = transform.Find("iconGroup");
            Get = transform.Find("Btn/Get").gameObject;
            Completed = transform.Find("Btn/Completed").gameObject;
            Shortcut = transform.Find("Btn/Shortcut").gameObject;
            scrollbar = transform.Find("Scrollbar").GetComponent<Scrollbar>();
            scrollbarText = transform.Find("Scrollbar/Sliding Area/Text").GetComponent<Text>();
        }

        public void Init(GameData.JsonObject.Act1001 act)
        {
            Find();      

            this.act = act;

            // 아이템 UI 세팅
            foreach (var rewardValu in act.rewardValus)
            {
                // Copied into a local for each pass so that each tooltip listener keeps the reward
                // of its own loop pass.
                FF.Types.Valu.ValuObj val = rewardValu;
                var icon = IconPool.Instance.Get(rewardValu, iconGroup, false);
                icon.gameObject.SetActive(true);
                icon.TouchPanel.SetActive(true);
                icon.PointerClickEvent.AddListener(eventData => UIOpener.OpenInfoTooltipOrPopup(eventData, val));
                icons.Add(icon);
            }

            if (act.mission.cond != null)
            {
                // The condition string must split on '#' into exactly three parts, and the last
                // two are rejoined to key the world activity, so "x#y#z" looks up "y#z". Any other
                // count returns here, before UpdateBtnState, and the buttons keep whatever state
                // the prefab gave them.
                var arr = act.mission.cond.lv.Split('#');
                if (arr.Length != 3)
                    return;

                var worldActEntity = Contexts.World.GetActivityEntity(string.Format("{0}#{1}", arr[1], arr[2]));
                // 스크롤바 세팅
                currMisCount = worldActEntity.worldActivityCount.Value;
                maxMisCount = act.mission.cond.rvInt;
                // The label caps the current count at the target, but the bar size does not: a
                // current count of 7 against a target of 5 shows "5/5" with a size of 7/5 = 1.4.
                scrollbarText.text = string.Format("{0}/{1}", currMisCount < maxMisCount ? currMisCount : maxMisCount, maxMisCount);
                scrollbar.size = (float)currMisCount / maxMisCount;
            }

            // 버튼 상태 세팅
            UpdateBtnState();
        }

        /// <summary>
        /// Hides each icon, clears its touch panel and its click listeners so a reused icon carries
        /// no tooltip from this row, then hands it back to the pool.
        /// </summary>
        public void PreReturn()
        {
            foreach (var icon in icons)
            {
                icon.gameObject.SetActive(false);
                icon.TouchPanel.SetActive(false);
                icon.PointerClickEvent.RemoveAllListeners();
                IconPool.Return(icon);
            }
            icons.Clear();
        }

        /// <summary>
        /// The received check comes first: if act.id is already in the 1001 received set, Completed
        /// shows even when the count falls short. Otherwise, reaching the target shows Get. When
        /// neither holds, no button is touched.
        /// </summary>
        private void UpdateBtnState()
        {
            if (Contexts.World.worldActivityReceive.Values[1001].Contains(act.id))
            {
                Shortcut.SetActive(false);
                Completed.SetActive(true);
                Get.SetActive(false);
            }
            else if (currMisCount >= maxMisCount)
            {
                Shortcut.SetActive(false);
                Get.SetActive(true);
                Completed.SetActive(false);                
            }            
        }

        /// <summary>
        /// 클라이언트 역전파 콜백
        /// </summary>
        /// <param name="l3FuncRes"></param>
        void ReceiveUnitMassMissionActReward(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            // A failed result does nothing, so the buttons and the world state stay as they were.
            if (l3FuncRes.IsOK())
            {
                var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.ReceiveAssembly>(l3FuncRes);
                Contexts.World.ApplyChanges(res);

                foreach (var id in res.receive)
                {
                    // 갱신
                    Contexts.World.worldActivityReceive.Values[1001].Add(id);
                    // Each received ID is added to the 1001 set, and the receive component is
                    // replaced with that same collection before UpdateBtnState reads it below.
                    Contexts.World.ReplaceWorldActivityReceive(Contexts.World.worldActivityReceive.Values);
                }

                UIOpener.OpenCommonValuPopupUI(res.addValuResults);

                UpdateBtnState();
            }
        }

    }
}
