/*
 * Fills a VIP progress panel when the object wakes. Awake reads the player's shop VIP level
 * (clamped to at least 0) and the top level in the VipLevel table, works out a viewable level from
 * the VipView table, then calls Init. Init loads the blessing icon for the current level into
 * BlessingIconSlot. It then fills the point text, the Gauge animator float and the
 * remaining-points text against the next level's vipPoint. Init reads the VIP level from World
 * again rather than using the fields Awake set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class OutVipLevelSet : MonoBehaviour
{
    public Transform BlessingIconSlot;
    GameObject m_kIconImage;

    [SerializeField] Text m_kVIPPointText = default;
    [SerializeField] Animator m_kVIPPointAnimator = default;
    [SerializeField] Text m_kRemainText = default;

    float _fValue;
    int _vipLevel;
    const int _minimumVipLevel = 0;
    int _maximumVipLevel;
    int _maxVipLevel;

    int _previewVipLevel;

    protected void Awake()
    {
        //현재 VIP 레벨
        _vipLevel = Contexts.World.GetShopVipLevel();
        if (_vipLevel < _minimumVipLevel)
        {
            _vipLevel = _minimumVipLevel;
        }

        _previewVipLevel = _vipLevel;

        //최대 VIP 레벨(Gamedata에 정의된 최대 레벨)
        _maxVipLevel = Contexts.GameData.GetList<GameData.JsonObject.VipLevel>().Last().Level;

        //최대 VIP 혜택볼 수 있는 레벨
        _maximumVipLevel = GetMaximumVipLevel();

        Init();
    }

    /// <summary>
    /// Uses the value of the first VipView row whose min..max range holds the current level. A
    /// negative value becomes the level plus the VIP_VIEW_NEXT_BENEFIT constant, and no matching
    /// row leaves 0. Example: level 5 with a row 3..6 of value -1 gives 5 plus the constant.
    /// </summary>
    int GetMaximumVipLevel()
    {
        var maximumVipLevel = 0;
        foreach (var pair in Contexts.GameData.GetList<GameData.JsonObject.VipView>())
        {
            if (pair.min <= _vipLevel && _vipLevel <= pair.max)
            {
                maximumVipLevel = pair.value;
                break;
            }
        }

        if (maximumVipLevel < 0)
        {
            maximumVipLevel = _vipLevel + Contexts.GetConstant<int>("VIP_VIEW_NEXT_BENEFIT");
        }
        return maximumVipLevel;
    }
    

    public void Init()
    {
        int vipLevel = Mathf.Max(_minimumVipLevel, Contexts.World.GetShopVipLevel());
        int curVipPoint = GetShopVipPoint();
        m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common)
            .Get("ui", "UIImage/IconImage/BlessingIcon/" + GetVipIcon(vipLevel), BlessingIconSlot, false);
        m_kIconImage.gameObject.SetActive(true);
        m_kIconImage.GetComponentInChildren<Text>().text = string.Format("{0}",vipLevel);

        // Row for the next level; null means there is no higher level, and the else branch then
        // shows a full gauge and 0 remaining.
        GameData.JsonObject.VipLevel vipLevelView = Contexts.GameData.Get<GameData.JsonObject.VipLevel>(vipLevel + 1);

        if(vipLevelView != null)
        {
            int nextVipPoint = vipLevelView.vipPoint;
            int cur = curVipPoint;
            string text = cur + "/" + nextVipPoint;
            m_kVIPPointText.text = text;

            // Example: 300 points toward 500 shows "300/500", gauge 0.6 and 200 remaining.
            _fValue = (float)cur / nextVipPoint;
            m_kVIPPointAnimator.SetFloat("Gauge", _fValue);

            int quantity = (int)(nextVipPoint - cur);
            m_kRemainText.text = Contexts.Meta.TextService.Get("VIP_LEVEL_NEED_EXP", quantity);
        }
        else
        {
            m_kVIPPointText.text = string.Empty;
            _fValue = 1f;
            m_kVIPPointAnimator.SetFloat("Gauge", _fValue);
            m_kRemainText.text = Contexts.Meta.TextService.Get("VIP_LEVEL_NEED_EXP", 0);
        }
    }

    string GetVipIcon(int vipLevel)
    {
        return Contexts.GameData.Get<GameData.JsonObject.VipLevel>(vipLevel).icon;
    }

    int GetShopVipPoint()
    {
        var currentVipLevel = Mathf.Max(_minimumVipLevel, Contexts.World.GetShopVipLevel());
        var currentVipPoint = Contexts.World.GetShopVipPoint();
        // Never returns less than the current level's own vipPoint threshold, so the gauge starts
        // at least at that threshold.
        return Mathf.Max(Contexts.GameData.Get<GameData.JsonObject.VipLevel>(currentVipLevel).vipPoint, currentVipPoint);
    }
}
