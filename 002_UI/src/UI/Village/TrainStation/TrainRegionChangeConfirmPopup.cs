/*
 * Confirm popup for opening a region. Initialize stores the region and both callbacks, loads the
 * region icon prefab, and sets the localized name and the crystal cost from the
 * GACHA_REGION_OPEN_COST constant. The confirm button is enabled only when that cost is held.
 * Confirm closes before calling back, close calls back before closing, and the Android back button
 * takes the close path; the created icon object is destroyed with the popup.
 */
using GameData.JsonObject;
using UI.ButtonComponents;
using ButtonComponents;
using System;
using FF;
using FF.Types.Valu;
using Meta;
using UnityEngine;
using Region = GameEnums.Region;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI.Village.TrainStation
{
public class TrainRegionChangeConfirmPopup : T2MenuUI
{
    [SerializeField] private Transform m_kRegionIconBase;
    [SerializeField] private LocalizedText m_kRegionText;
    [SerializeField] private CostBoard m_kCostBoard; 

    public DarkableButton AddBtn;

    private Region                  m_eRegion = Region.NONE;
    private Action<Region> m_funcOnClickConfirm;
    private Action<Region> m_funcOnClickClose;
    private GameObject              m_kIconObject;
    
    public void Initialize(Region eRegion, Action<Region> funcOnClickConfirmButton, Action<Region> funcOnClickCloseButton)
    {
        m_eRegion           = eRegion;
        m_funcOnClickConfirm = funcOnClickConfirmButton;
        m_funcOnClickClose = funcOnClickCloseButton;

        // The region's enum name builds the text key: a region named ABC gives UNIT_REGION_ABC.
        string                    strKeyword = m_eRegion.ToString();
        string                    localKey = $"UNIT_REGION_{strKeyword}";
        ConstValu                 constValu = Contexts.GameData.Get<ConstValu>("GACHA_REGION_OPEN_COST");
        long                      lCost      = constValu.valuObj.CRN.amount;

        SetRegionIconImage();
        SetRegionText(localKey);
        SetCostIconImage(constValu.valuObj);
        SetCostText(lCost);
        UpdateButton();
    }

    /// <summary>
    /// The confirm button is Normal only when the player holds the full region open cost; otherwise
    /// it is Disable.
    /// </summary>
    private void UpdateButton()
    {
        ConstValu kValuObj = Contexts.GameData.Get<ConstValu>("GACHA_REGION_OPEN_COST");
        if (Contexts.World.HasConsumable(kValuObj.valuObj))
        {
            AddBtn.SetButtonState(DarkableButtonComponents.ButtonState.Normal);
        }
        else
        {
            AddBtn.SetButtonState(DarkableButtonComponents.ButtonState.Disable);
        }    
    }

    private void SetRegionIconImage()
    {
        string                   strKeyword = m_eRegion.ToString();
        string                   strAddress = "Common/RegionIcon/" + strKeyword;
        // The prefab address uses the same enum name, so a region named ABC loads
        // Common/RegionIcon/ABC under m_kRegionIconBase; the instance is kept for OnDestroy.
        PrefabAsset              kAsset     = Contexts.Meta.AssetService.LoadAssetPrefabUI(strAddress);
        m_kIconObject = kAsset.CreateInst(m_kRegionIconBase);
    }

    private void SetRegionText(string strRegionTextLocalKey)
    {
        m_kRegionText.SetText(strRegionTextLocalKey);
    }

    private void SetCostIconImage(ValuObj kCostValuObj)
    {
    }
        
    private void SetCostText(long lCost)
    {
        m_kCostBoard.SetCost(CrnType.crystal, lCost);
    }

    /// <summary>
    /// The popup closes first and the confirm callback runs afterwards with the stored region.
    /// </summary>
    public void OnClickConfirmButton()
    {
        Close();
        m_funcOnClickConfirm(m_eRegion);
    }

    /// <summary>
    /// The close callback runs while the popup is still open, and only then does it close.
    /// </summary>
    public void OnClickCloseButton()
    {
        m_funcOnClickClose(m_eRegion);
        Close();
    }

    public override void OnAndroidBackButton()
    {
        OnClickCloseButton();
    }

    /// <summary>
    /// The icon instance is created under the icon base, so it is destroyed explicitly here along
    /// with the popup.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        if (m_kIconObject != null)
        {
            Destroy(m_kIconObject);
            m_kIconObject = null;
        }

        m_kRegionIconBase = null;
        m_kRegionText     = null;
        m_eRegion         = Region.NONE;
        m_funcOnClickConfirm = null;
    }
}
}
