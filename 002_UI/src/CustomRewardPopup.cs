/*
 * Drives a popup where the player picks one reward for each optional-reward group, and it has two
 * modes. In shop mode, Initialized(ShopPrd) shows one group toggle per id in the product's
 * optionalValuStr. Turning a group on lists its options through SetShowAllRewards. Picking an
 * option runs SetUpSureItem, which puts a pooled preview icon on the group toggle and records the
 * choice in backDic, and SetSaveBtnText then makes the button either step to the next group or,
 * once every group has a choice, write the choices to the world and close. In pass mode,
 * Initialized(int, List<int>, string) shows each pass group's first free reward and lets the
 * button open MarketSurePopup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using FF.Types.Valu;
using FF;
using FF.Res;
using UI;
using UI.Icons;
using System.Linq;
using UI.ButtonComponents;
using UI.Shop.MarketTab_02;

public class CustomRewardPopup : T2MenuUI
{
    #region 变量
    /// <summary>
    /// Pooled option icons for the group shown now, placed under m_kRewardParents; they are
    /// returned whenever another group is shown and in ClosePop.
    /// </summary>
    List<Icon> icons = new List<Icon>();
    /// <summary>
    /// Chosen reward per optional group id; a later pick in the same group overwrites its entry, so
    /// Count is the number of groups that have a choice.
    /// </summary>
    public Dictionary<int, ValuObj> backDic = new Dictionary<int, ValuObj>();
    public List<ValuObj> backObjList = new List<ValuObj>();
    /// <summary>
    /// Optional group ids of the product, in the same order as the visible toggles in rewardList.
    /// </summary>
    private List<int> idList;
    //可选奖励按钮集合
    public List<Toggle> rewardList;
    private List<ValuObj> arrValus;
    public List<Transform> m_kRewardParents;
    //领取按钮
    public BaseButton btnSave;
    private LocalizedText baseBtnText;
    public GameObject notSetText;
    public GameObject hitItem;
    public LocalizedText ItemDescText;
    public LocalizedText iconNameTxt;
    private Image textImg;
    private Color noColor = new Color32(128, 128, 128, 255);
    private Color yesColor = new Color32(42, 168, 255, 255);
    private GameData.JsonObject.ShopPrd _gdShopPrd;

    /// <summary>
    /// Id of the group whose options are listed now; this is a group id, not a position in
    /// rewardList.
    /// </summary>
    private int curIndex;
    /// <summary>
    /// One-based position of the option picked in the current group; 0 means nothing has been
    /// picked since the group was shown.
    /// </summary>
    private int downIndex;
    /// <summary>
    /// Option picked in the current group; it is reset to null each time a group is shown.
    /// </summary>
    private ValuObj upLoadObj;
    /// <summary>
    /// Position in rewardList of the group last picked in or stepped to; the Next button advances
    /// from here.
    /// </summary>
    private int toggleIndex;
    /// <summary>
    /// Preview icons placed on the group toggles' Background children, together with the pass-mode
    /// reward icons.
    /// </summary>
    private List<Icon> tempIconList = new List<Icon>();
    public GameObject DownArea;
    private string _openId;
    #endregion 变量



    /// <summary>
    ///奖励池归还
    /// </summary>
    public void ClosePop()
    {
        // Both icon lists hold pooled objects, so every icon is returned to the pool before the
        // menu closes.
        icons.ForEach((icon) =>
        {
            Utilities.GameObjectPool<string, Icon>.Return(icon);
        });
        tempIconList.ForEach(icon =>
        {
            Utilities.GameObjectPool<string, Icon>.Return(icon);
        });
        Close();
    }

    #region 等级选择按钮监听
    /// <summary>
    /// Handles a group toggle: it ignores off events and repeats of the group already shown,
    /// returns the old option icons, then lays out one icon per option of the OptionalValuStr entry
    /// with this id. Each option toggle is bound to SetUpSureItem; index is the group id and
    /// lengIndex is its position in rewardList.
    /// </summary>
    void SetShowAllRewards(bool arg0, Toggle toggle, int index, int lengIndex)
    {
        if (!arg0)
        {
            return;
        }

        // Reselecting the shown group keeps its icons and its pick. Initialized also calls this
        // right after switching the first toggle on, and this check turns that second call into a
        // no-op when the listener already ran for the same id.
        if (curIndex == index)
        {
            if (arg0)
            {
                return;
            }
        }

        if (icons.Count > 0)
        {
            icons.ForEach(icon =>
            {
                Utilities.GameObjectPool<string, Icon>.Return(icon);
            });
            icons.Clear();
        }

        // Clearing the pick state means any option in the new group is accepted, and no preview is
        // taken back until a pick is made here.
        curIndex = index;
        downIndex = 0;
        upLoadObj = null;

        var gdValus = Contexts.GameData.GetList<OptionalValuStr>().FirstOrDefault(item => item.id == index);
        arrValus = gdValus.arrValus;
        // Slots past the option count are hidden: with 3 options and 5 slots, slots 3 and 4 are
        // turned off.
        for (int i = arrValus.Count; i < m_kRewardParents.Count; i++)
        {
            m_kRewardParents[i].parent.gameObject.SetActive(false);
        }
        for (int i = 0; i < arrValus.Count; i++)
        {
            // Declared inside the loop so each listener lambda captures its own option and
            // position.
            ValuObj valuObj;
            int itemIndex;
            if (arrValus.Count > i)
            {
                valuObj = arrValus[i];
                var icon = IconPool.Instance.Get(valuObj);
                m_kRewardParents[i].parent.gameObject.SetActive(true);
                icon.transform.SetParent(m_kRewardParents[i]);
                icon.transform.localPosition = Vector2.zero;
                icon.transform.localScale = Vector2.one;
                // As the first sibling, the icon draws beneath the slot's other children.
                icon.transform.SetAsFirstSibling();
                // One-based, so it never equals the reset downIndex of 0.
                itemIndex = i + 1;
                Toggle tes = m_kRewardParents[i].gameObject.GetComponentInParent<Toggle>();
                // The toggle is switched off before its listeners are removed, so any callback
                // this fires is an off event, which SetUpSureItem ignores. RemoveAllListeners then
                // drops the handlers bound for the previous group.
                tes.isOn = false;
                tes.onValueChanged.RemoveAllListeners();
                tes.onValueChanged.AddListener((args) =>
                {
                    SetUpSureItem(args, toggle, valuObj, itemIndex, index, lengIndex);
                });
                icons.Add(icon);
            }
        }
    }
    #endregion 等级选择按钮监听

    #region 等级奖励选择
    /// <summary>
    /// Handles an option toggle: it ignores off events and re-picks of the same option, swaps the
    /// preview icon on the group toggle, shows the option's name and description, stores the option
    /// in backDic[optionalId] and rebinds the save button.
    /// </summary>
    void SetUpSureItem(bool arg0, Toggle toggle, ValuObj valuObj, int index, int optionalId, int lengIndex)
    {
        if (!arg0)
        {
            return;
        }

        if (arg0)
        {
            if (arg0 && downIndex == index)
            {
                return;
            }
        }
        // Before placing the new icon on the group toggle, one earlier preview icon is returned,
        // the one already placed on this group's toggle.
        if (tempIconList.Count == idList.Count)
        {
            // This branch runs once the preview count equals the group count, for example 3
            // previews for 3 groups, and it matches the icon by its parent transform.
            Icon icons = tempIconList.FirstOrDefault(item => item.transform.parent == toggle.transform.Find("Background"));
            if (icons != null)
            {
                Utilities.GameObjectPool<string, Icon>.Return(icons);
                tempIconList.Remove(icons);
            }
        }
        else if (tempIconList.Count > 0 && upLoadObj != null)
        {
            // Otherwise a preview is taken back only when a pick was already made in this group
            // since it was shown, because upLoadObj is null right after a group switch.
            Icon icons = tempIconList.FirstOrDefault(item => item.transform.parent == toggle.transform.Find("Background"));
            if (icons != null)
            {
                Utilities.GameObjectPool<string, Icon>.Return(icons);
                tempIconList.Remove(icons);
            }
        }
        downIndex = index;
        upLoadObj = valuObj;
        // Stores this group's rewardList position so Next moves on from the group just answered.
        toggleIndex = lengIndex;
        var icon1 = IconPool.Instance.Get(valuObj);
        tempIconList.Add(icon1);
        icon1.transform.SetParent(toggle.transform.Find("Background"));
        icon1.transform.localPosition = Vector2.zero;
        icon1.transform.localScale = Vector2.one;
        icon1.transform.SetAsFirstSibling();
        notSetText.SetActive(false);
        hitItem.SetActive(true);
        var desc = Contexts.GameData.GetValuDescTextID(valuObj);
        // For an item reward, the description gets the item's SDClearHour as a format argument;
        // other rewards use the plain text.
        if (valuObj.ITM.itemID != null)
        {
            Item item = Contexts.GameData.GetItem(valuObj.ITM.itemID);
            ItemDescText.SetText(desc, item.SDClearHour);
        }
        else
        {
            ItemDescText.SetText(desc);
        }
        iconNameTxt.SetText(Contexts.GameData.GetValuNameText(valuObj));
        backDic[optionalId] = valuObj;
        // Called after the choice is recorded, so the button reflects the updated backDic.Count.
        SetSaveBtnText();
    }

    /// <summary>
    /// Rebinds the save button from scratch on each call, so one handler is attached. Which handler
    /// is used depends on whether every group in idList has an entry in backDic.
    /// </summary>
    public void SetSaveBtnText()
    {
        btnSave.onClick.RemoveAllListeners();
        if (backDic.Count >= idList.Count)
        {
            baseBtnText.SetText("确定");
            textImg.color = yesColor;
            btnSave.onClick.AddListener(() =>
            {
                // Confirm path: one CustomData per backDic entry is sent to the world,
                // ISetCustomItemEventHandler listeners receive the product, and the popup closes
                // and returns its icons.
                CustomDatas setPrdCustom = new CustomDatas();
                setPrdCustom.CustomDataList = new List<CustomDatas.CustomData>();
                foreach (var item in backDic)
                {
                    CustomDatas.CustomData data = new CustomDatas.CustomData();
                    data.id = item.Key;
                    data.valus = item.Value;
                    setPrdCustom.CustomDataList.Add(data);
                }
                Contexts.World.ReplaceWorldShopCustomValu(setPrdCustom);
                GameInst.EventManager.TriggerEvent<ISetCustomItemEventHandler>((handler, eventData) => handler.SetNewShopPrd(_gdShopPrd));
                ClosePop();
            });
        }
        else
        {
            baseBtnText.SetText("下一个");
            textImg.color = yesColor;
            btnSave.onClick.AddListener(() =>
            {
                // Steps to the next group and wraps around: with 3 groups and toggleIndex 2, the
                // value becomes 3 and then 0.
                toggleIndex++;
                if (toggleIndex >= idList.Count)
                {
                    toggleIndex = 0;
                }
                rewardList[toggleIndex].isOn = true;
                // Called directly as well as through the toggle listener; the curIndex check in
                // SetShowAllRewards stops a second rebuild.
                SetShowAllRewards(true, rewardList[toggleIndex], idList[toggleIndex], toggleIndex);
            });
        }
    }
    #endregion 等级奖励选择

    /// <summary>
    /// Shop mode: this must run before any option pick or button rebind, because those read idList,
    /// baseBtnText and textImg, which are set here.
    /// </summary>
    public void Initialized(GameData.JsonObject.ShopPrd gdShopPrd)
    {
        DownArea.SetActive(true);
        // Choices from an earlier opening are dropped, so the confirm path stays closed until
        // every group is picked again.
        backDic.Clear();
        _gdShopPrd = gdShopPrd;
        idList = gdShopPrd.optionalValuStr;
        // Toggles past the group count are hidden; each shown toggle captures its own group id and
        // position on each iteration.
        for (int i = idList.Count; i < rewardList.Count; i++)
        {
            rewardList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < idList.Count; i++)
        {
            rewardList[i].gameObject.SetActive(true);
            int index = idList[i];
            Toggle toggle = rewardList[i];
            int lengIndex = i;
            rewardList[i].onValueChanged.AddListener((value) =>
            {
                SetShowAllRewards(value, toggle, index, lengIndex);
            });
        }
        rewardList[0].GetComponent<Toggle>().isOn = true;
        SetShowAllRewards(true, rewardList[0], idList[0], 0);
        baseBtnText = btnSave.transform.Find("Content/Text").GetComponent<LocalizedText>();
        textImg = btnSave.transform.Find("Content/Image").GetComponent<Image>();
        string str = idList.Count > 1 ? "下一个" : "确定";

        textImg.color = idList.Count > 1 ? yesColor : noColor;
        baseBtnText.SetText(str);
        // Runs last, so the text, colour and click handler it sets are the ones shown when the
        // popup opens.
        SetSaveBtnText();
    }

    /// <summary>
    /// Pass mode: hides DownArea and shows one toggle per pass group with the first free reward of
    /// its ShopPassOptional entry. The icons go into tempIconList so ClosePop returns them.
    /// </summary>
    public void Initialized(int passProIndex, List<int> groupList, string openId)
    {
        DownArea.SetActive(false);
        _openId = openId;
        for (int i = groupList.Count; i < rewardList.Count; i++)
        {
            rewardList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < groupList.Count; i++)
        {
            rewardList[i].gameObject.SetActive(true);
            var passData = Contexts.GameData.GetList<ShopPassOptional>().FirstOrDefault(item => item.group_id == groupList[i]);
            var icon = IconPool.Instance.Get(passData.rewardValus_free[0]);
            tempIconList.Add(icon);
            icon.transform.SetParent(rewardList[i].transform.Find("Background"));
            icon.transform.localPosition = Vector2.zero;
            icon.transform.localScale = Vector2.one;
            icon.transform.SetAsFirstSibling();
            // Listeners are cleared first so that reopening the popup does not stack handlers on
            // the same toggle.
            rewardList[i].onValueChanged.RemoveAllListeners();

            int passShopIndex = i;
            int groupid = groupList[i];
            rewardList[i].onValueChanged.AddListener((value) => {
                GetSetPassItem(value, passShopIndex, passData.rewardValus_free[0], passProIndex, groupid);
            });
        }
        // When this changes the toggle's value, it fires the listener, which shows the first
        // group's reward and binds the button.
        rewardList[0].GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// Shows the selected pass reward and binds the button to open MarketSurePopup with the pass
    /// index, group id and stored open id, then close this popup.
    /// </summary>
    public void GetSetPassItem(bool value, int shopIndex, ValuObj valuObj, int passProIndex, int passIdIndex)
    {
        if (!value)
        {
            return;
        }

        var desc = Contexts.GameData.GetValuDescTextID(valuObj);
        if (valuObj.ITM.itemID != null)
        {
            Item item = Contexts.GameData.GetItem(valuObj.ITM.itemID);
            ItemDescText.SetText(desc, item.SDClearHour);
        }
        else
        {
            ItemDescText.SetText(desc);
        }
        notSetText.SetActive(false);
        hitItem.SetActive(true);

        btnSave.onClick.RemoveAllListeners();
        // Looked up here because pass mode does not run the shop Initialized that sets
        // baseBtnText.
        baseBtnText = btnSave.transform.Find("Content/Text").GetComponent<LocalizedText>();
        baseBtnText.SetText("确定");
        iconNameTxt.SetText(Contexts.GameData.GetValuNameText(valuObj));
        btnSave.onClick.AddListener(() =>
        {
            UIOpener.OpenMenuUI("ui_market", "MarketSurePopup", go =>
            {
                go.GetComponent<MarketSurePopup>().Initialized(passProIndex, passIdIndex, _openId);
            });
            ClosePop();
        });
    }
}
