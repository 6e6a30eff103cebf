/*
 * Serializable group of a reward panel's parts. SetRewardAmountText formats the per-minute amount
 * with FFInteger and passes it as the only format argument of the given text ID.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using FENVOLIA.Backend;

[Serializable]
public class UIRewardAmountElement
{
    [SerializeField] public RectTransform m_kInfoPanel = null;
    [SerializeField] public GameObject m_kIconGameObject = null;
    [SerializeField] public LocalizedText m_kAmountText = null;


    public void SetRewardAmountText(string strTextID, long lAmountPerMinute)
    {
        string strAmountPerMinute = Utilities.FFInteger.FormattedStr(lAmountPerMinute);
        m_kAmountText.SetText(strTextID, strAmountPerMinute);
    }


    public void Destroy()
    {
        m_kInfoPanel = null;
        m_kIconGameObject = null;
        m_kAmountText = null;
    }
}
