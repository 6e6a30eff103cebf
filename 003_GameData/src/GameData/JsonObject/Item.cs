/*
 * Holds one item row whose fields serve many item kinds at once; the category string decides which
 * group of fields matters, such as unit piece, enchant box, stage drop, reward bundle, valu box or
 * subscription. Customize resolves the category-specific references through IGameData: passive
 * effects, the target Unit, the stage-drop clear time and the reward-bundle icon path.
 * StaticSetupTableCache files each row under both its parsed category and its raw category string.
 * For unit pieces, the display properties read UPUnit, which only Customize sets, so Customize has
 * to run before they are used. Customize also fills a static list of cash item IDs, which
 * GetIsCashItem checks.
 */
using FF.Types;
using FF.Types.Valu;
using UnityEngine;
using System;
using System.Collections.Generic;
using FF;
using GameData;
using GameEnums;

namespace GameData.JsonObject {
[Serializable]
public class Item : BaseGenWithStringID<Item> {
    /// <summary>
    /// Fixed item IDs exposed as constants; none of them is referenced inside this class.
    /// </summary>
    public const string HeroCoinID = "herocoin";
    public const string RegionCoinID = "regioncoin";
    public const string DungeonCoinID = "dungeoncoin";
    public const string LeagueCoinID = "leaguecoin";
    public const string HolyBranchID = "HOLY_BRANCH";

    public string category;    // 아이템 카테고리 ( ItemCategory 값을 사용 )
    [SerializeField]
    private string region;      // 어느 region에 속해있는 아이템인지(optional)
    /// <summary>
    /// Starts as NULL_VAL. Customize sets it from the region string and falls back to NULL_VAL when
    /// that string is not a Region name.
    /// </summary>
    private GameEnums.Region _region = GameEnums.Region.NULL_VAL;
    public string catText;      // script key
    public int maxCount;       // 한번에 소지 가능한 갯수 ( 0이면 무제한 )

    public string iconName;    // category/iconname으로 resources 밑 경로 만들어짐, "NONE"이면 이미지 없음.

    private ItemCategory _category = ItemCategory.NULL_VAL;
    /// <summary>
    /// Parsed from category on first read and then cached. While the cache still holds NULL_VAL,
    /// each read retries the parse. When TryParse fails, it writes the enum's default value into
    /// _category.
    /// </summary>
    public ItemCategory Category {
        get {
            if( _category == ItemCategory.NULL_VAL )
                Enum.TryParse(category, out _category);
            return _category;
        }
    }

    public GameEnums.Region Region {
        get {
            return _region;
        }
    }

    /// <summary>
    /// Uses catText when it is set; otherwise the key is built from the category string, e.g.
    /// category "gachapiece" gives "ITEM_CAT_gachapiece".
    /// </summary>
    public string SubCatTextID {
        get {
            if( !String.IsNullOrEmpty(catText) )
                return catText;
            return "ITEM_CAT_" + category;
        }
    }

    [SerializeField]
    private string gradeName; // normal, rare, epic, legend
    public int sellPriceAmt;       // 판매가
    public int timeLimitSec;        // 필요한 아이템인 경우, 일정시간이 지나면 삭제되는 시간

    // unitpiece
    public string fpFamilyID;       // family ID of target unit
    public string rpRegionID;

    [SerializeField]
    private string upUnitID;       // 기물 조각의 대상 기물 ID

    [NonSerialized]
    private Unit _upUnit;
    public Unit UPUnit {
        get {
            return _upUnit;
        }
    }

    public int upCount;            // 기물 조각의 갯수

    // enchant box
    [SerializeField]
    private int ecCostGold;            // 소모 경비
    public int ECCostGold {
        get {
            return ecCostGold;
        }
    }
    public List<string> ecEffectIDs;   // 효과 id에 대한 pid 리스트

    private List<PassiveEffect> _ecEffects; // pid에 해당하는 pe
    public List<PassiveEffect> ECEffects {
        get {
            return _ecEffects;
        }
    }

    // gear rank point: 사용 시 길드 레벨업에 직접 쓰이는 포인트 소모, 부족시 해당 성격의 기어 강화 포인트로 treat함.
    public int gepPoint;

    // potential material
    public int potCostAmt1;
    public int potCostAmt2;
    public string potSetID;

    // gacha piece
    public int gpCount;

    // stage drop
    public int sdClearCount;
    [SerializeField]
    private string sdType;
    /// <summary>
    /// Set only in Customize, and only for stagedrop and stagedropall rows; it stays 0 for every
    /// other category.
    /// </summary>
    public int SDClearTimeSec { get; protected set; }
    public string SDClearHour {
        get {
            // Gives hours with at most one decimal place, e.g. 5400 seconds gives "1.5" and 7200
            // gives "2".
            return $"{this.SDClearTimeSec / 3600.0:0.#}";
        }
    }

    private CrnType _sdType;
    public CrnType SDType {
        get {
            return _sdType;
        }
    }

    [SerializeField]
    private int sdMinAmount; // 최소 보상 보장 재화의 갯수
    [SerializeField]
    private int sdMin_gold;
    [SerializeField]
    private int sdMin_crystal;
    [SerializeField]
    private int sdMin_essence;

    public int SDMinAmount {
        get {
            return sdMinAmount;
        }
    }

    public int SDMinGold {
        get {
            return sdMin_gold;
        }
    }

    public int SDMinCrystal {
        get {
            return sdMin_crystal;
        }
    }

    public int SDMinEssence {
        get {
            return sdMin_essence;
        }
    }

    // reward bundle
    [SerializeField]
    protected string rbdCat;    // reward bundle category: gold, cry, ess 같은 ResType 중 하나거나, Region 이거나, pid(장착효과) // 현재는 보상 아이템 게시판에서 보상 아이템 아이콘을 띄울 때 rbdCat에 지스값이 들어오면 구역 뱃지로 먼저 시도 후 실패시 기본 아이콘을 보여주는 것으로 예외처리해둠 추후 기어 관련 아이템 등이 추가될 경우 추가 처리 해야함
    [SerializeField]
    protected List<ValuObj> rbdGCObj_candis;
    public List<ValuObj> RDBGCObjCandis {
        get {
            // Never returns null. When no candidates are stored, it returns a fresh empty list, so
            // adding to that result does not change the item.
            return this.rbdGCObj_candis ?? new List<ValuObj>();
        }
    }
    
    /// <summary>
    /// Set only by Customize for rewardbundle rows.
    /// </summary>
    public string RBDCatIconPath { get; protected set; }

    // valu box
    public List<ValuObj> vbValus;

    public long VBValuFirstCount {
        get {
            // Returns 0 when there is no first entry to read.
            if( this.vbValus == null || this.vbValus.Count <= 0 )
                return 0;
            return this.vbValus[0].GetCount();
        }
    }

    // selectable
    public string selUIType;     // 보상 보여줄때 사용할 UI 종류
    public List<ValuObj> selValus;

    // subscription
    [SerializeField]
    protected string subsSubscrID;
    public string SubsSubscrID {
        get {
            return subsSubscrID;
        }
    }

    [SerializeField]
    protected int subsDayCount;
    public int SubsDayCount {
        get {
            return subsDayCount;
        }
    }

    // 리워드 기반 쿠폰
    [SerializeField]
    protected int bmPassIndex;
    public int BMPassIndex {
        get {
            return this.bmPassIndex;
        }
    }

    /// <summary>
    /// Picks the single number a description shows for this category. Stage drops give whole hours,
    /// truncated, so 5400 s gives 1. Categories not listed give 0.
    /// </summary>
    public long GetNumberForDesc0() {
        switch( Category ) {
        case ItemCategory.unitpiece:
            return upCount;
        case ItemCategory.gearpoint:
            return gepPoint;
        case ItemCategory.gachapiece:
            return gpCount;
        case ItemCategory.stagedrop:
        case ItemCategory.stagedropall:
            return (long)(SDClearTimeSec / 3600.0);
        case ItemCategory.valubox:
            return VBValuFirstCount;
        case ItemCategory.subscr:
            return SubsDayCount;
        }
        return 0;
    }

    /// <summary>
    /// Each row goes into two sub-lists, one keyed by the ItemCategory enum and one by the raw
    /// category string, so lookups work with either key type.
    /// </summary>
    public override void StaticSetupTableCache(DataTable<Item> dt) {
        foreach( var e in dt.GetRows() ) {
            dt.GetSubList(e.Category).Add(e);
            dt.GetSubList(e.category).Add(e);
        }
    }

    /// <summary>
    /// Shared by every Item instance; Customize fills it and GetIsCashItem reads it.
    /// </summary>
    private static List<string> cashItemID = new List<string>();

    public override void Customize(IGameData gameData) {
        base.Customize(gameData);

        // Unlike the Category getter, this sets NULL_VAL explicitly on failure rather than keeping
        // the enum default.
        if( !Enum.TryParse(region, out _region) )
            _region = GameEnums.Region.NULL_VAL;

        switch( Category ) {
        case ItemCategory.enchant:
        case ItemCategory.MC: // the gear enchant's monster cards (GearMagicEnchant) show their effects
            // Effects follow the order of ecEffectIDs, one GetPE lookup per ID. Enchant and MC
            // rows need a non-null ecEffectIDs list, or the loop throws.
            _ecEffects = new List<PassiveEffect>();
            foreach( string peID in ecEffectIDs ) {
                ECEffects.Add(gameData.GetPE(peID));
            }
            break;
        case ItemCategory.unitpiece:
            // ThumbnailPath, NameText, TooltipText, DescText and GradeName all read this unit for
            // unit pieces.
            _upUnit = gameData.Get<Unit>(upUnitID);
            break;
        case ItemCategory.stagedrop:
        case ItemCategory.stagedropall: {
            // Clear time is sdClearCount multiplied by the IDLE_REW_CLEAR_TIME constant, e.g. 3
            // with a unit of 1800 gives 5400, which reads as 1.5 hours.
            int baseUnit = ConstantEx.GetValue<int>(gameData.Get<Constant>("IDLE_REW_CLEAR_TIME"));
            SDClearTimeSec = sdClearCount * baseUnit;
            // Only stagedrop reads sdType. Enum.Parse throws if sdType is not a CrnType name, and
            // stagedropall keeps the default CrnType.
            if( Category == ItemCategory.stagedrop )
                _sdType = (CrnType)Enum.Parse(typeof(CrnType), sdType);
            break;
        }
        case ItemCategory.rewardbundle: {
            // Tries rbdCat as a Region name first, then as a Specialty name. Whichever parses
            // first decides the icon folder; when neither parses, no icon path is set.
            if( Enum.TryParse(rbdCat, out GameEnums.Region region) ) {
                RBDCatIconPath = $"IconComponent/UnitIconComponent/RegionIcons/{region}";
            }
            else if( Enum.TryParse(rbdCat, out Specialty gearType) ) {
                RBDCatIconPath = $"IconComponent/GearIconComponent/SpecialtyIcons/{gearType}";
            }
            else {
                RBDCatIconPath = null;
            }
            break;
        }
        // These categories need no extra setup here.
        case ItemCategory.gearpoint:
            break;
        case ItemCategory.gachapiece:
            break;
        case ItemCategory.gachaticket:
            break;
        }

        // Scans every loaded Item, not only this one, and adds the id of each subscr, bmspeworld
        // or bmpass item to the shared cash list.
        foreach( var item in gameData.GetList<Item>() ) {
            if( item.Category == ItemCategory.subscr || item.Category == ItemCategory.bmspeworld || item.Category == ItemCategory.bmpass ) {
                Item.cashItemID.Add(item.id);
            }
        }
    }

    /// <summary>
    /// Text keys are a prefix plus the id, e.g. id "herocoin" gives "ITMN_herocoin". ITMT_ marks
    /// the tooltip key and ITMD_ the description key.
    /// </summary>
    private string NameTextID {
        get {
            return "ITMN_" + id;
        }
    }

    private string TooltipTextID {
        get {
            return "ITMT_" + id;
        }
    }

    private string DescTextID {
        get {
            return "ITMD_" + id;
        }
    }

    public string ThumbnailPath {
        get {
            switch( Category ) {
            case ItemCategory.unitpiece:
                // Unit pieces show the target unit's own thumbnail instead of an item icon.
                return UPUnit.GetIconThumbnailImagePath();
            }
            // Falls back to the id when iconName is empty, e.g. category "gachapiece", no iconName
            // and id "x" give "gachapiece/x".
            return GetThumbnailPath(category, String.IsNullOrEmpty(iconName) ? id : iconName);
        }
    }

    public static string GetThumbnailPath(string category, string iconName) {
        return category + "/" + iconName;
    }

    /// <summary>
    /// Adds the "Wiseman_" prefix to wisemanIcon when it is set; otherwise returns an empty string.
    /// </summary>
    public string WisemanIconID {
        get {
            if( !string.IsNullOrEmpty(this.wisemanIcon) )
                return "Wiseman_" + this.wisemanIcon;
            return string.Empty;
        }
    }

    [SerializeField]
    private string wisemanIcon;

    public string NameText {
        get {
            switch( Category ) {
            case ItemCategory.unitpiece:
                // The template key depends on the unit's grade and faction, and the unit's family
                // name fills argument 0.
                return string.Format(this.GameData.GetTextResolve("ITMN_UP_NAME_" + UPUnit.GradeFactionUppercase), UPUnit.FamilyName);
            }
            return this.GameData.GetTextResolve(NameTextID);
        }
    }

    public string TooltipText {
        get {
            switch( Category ) {
            case ItemCategory.unitpiece:
                // Tooltip and description templates receive upCount as argument 0 and the family
                // name as argument 1, while NameText passes only the family name.
                return string.Format(this.GameData.GetTextResolve("ITMT_UP_DESC_" + UPUnit.GradeFactionUppercase), upCount, UPUnit.FamilyName);
            }
            return this.GameData.GetTextResolve(TooltipTextID);
        }
    }

    public string DescText {
        get {
            switch( Category ) {
            case ItemCategory.unitpiece:
                return string.Format(this.GameData.GetTextResolve("ITMD_UP_DESC_" + UPUnit.GradeFactionUppercase), upCount, UPUnit.FamilyName);
            }
            return this.GameData.GetTextResolve(DescTextID);
        }
    }

    public GradeName GradeName {
        get {
            switch( Category ) {
            case ItemCategory.unitpiece:
                return UPUnit.GradeName;
            }
            // Unit pieces take the unit's grade instead; every other item parses the gradeName
            // string.
            return GradeConvert.ParseGradeName(gradeName);
        }
    }

    // 캐시 아이템인지 확인하는 함수
    public static bool GetIsCashItem(string id) {
        if( Item.cashItemID.Contains(id) )
            return true;
        return false;
    }
}
}
