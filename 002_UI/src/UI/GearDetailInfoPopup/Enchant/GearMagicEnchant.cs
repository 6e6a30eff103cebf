/*
 * Runs the screen that imbues one gear entity with an MC item from inventory. Initialize stores
 * the gear's entity id, which every later refresh uses to read the gear from the world context,
 * and then fills the gear icon, the name, the current-item panel and the grid of held MC items.
 * Clicking a grid icon goes through OnClickMonsterIcon to UpdateMCIcon, which stores the pick and
 * refreshes the after panel, cost board, button, layout and after icon. OnClickEnchantButton
 * checks the pick, the gold and whether the gear already holds an item, then runs RequestEnchant
 * either directly or through a confirm popup. While the screen is enabled, inventory count changes
 * rebuild the grid.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;


using System.Linq;
using System.Text;

using UI.ButtonComponents;
using Entitas;

using GameEnums;
using GameData.JsonObject;
using FF.Types;
using FF.Types.Valu;
using FENVOLIA.Backend;
using FF.GameLog;
using Utilities;

using UI.IconGrids;
using UI.Icons;
using FF.Res;
using FF.GameLog.LogData.equip;
using Gear = GameData.JsonObject.Gear;

namespace UI.GearDetailInfoPopup.Enchant
{
public class GearMagicEnchant : T1MenuUI, IWorldInvenAnyItemCountListener
{
    [SerializeField]
    private GearEnchantIconGrid m_kIconGrid = null;
    [SerializeField]
    private GameObject m_kEmptyMonsterItemTextObject = null;

    // 기어 아이콘 베이스
    [SerializeField]
    private Transform m_kGearIconBase = null;
    [SerializeField]
    private LocalizedText m_kGearNameText = null;

    [SerializeField]
    private Animator m_kEnchantAnimator = null;


    // 마력 변경전 아이콘
    [SerializeField]
    private GameObject m_kBeforeEquipMCItemIconObject = null;
    [SerializeField]
    private Transform m_kBeforeEquipMCItemIconBase = null;
    // 마력 변경후 아이콘
    [SerializeField]
    private GameObject m_kAfterEquipMCItemIconObject = null;
    [SerializeField]
    private Transform m_kAfterEquipMCItemIconBase = null;


    [SerializeField]
    private LocalizedText m_kBeforeMCItemNameText = null;
    [SerializeField]
    private LocalizedText m_kBeforeStatValuText = null;
    // None
    [SerializeField]
    private GameObject m_kBeforeNoneStatTextObject = null;

    [SerializeField]
    private LocalizedText m_kAfterMCItemNameText = null;
    [SerializeField]
    private LocalizedText m_kAfterStatValuText = null;
    // None
    [SerializeField]
    private GameObject m_kAfterNoneStatTextObject = null;


    [SerializeField]
    private GameObject m_kTouchBlocker = null;
    
    [SerializeField]
    private DarkableButton m_kEnchantButton = null;

    [SerializeField]
    private GameObject m_kBeforeObject = null;
    [SerializeField]
    private GameObject m_kArrowObject = null;
    [SerializeField]
    private GameObject m_kAfterObject = null;

    /// <summary>
    /// Shows the gold cost of the current pick; UpdateCostBoard sets it to 0 when nothing is
    /// picked.
    /// </summary>
    public CostBoard CostBoard = null;

    /// <summary>
    /// ID and grid index of the MC item picked in the grid. Null and -1 mean nothing is picked, and
    /// the cost, button and panels treat that as the empty state.
    /// </summary>
    private string m_strSelectedMonsterItemID = null;
    private int m_nSelectedIconIndex = -1;
    /// <summary>
    /// Entity id of the gear being imbued, set by Initialize. Every refresh looks the gear up again
    /// by this id, so Initialize must run before any other method here.
    /// </summary>
    private int m_nGearEntityID = -1;

    /// <summary>
    /// Icons borrowed from IconPool. Each one goes back to the pool before a replacement is
    /// fetched, and again when the screen closes or is destroyed.
    /// </summary>
    private GearIcon m_kGearIcon = null;
    private Icon m_kBeforeEquipMCItemIcon = null;
    private Icon m_kAfterEquipMCItemIcon = null;


    public void Initialize(int nGearEntityID)
    {
        // Stored first, because the Update methods below read the gear from the world by this id.
        m_nGearEntityID = nGearEntityID;
        
        // Grid clicks are routed to OnClickMonsterIcon, which drives the pick.
        m_kIconGrid.FuncOnClickIcon += OnClickMonsterIcon;

        WorldEntity gearE = Contexts.World.GetEntityWithId( m_nGearEntityID );
        string strMCItemID = gearE.worldGearMCItemID.Value;
        Gear kGearData = gearE.worldGDGear.GDGear;
        
        UpdateGearIcon( gearE );
        UpdateGearName( kGearData );
        UpdateBeforeEquipMCItemIcon( strMCItemID );
        UpdateIconGrid();
        UpdateBeforeStatPanel( strMCItemID );
        // The after panel, button, cost board and before/after layout start in the no-pick state.
        UpdateAfterStatPanel( null );
        UpdateEnchantButton( string.Empty );
        m_kTouchBlocker.SetActive( false );
        UpdateCostBoard( string.Empty );

        UpdateAfterObject( string.Empty );
    }

    public GearEnchantIconGrid GetIconGrid()
    {
        return m_kIconGrid;
    }

    private void UpdateGearName( Gear kGearData )
    {
        string strName = Meta.GameDataService.GetGearName( kGearData );

        m_kGearNameText.SetText( strName );
    }

    private void UpdateBeforeEquipMCItemIcon(string strMCItemID)
    {
        // The previous icon goes back to the pool first, so repeated refreshes don't leave stale
        // icons under the base.
        if ( m_kBeforeEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kBeforeEquipMCItemIcon );
            m_kBeforeEquipMCItemIcon = null;
        }

        // An empty id leaves the slot with no icon. Otherwise the new pooled icon opens the info
        // popup for that item when tapped.
        if ( string.IsNullOrEmpty( strMCItemID ) == false )
        {
            ValuObj vo = ValuObj.CreateValuITM( strMCItemID );
            m_kBeforeEquipMCItemIcon = UI.Icons.IconPool.Instance.Get(vo, m_kBeforeEquipMCItemIconBase);
            m_kBeforeEquipMCItemIcon.gameObject.SetActive( true );
            m_kBeforeEquipMCItemIcon.TouchPanel.SetActive( true );
            m_kBeforeEquipMCItemIcon.PointerClickEvent.AddListener( delegate(UnityEngine.EventSystems.PointerEventData kEventData)
                                                                    {
                                                                        FF.UIOpener.OpenMagicEnchantInfoPopup( vo );
                                                                    } );
        }
    }

    private void UpdateAfterEquipMCItemIcon( string strMCItemID )
    {
        // Same pattern as the before icon, but driven by the grid pick; passing null only clears
        // it.
        if( m_kAfterEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kAfterEquipMCItemIcon );
            m_kAfterEquipMCItemIcon = null;
        }

        if ( string.IsNullOrEmpty( strMCItemID ) == false )
        {
            ValuObj vo = ValuObj.CreateValuITM( strMCItemID );
            m_kAfterEquipMCItemIcon = UI.Icons.IconPool.Instance.Get(vo, m_kAfterEquipMCItemIconBase);
            m_kAfterEquipMCItemIcon.gameObject.SetActive( true );
            m_kAfterEquipMCItemIcon.TouchPanel.SetActive( true );
            m_kAfterEquipMCItemIcon.PointerClickEvent.AddListener( delegate(UnityEngine.EventSystems.PointerEventData kEventData)
                                                                    {
                                                                        FF.UIOpener.OpenMagicEnchantInfoPopup( vo );
                                                                    } );
        }
    }

    private void UpdateIconGrid()
    {
        // If the item the gear already holds is also in inventory, it is moved to the end of the
        // list. For example, [C, B, A] with B held becomes [C, A, B].
        List<string> listMonsterItemIDs = GetMonsterItemIDs();
        string strMCItemID = Contexts.World.GetEntityWithId( m_nGearEntityID ).worldGearMCItemID.Value;
        if( (string.IsNullOrEmpty( strMCItemID ) == false) &&
            (listMonsterItemIDs.Contains( strMCItemID )) )
        {
            listMonsterItemIDs.Remove( strMCItemID );
            listMonsterItemIDs.Add( strMCItemID );
        }
        m_kIconGrid.Init(listMonsterItemIDs);
        // The empty-text object shows only when no MC item is held at all.
        m_kEmptyMonsterItemTextObject.SetActive(listMonsterItemIDs.Count == 0);

        // The held item is stored as the grid's inactive id, which later icon refreshes use, and
        // its mark is also set now on the icon found by that id.
        m_kIconGrid.SetInactiveMCItemID( strMCItemID );

        if( string.IsNullOrEmpty(strMCItemID) == false )
        {
            m_kIconGrid.SetIconInactiveMark( strMCItemID, true );
        }
    }

    private void UpdateBeforeStatPanel(string strMCItemID)
    {
        // When the gear has no item, only the None text is turned on; the name and stat text keep
        // whatever they showed before.
        if (string.IsNullOrEmpty(strMCItemID))
        {
            m_kBeforeNoneStatTextObject.SetActive(true);
            return;
        }
        m_kBeforeNoneStatTextObject.SetActive(false);
        
        Item kItemData = Contexts.GameData.GetItem(strMCItemID);

        StringBuilder builder = new StringBuilder();
        // Effect texts are joined by line breaks with none at the end, so three effects give three
        // lines with two breaks between them.
        for (int i = 0; i < kItemData.ECEffects.Count; ++i)
        {
            builder.Append(kItemData.ECEffects[i].GetEffectTextFull());

            if (i != kItemData.ECEffects.Count - 1)
            {
                builder.AppendLine();
            }
        }
        m_kBeforeStatValuText.text.text = builder.ToString();
        m_kBeforeMCItemNameText.SetText( kItemData.NameText );
    }

    private void UpdateAfterStatPanel(string strTargetMCItemID)
    {
        // With no pick, None is shown and the stat text is hidden. Otherwise the stat lines are
        // built the same way as in UpdateBeforeStatPanel.
        if (string.IsNullOrEmpty(strTargetMCItemID))
        {
            m_kAfterNoneStatTextObject.SetActive(true);

            m_kAfterStatValuText.gameObject.SetActive( false );
            return;
        }
        m_kAfterNoneStatTextObject.SetActive(false);

        m_kAfterStatValuText.gameObject.SetActive( true );

        Item kItemData = Contexts.GameData.GetItem(strTargetMCItemID);

        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < kItemData.ECEffects.Count; ++i)
        {
            builder.Append(kItemData.ECEffects[i].GetEffectTextFull());

            if (i != kItemData.ECEffects.Count - 1)
            {
                builder.AppendLine();
            }
        }

        m_kAfterStatValuText.text.text = builder.ToString();
        m_kAfterMCItemNameText.SetText( kItemData.NameText );
    }

    private void UpdateEnchantButton( string strMCItemID )
    {
        // The button is dark when no MC item is held or when strMCItemID is empty. It is active
        // only when items are held and an id is passed in.
        List<string> listMonsterItemIDs = GetMonsterItemIDs();

        string strCurMCItemID = Contexts.World.GetEntityWithId( m_nGearEntityID ).worldGearMCItemID.Value;
        if( (string.IsNullOrEmpty( strCurMCItemID ) == false) &&
            (listMonsterItemIDs.Contains( strCurMCItemID )) )
        {
            listMonsterItemIDs.LastIndexOf( strCurMCItemID );
        }

        if ( listMonsterItemIDs.Count == 0 )
        {
            m_kEnchantButton.SetButtonState( global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark, false );
            return;
        }
            
        m_kEnchantButton.SetButtonState( string.IsNullOrEmpty( strMCItemID ) ? 
                                           global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark :
                                           global::ButtonComponents.DarkableButtonComponents.ButtonState.Active,
                                         false );
    }

	/// <summary>
	/// There are three cases. Clicking the item the gear already holds shows a toast and changes
	/// nothing. Clicking the current pick again clears it. Any other click moves the check mark to
	/// the new icon and refreshes the panels for it.
	/// </summary>
	public void OnClickMonsterIcon(string strMonsterItemID, int nIconIndex)
    {
        if ( Contexts.World.GetEntityWithId( m_nGearEntityID ).worldGearMCItemID.Value == strMonsterItemID )
        {
            FF.UIOpener.OpenToastMessage( "TOASTMSG_CAN_NOT_ENCHANT_SAME_ITEM" );
            return ;
        }

        if ( m_strSelectedMonsterItemID == strMonsterItemID )
		{
            m_kIconGrid.SetIconCheckMark(m_nSelectedIconIndex, false);
			// Index -1 makes the check-mark call in UpdateMCIcon do nothing, and the null id puts
			// every panel back in the empty state.
			UpdateMCIcon( null, -1, false );
			return;
		}

		if (string.IsNullOrEmpty(m_strSelectedMonsterItemID) == false)
		{
            // The old icon is unchecked before UpdateMCIcon checks the new index, because the grid
            // keeps only one checked index.
            m_kIconGrid.SetIconCheckMark(m_nSelectedIconIndex, false);
            UpdateMCIcon( strMonsterItemID, nIconIndex );
			return;
		}

        UpdateMCIcon( strMonsterItemID, nIconIndex );
	}
	
    /// <summary>
    /// The one place that changes the pick. The fields are set first because the refreshes below
    /// read them; show is false only when clearing.
    /// </summary>
    private void UpdateMCIcon(string strMonsterItemID, int nIconIndex, bool show = true)
    {
        m_strSelectedMonsterItemID = strMonsterItemID;
        m_nSelectedIconIndex = nIconIndex;
        m_kIconGrid.SetIconCheckMark(m_nSelectedIconIndex, show);

        UpdateAfterStatPanel(m_strSelectedMonsterItemID);
        UpdateCostBoard(m_strSelectedMonsterItemID);
        UpdateEnchantButton(m_strSelectedMonsterItemID);
        UpdateAfterObject(m_strSelectedMonsterItemID);
        UpdateAfterEquipMCItemIcon(m_strSelectedMonsterItemID);
    }

    public void OnClickEnchantButton()
    {
        // Checks run in this order: a pick must exist, its gold cost must be affordable, and a
        // gear that already holds an item asks for confirmation through the alert popup before
        // RequestEnchant runs.
        if ( string.IsNullOrEmpty( m_strSelectedMonsterItemID ) )
        {
            FF.UIOpener.OpenToastMessage( "GEAR_ENCHANT_SELECT_MONSTER_TO_USE" );
            return ;
        }

        int nTotalCost = 0;
        nTotalCost += GetRequireGold( m_strSelectedMonsterItemID );

        ValuObj stValuObj = ValuObj.CreateValuCRN( CrnType.gold, nTotalCost );
        
        if ( Contexts.World.HasConsumable( stValuObj ) == false )
        {
            FF.UIOpener.OpenValuNotEnoughToastMessage( stValuObj );
            return;
        }

        if ( IsAlreadyEnchantGear() )
        {
            OpenAlertPopup();
            return;
        }

        RequestEnchant();
    }

    /// <summary>
    /// Rebuilds the screen from the gear's new imbue and clears the selection panels. It also
    /// resets m_strSelectedMonsterItemID.
    /// </summary>
    public void OnFinishEnchant()
    {
        WorldEntity gearE = Contexts.World.GetEntityWithId( m_nGearEntityID );
        string strMCItemID = gearE.worldGearMCItemID.Value;
        
        m_strSelectedMonsterItemID = null;
        m_nSelectedIconIndex = -1;
        UpdateIconGrid();
        UpdateBeforeEquipMCItemIcon( strMCItemID );
        UpdateBeforeStatPanel( strMCItemID );
        UpdateAfterStatPanel( null );
        UpdateEnchantButton( string.Empty );
        UpdateCostBoard( string.Empty );
        UpdateAfterObject( string.Empty );
        // The gear icon is rebuilt as well, so it shows the gear's current MC item id.
        UpdateGearIcon( gearE );
        m_kTouchBlocker.SetActive( false );
    }
    
    void OpenAlertPopup()
    {
        // Opens the Enchant/EnchantPopup menu and gives it RequestEnchant as the action to run on
        // confirm.
        FF.UIOpener.OpenMenuUI( "ui_unitdetailinfo",
                                       "Enchant/EnchantPopup",
                                       delegate( GameObject go )
                                       {
                                           UIEnchantAlertPopup enchantAlertPopupUI = go.GetComponent<UIEnchantAlertPopup>();
                                           enchantAlertPopupUI.Initialize( RequestEnchant );
                                       } );
    }

    private List<string> GetMonsterItemIDs()
    {
        // 아이템이 하나 이상 있는 것만 고름
        return Contexts.GameData.GetList<Item>()
                              .Where(item => item.Category == ItemCategory.MC &&
                                             Contexts.World.GetInvenItemCount(item.id) > 0)
                              .OrderBy(grade => grade.GradeName)
                              .OrderByDescending(name => name.id)
                              .Select(item => item.id)
                              .ToList();
    }

	/// <summary>
	/// True when the gear already holds an MC item; OnClickEnchantButton then asks for confirmation
	/// before requesting.
	/// </summary>
	private bool IsAlreadyEnchantGear()
	{
        WorldEntity gearE = Contexts.World.GetEntityWithId( m_nGearEntityID );
        if ( string.IsNullOrEmpty( gearE.worldGearMCItemID.Value ) == false )
        {
            return true;
        }

        return false;
	}

	/// <summary>
	/// Returns all three pooled icons and cleans up the grid before closing. Nulling the grid makes
	/// OnDestroy skip the same cleanup.
	/// </summary>
	private void OnClickBackButton()
	{
        if ( m_kGearIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kGearIcon );
            m_kGearIcon = null;
        }
        if ( m_kBeforeEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kBeforeEquipMCItemIcon );
            m_kBeforeEquipMCItemIcon = null;
        }
        if ( m_kAfterEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kAfterEquipMCItemIcon );
            m_kAfterEquipMCItemIcon = null;
        }
        if ( m_kIconGrid != null )
        {
            m_kIconGrid.CleanUp();
            m_kIconGrid = null;
        }
        
		Close();
    }

    public override void OnAndroidBackButton()
	{
		OnClickBackButton();
	}

	/// <summary>
	/// Repeats the cleanup for when the object is destroyed without the back button; each pooled
	/// icon is returned only if it is still held.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

        if( m_kIconGrid != null )
        {
            m_kIconGrid.CleanUp();
            m_kIconGrid = null;
        }

        m_kEnchantButton.onClick.RemoveAllListeners();
        m_kEnchantButton = null;

        if( m_kGearIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kGearIcon );
            m_kGearIcon = null;
        }
        if( m_kBeforeEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kBeforeEquipMCItemIcon );
            m_kBeforeEquipMCItemIcon = null;
        }
        if( m_kAfterEquipMCItemIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kAfterEquipMCItemIcon );
            m_kAfterEquipMCItemIcon = null;
        }
		
        m_kEmptyMonsterItemTextObject = null;
        m_kGearIconBase = null;
        m_kGearNameText = null;
        m_kEnchantAnimator = null;
        m_kBeforeEquipMCItemIconObject = null;
        m_kBeforeEquipMCItemIconBase = null;
        m_kAfterEquipMCItemIconObject = null;
        m_kAfterEquipMCItemIconBase = null;
        m_kBeforeMCItemNameText = null;
        m_kBeforeStatValuText = null;
        m_kBeforeNoneStatTextObject = null;
        m_kAfterMCItemNameText = null;
        m_kAfterStatValuText = null;
        m_kAfterNoneStatTextObject = null;
    }
    
    private bool IsMagicEnchantAvailable(string strMCItemID)
    {
		return true;
    }
    
    private void UpdateCostBoard(string strMCItemID)
	{
		// The board is shown and its cost set from GetRequireGold, which gives 0 for an empty id.
		this.CostBoard.gameObject.SetActive( this.IsMagicEnchantAvailable( strMCItemID ) );

		int nCost = GetRequireGold( strMCItemID );

		this.CostBoard.SetCost( CrnType.gold, nCost, true );
	}

	private int GetRequireGold(string strMCItemID)
	{
        // A null or empty id costs 0. Otherwise the gold cost for that MC item comes from
        // WorldUnitHelperService.
        if ( string.IsNullOrEmpty( strMCItemID ) == false )
        {
            return Contexts.WorldUnitHelperService.GetGearMagicEnchantCostGold( strMCItemID );
        }
        
        return 0;
    }

    /// <summary>
    /// Runs the same pick and gold checks as OnClickEnchantButton, but without toasts and without
    /// the already-imbued check.
    /// </summary>
    public bool IsReadyToEnchant()
    {
        if ( string.IsNullOrEmpty( m_strSelectedMonsterItemID ) )
		{
			return false;
		}

		int nCost = GetRequireGold( m_strSelectedMonsterItemID );

        ValuObj stConsumeCrn = ValuObj.CreateValuCRN( CrnType.gold, nCost );
		
        if ( Contexts.World.HasConsumable( stConsumeCrn ) == false )
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Shows the gear as a count-1 icon that ignores touches, marked with its upgrade level and
    /// current MC item. The old pooled icon is returned first.
    /// </summary>
    private void UpdateGearIcon(WorldEntity gearE)
    {
        if ( m_kGearIcon != null )
        {
            UI.Icons.IconPool.Instance.Return( m_kGearIcon );
            m_kGearIcon = null;
        }

        string strGearID = gearE.worldGDGear.GDGear.id;
        
        ValuObj vo = ValuObj.CreateValuGER( strGearID, 1 );

        m_kGearIcon = UI.Icons.IconPool.Instance.Get(vo, m_kGearIconBase) as GearIcon;
        m_kGearIcon.gameObject.SetActive( true );
        m_kGearIcon.TouchPanel.SetActive( false );

        m_kGearIcon.SetUpgrade( gearE.worldGearUpgrade.Value );
        m_kGearIcon.SetMCItemID( gearE.worldGearMCItemID.Value );
    }

    private void OnEnable()
    {
        // Listens for inventory count changes only while enabled; each change calls
        // OnWorldInvenAnyItemCount.
        Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener( this );
    }

    private void OnDisable()
    {
        Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener( this );
    }

    public void OnWorldInvenAnyItemCount( WorldEntity entity, int value )
    {
        // Rebuilds the whole grid from current inventory. The grid's Init resets its own checked
        // index.
        UpdateIconGrid();
    }

    private void UpdateAfterObject(string strMCItemID)
    {
        // Three layouts: with nothing picked, only the before side shows. A pick on a gear with no
        // item shows only the after side. A pick on a gear that already holds an item shows
        // before, arrow and after.
        if ( (string.IsNullOrEmpty( strMCItemID ) == false)
          && (string.IsNullOrEmpty( Contexts.World.GetEntityWithId( m_nGearEntityID ).worldGearMCItemID.Value )) )
        {
            m_kBeforeObject.SetActive( false );
            m_kArrowObject.SetActive( false );
            m_kAfterObject.SetActive( true );
        }
        else
        {
            m_kBeforeObject.SetActive( true );
            
            if ( string.IsNullOrEmpty( strMCItemID ) )
        {
            m_kArrowObject.SetActive( false );
            m_kAfterObject.SetActive( false );
        }
            else
        {
            m_kArrowObject.SetActive( true );
            m_kAfterObject.SetActive( true );
        }
    }
}
    
    private void RequestEnchant()
    {
        // The gear entity is looked up by this id before the request is sent and is captured by
        // the reply handler.
        int nGearEntityID = m_nGearEntityID;
        string strMcItem = m_strSelectedMonsterItemID;
        int nConsumeCrn = 0;
        nConsumeCrn += GetRequireGold( m_strSelectedMonsterItemID );

        // 강화재료 없을 시(최소 소모 재료통) 청구
        if ( nConsumeCrn > 0 )
        {
            // Nothing is sent when the cost is 0. The request carries the gold cost and one unit
            // of the picked item.
            ValuObj stConsumeCrn = ValuObj.CreateValuCRN( CrnType.gold, nConsumeCrn );
            ApiRequest_enchantGear enchantReq = API.Make.EnchantGear( nGearEntityID, stConsumeCrn, ValuObj.CreateValuITM( m_strSelectedMonsterItemID, 1 ) );

            // HasChargedCurrency is checked here in addition to the HasConsumable check in
            // OnClickEnchantButton; failing it stops before the loading UI opens.
            if ( Contexts.World.HasChargedCurrency( stConsumeCrn ) == false )
            {
                FF.UIOpener.OpenToastMessage( "//Currency Not Enough" );
                return ;
            }

            WorldEntity gearE = Contexts.World.GetEntityWithId( nGearEntityID);
            equip_enchant equipEnchantLog = new equip_enchant();

            // The loading UI opens and closes under the same key. It closes as soon as the reply
            // arrives, whether or not the request succeeded.
            FF.UIOpener.OpenLoadingUI( "gear/enchantGear", false );
            enchantReq.OnComplete( delegate( L3FuncRes l3FuncRes )
                {
                    FF.UIOpener.CloseLoadingUI( "gear/enchantGear" );
                    GearEnchantGear gearEnchantRes = l3FuncRes.FuncResFromL3Res<GearEnchantGear>();
                    // On success, the world changes are applied and the gear's MC item id is
                    // replaced with the reply's value before the log reads the gear. A failed
                    // reply changes nothing here.
                    if ( gearEnchantRes.IsOK )
                    {
                        Contexts.World.ApplyChanges( gearEnchantRes );
                        gearE.ReplaceWorldGearMCItemID( gearEnchantRes.mcItemID );

                        equipEnchantLog.SetCurEquip( gearE );

                        GameLog.Log( equipEnchantLog );
                    
                        // Unity's bool check on this is false once the component is destroyed, so
                        // the animator is only touched while the screen still exists.
                        if ( this )
                        {
                            m_kEnchantAnimator.SetTrigger( "EnchantPlay" );
                        }

                        Controllers.SDKHelper.Instance.LogEvent( "blacksmith", "blacksmith_buuf", false );
                    }
                });
        }
    }
}
}
