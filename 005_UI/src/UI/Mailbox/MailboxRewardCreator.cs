/*
 * Turns reward value objects into pooled icons for mail rows and gives them back to the pool.
 * CreateMailReward skips items whose game-data category is INVENTORY and creates one icon for each
 * remaining value, in input order. CreateRewardIcon scales and activates each icon. When touch is
 * enabled, it also wires a click that opens info for that value. The class keeps no state, so
 * Initialize and Destroy do nothing.
 */
using Entitas;
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using Utilities;
using Valu = FF.Types.Valu;
using ValuObj = FF.Types.Valu.ValuObj;
namespace UI.Mailbox
{
    public class MailboxRewardCreator
    {
        public MailboxRewardCreator() { }

        public void Initialize() { }
        
        public List<Icon> CreateMailReward(
            IEnumerable<ValuObj> rewardValuObjs, 
            Transform kParent, 
            float fIconScale, 
            bool bIsTouchActive)
        {
            // Materialising the sequence once gives an indexable list and enumerates the caller's
            // sequence only a single time.
            List<ValuObj> rewardValuList = rewardValuObjs.ToList();

            int iValuCount = rewardValuList.Count;
            // The capacity is an upper bound. For example, three values where one is an INVENTORY
            // item produce a two-icon list.
            List<Icon> returnIconList = new List<Icon>( iValuCount );

            Icon createdIcon = null;
            ValuObj tmpObj = null;

            for (int iValuIndex = 0; iValuIndex < iValuCount; iValuIndex++)
            {
                tmpObj = rewardValuList[iValuIndex];
                
                if(tmpObj.Category == Category.ITM)
                {
                    // Only ITM values need the game-data item lookup. Other categories always get
                    // an icon.
                    GameEnums.ItemCategory itemCatetory = Contexts.GameData.GetItem(tmpObj.ITM.itemID).Category;
                    if(itemCatetory == GameEnums.ItemCategory.INVENTORY)
                    {
                        continue;
                    }
                }

                createdIcon = CreateRewardIcon(tmpObj, kParent, fIconScale, bIsTouchActive);
                returnIconList.Add(createdIcon);
            }

            return returnIconList;
        }

        public Icon CreateRewardIcon(
            ValuObj kValuObj, 
            Transform kParent, 
            float fIconScale, 
            bool bIsTouchActive)
        {
            Icon kIcon = IconPool.Instance.Get(kValuObj, kParent, false);
            // Uniform scale on all three axes. MailboxRow passes its serialized 0.75 by default.
            kIcon.GetComponent<RectTransform>().localScale = new Vector3(fIconScale, fIconScale, fIconScale);

            kIcon.gameObject.SetActive(true);
            if (bIsTouchActive)
            {
                kIcon.TouchPanel.SetActive(true);
                // The delegate captures kValuObj, so each icon opens the tooltip or popup for its
                // own reward value.
                kIcon.PointerClickEvent.AddListener(
                    delegate (UnityEngine.EventSystems.PointerEventData kPoineterEventData) 
                    { UIOpener.OpenInfoTooltipOrPopup(kPoineterEventData, kValuObj); });

            }
            else
            {
                kIcon.TouchPanel.SetActive(false);
            }

            return kIcon;
        }

        public void ClearRewardIcons(ref List<Icon> listRewardIcons)
        {
            // A null list is accepted. MailboxRow calls this before its icon list has ever been
            // assigned.
            if (listRewardIcons == null)
            {
                return;
            }

            for (int iListIndex = 0; iListIndex < listRewardIcons.Count; iListIndex++)
            {
                if (listRewardIcons[iListIndex] != null)
                {
                    IconPool.Return(listRewardIcons[iListIndex]);
                    listRewardIcons[iListIndex] = null;
                }
            }
            // The list is emptied in place, so the caller keeps the same list object, now with no
            // entries.
            listRewardIcons.Clear();
        }

        public void Destroy()
        {
        }
    }
}
