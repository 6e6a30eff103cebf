/*
 * One row in the Act1002 work sheet, showing a task's text, its reward icons and a Get, Shortcut
 * or Completed button. WorkSheetUI calls Init with the task and itself, then UpdateBtnState. The
 * row reads count progress from world activity entities and claim status through the parent's
 * received-id list. It can be re-initialized for another task after PreReturn, which hands its
 * icons back to the pool.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using FF.Types.Valu;
using UI.Icons;
using Utilities;

namespace UI.Activity
{
    public class WorkSheetItem : MonoBehaviour
    {
        /// <summary>
        /// Declared but not read or written in the code shown.
        /// </summary>
        private Dictionary<string, Queue<Icon>> queuePool = new Dictionary<string, Queue<Icon>>();
        private List<Icon> icons = new List<Icon>();
        private Text MissionText;
        private Transform iconGroup;
        private GameObject Get;
        private GameObject Completed;
        private GameObject Shortcut;
        /// <summary>
        /// Makes Find a one-time step, so Init can run again on the same row for a new task.
        /// </summary>
        private bool bFind = false;

        private GameData.JsonObject.Act1002 act;
        private WorkSheetUI workSheetUI;

        void Find()
        {
            if (bFind)
            {
                return;
            }
            bFind = true;

            iconGroup = transform.Find("iconGroup");
            Get = transform.Find("Btn/Get").gameObject;
            Completed = transform.Find("Btn/Completed").gameObject;
            Shortcut = transform.Find("Btn/Shortcut").gameObject;
            MissionText = transform.Find("MissionText").GetComponent<Text>();
        }

        /// <summary>
        /// Adds reward icons without removing old ones, so a reused row needs PreReturn first.
        /// </summary>
        public void Init(GameData.JsonObject.Act1002 act,WorkSheetUI workSheetUI)
        {
            this.act = act;
            this.workSheetUI = workSheetUI;

            Find();

            foreach (var item in act.rewardValus)
            {
                CreateIcon(item);
            }

            MissionText.text = act.des;

            gameObject.SetActive(true);
        }

        public void UpdateBtnState()
        {
            long curValue = 0, TargetValue = 0;

            if (act.mission.cond != null)
            {
                // The condition level string must split into exactly three '#' parts. Its second
                // and third parts form the key of the activity entity that holds the progress
                // count.
                var data = act.mission.cond.lv.Split('#');

                if (data.Length != 3)
                {
                    // With a malformed key, the text and buttons keep whatever they showed before.
                    return;
                }

                curValue = Contexts.World.GetActivityEntity($"{data[1]}#{data[2]}").worldActivityCount.Value;
                TargetValue = act.mission.cond.rvInt;

                try
                {
                    // The shown progress is capped at the target, so a count of 7 against a target
                    // of 5 is formatted as 5 and 5.
                    MissionText.text = string.Format(Contexts.Meta.TextService.Get(act.des), curValue < TargetValue ? curValue : TargetValue, TargetValue);
                }
                catch
                {
                    Debug.LogError(
                        $"Act1002 活动id : {act.id}\n" +
                        $"翻译id : {act.des}\n" +
                        $"翻译 : {Contexts.Meta.TextService.Get(act.des)}\n"
                    );
                }
            }
            else
            {
                try {
                    // Tasks without a condition are formatted with their day number instead of a
                    // count.
                    MissionText.text = string.Format(Contexts.Meta.TextService.Get(act.des), act.days);
                }
                catch {
                    Debug.LogError(act.id);
                }
            }


            // A claimed task shows Completed and is moved to the end of its list, whatever its
            // category.
            if (workSheetUI.HasReceiveId(act.id))
            {
                Get.SetActive(false);
                Shortcut.SetActive(false);
                Completed.SetActive(true);

                transform.SetAsLastSibling();
            }
            else
            {
                // Category 1 is ready to claim once the count reaches the target. Ready rows move
                // to the top of the list.
                if (act.taskCategory == 1)
                {
                    if (curValue >= TargetValue)
                    {
                        Get.SetActive(true);
                        Shortcut.SetActive(false);
                        Completed.SetActive(false);

                        transform.SetAsFirstSibling();
                    }
                    else
                    {
                        Get.SetActive(false);
                        Shortcut.SetActive(true);
                        Completed.SetActive(false);
                    }
                }
                else if (act.taskCategory == 3)
                {
                    // Category 3 is ready to claim only when every id in includeTask has been
                    // received. An empty list counts as ready.
                    bool bacheive = true;
                    foreach (var id in act.includeTask)
                    {
                        if (!workSheetUI.HasReceiveId(id))
                        {
                            bacheive = false;
                        }
                    }
                    if (bacheive)
                    {
                        Get.SetActive(true);
                        Shortcut.SetActive(false);
                        Completed.SetActive(false);
                    }
                    else
                    {
                        Get.SetActive(false);
                        Shortcut.SetActive(true);
                        Completed.SetActive(false);
                    }
                }

            }
        }

        /// <summary>
        /// Handles the claim reply. Only a successful result changes any state.
        /// </summary>
        private void OnReceiveResponse(L3FuncRes l3FuncRes) {
            if (l3FuncRes.IsOK())
            {
                ReceiveNewRepresentative actReceive = FuncHelper.FuncResFromL3Res<ReceiveNewRepresentative>(l3FuncRes);

                Contexts.World.ApplyChanges(actReceive);

                foreach (var id in actReceive.receive)
                {
                    this.workSheetUI.AddReceiveId(id);
                    // Each id is added both to the parent's local list and to the world's activity
                    // 1002 set. The set is then passed to Replace so the world component is
                    // updated with it.
                    Contexts.World.worldActivityReceive.Values[1002].Add(id);
                    Contexts.World.ReplaceWorldActivityReceive(Contexts.World.worldActivityReceive.Values);
                }

                FF.UIOpener.OpenCommonValuPopupUI(actReceive.addValuResults);

                // Refreshes this row, then the parent's day row and points bar, so claims that
                // unlock others show up.
                UpdateBtnState();
                workSheetUI.UpdateBtnState();
            }
        }

        private void CreateIcon(ValuObj valuObj)
        {
            // Icons come from a shared pool and are parented under iconGroup.
            Icon icon = IconPool.Instance.Get(valuObj, iconGroup);

            icon.gameObject.SetActive(true);
            icon.TouchPanel.SetActive(true);
            icons.Add(icon);

            // The closure captures this reward, so PreReturn must clear listeners before the icon
            // goes back to the pool.
            icon.PointerClickEvent.AddListener((eventData) =>
            {
                FF.UIOpener.OpenInfoTooltipOrPopup(eventData, valuObj);
            });
        }

        public void PreReturn()
        {
            // Hides each icon and clears its listeners before returning it, so a recycled icon
            // keeps no old tooltip handler.
            foreach (var item in icons)
            {
                item.gameObject.SetActive(false);
                item.TouchPanel.SetActive(false);
                item.PointerClickEvent.RemoveAllListeners();
                GameObjectPool<string, Icon>.Return(item);
            }
            icons.Clear();
        }
    }
}
