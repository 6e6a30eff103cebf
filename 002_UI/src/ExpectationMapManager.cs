/*
 * Drives the expedition map. It keys landmark transforms by EExpectaionType, centres the view on
 * the DUNGEON landmark at start, opens a dungeon's menu on request and scrolls to a chosen
 * landmark. In Awake the input manager is initialized before the ExpectationLandmarkMover, so the
 * mover receives the current map scale. OpenExpectaion checks each type's unlock ID, opens its UI
 * or shows a locked toast, then refreshes the world map and the menu bar. MoveToLandMark is called
 * by ExpectationMenuBar and hands a target transform to the mover.
 */
using System.Collections.Generic;
using UI.WorldMap;
using UnityEngine;
using UnityEngine.UI;
using Sound;

public class ExpectationMapManager : MonoBehaviour
{
    #region Private Fields
    [SerializeField]
    private List<RectTransform> m_listLandsMarkTransforms;

    [SerializeField]
    private ExpectationMapInputManager m_kInputManager;

    [SerializeField]
    private ExpectationMenuBar m_kMenuBar;

    [SerializeField]
    private NewWorldMap m_kNewWorldMap;

    // 랜드마크
    private ExpectationLandmarkMover m_kLandMarkMoveer;

    Meta.IUnityAssetService s_kAssetService;

    UIBattle s_kUIBattle;

    #region Dungeon Gates
    public AssaultDungeonGateManager AssaultDungeonGateManager;
    public ClashDungeonGateManager ClashDungeonGateManager;
    #endregion

    #region Variable
    private Dictionary<EExpectaionType, RectTransform> m_dicLandsMarkTransforms
        = new Dictionary<EExpectaionType, RectTransform>();
    #endregion
    #endregion
    #region Public Methods
    private void Awake()
    {
        s_kAssetService = Contexts.Meta.AssetService;
        s_kUIBattle = UIBattle.Instance;

        m_kLandMarkMoveer = new ExpectationLandmarkMover();

        // Values equal to zero are skipped, and each other value v maps to list entry v - 1, so
        // the list needs an entry for every such value or Awake throws.
        foreach (EExpectaionType type in System.Enum.GetValues(typeof(EExpectaionType)))
        {
            if (type == 0)
                continue;

            m_dicLandsMarkTransforms.Add(type, m_listLandsMarkTransforms[(int)type - 1]);
        }

        m_kInputManager.Initialize();
        m_kLandMarkMoveer.Initialize(m_kInputManager.GetScrollRect, m_kInputManager.GetContentTransform, m_kInputManager.MapScale);
        // Snaps without animation so the map opens on the dungeon landmark.
        m_kLandMarkMoveer.DirectMoveTargetLandMark(m_dicLandsMarkTransforms[EExpectaionType.DUNGEON]);
    }

    public void OpenExpectaion(EExpectaionType eExpectaionType)
    {
        switch (eExpectaionType)
        {
            case EExpectaionType.DUNGEON:
                // An unlocked type opens its menu UI with a callback that plays sound or changes
                // the BGM; a locked one shows a toast for its unlock ID.
                if (Contexts.World.IsUnlocked("dungeon_incident"))
                {
                    FF.UIOpener.OpenMenuUI("ui_incident", "Dungeon", (go) =>
                    {
                        Controllers.AudioController.PlaySFX("UI/UI_INCIDENT_POPUP");
                    });
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_incident");
                }
                break;
            case EExpectaionType.ABYSS:
                if (Contexts.World.IsUnlocked("dungeon_abyss"))
                {
                    FF.UIOpener.OpenMenuUI("ui_abyss", "DungeonAbyssMain", (go) =>
                    {
                        Controllers.AudioController.PlayInsertSFX("INSERT_ABYSS");
                        BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.ABYSS);
                    });
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_abyss");
                }
                break;
            case EExpectaionType.ASSAULT:
                if (Contexts.World.IsUnlocked("dungeon_assault"))
                {
                    // The gate's own click handles entry; as in MoveToLandMark, nothing happens
                    // without an active gate.
                    var assaultGate = AssaultDungeonGateManager.GetActiveDungeonGate();
                    if (assaultGate != null)
                        assaultGate.OnClick();
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_assault");
                }
                break;
            case EExpectaionType.NIGHTMARE:
                if (Contexts.World.IsUnlocked("dungeon_nightmare"))
                {
                    FF.UIOpener.OpenMenuUI("ui_nightmare", "DungeonNightmareMain", (go) =>
                    {
                        // 던전 진입시 배경음악은 멈춘다.
                        BGMPlayer.Instance.Pause();
                    });
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_nightmare");
                }
                break;
            case EExpectaionType.ECLIPSE:
                if (Contexts.World.IsUnlocked("dungeon_eclipse"))
                {
                    FF.UIOpener.OpenMenuUI("ui_eclipse", "EclipseDungeonPopup", (go) =>
                    {
                        // 던전 진입시 배경음악은 멈춘다.
                        BGMPlayer.Instance.Pause();
                    });
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_eclipse");
                }
                break;
            case EExpectaionType.CLASH:
                if(Contexts.World.IsUnlocked("dungeon_clash"))
                {
                    // Like ASSAULT, entry goes through the active gate's click.
                    var clashGate = ClashDungeonGateManager.GetActiveDungeonGate();
                    if (clashGate != null)
                        clashGate.OnClick();
                }
                else
                {
                    FF.UIOpener.OpenRequireUnlockToastMessage("dungeon_clash");
                }
                break;
            // Types outside the switch return before the world map or the menu bar are touched.
            default:
                return;
        }

        // 던전 진입이 아닌경우 셋팅 해줌.
        if (eExpectaionType != EExpectaionType.ASSAULT && eExpectaionType != EExpectaionType.CLASH)
        {
            m_kNewWorldMap.GetMoveToLandMarkObject(eExpectaionType, false);
        }

        // Runs for locked types too, so the menu bar centres on the requested type even when only
        // a toast was shown.
        m_kMenuBar.UpdateMenuBar(eExpectaionType);
    }

    public void MoveToLandMark(EExpectaionType eTargetLandMarkType)
    {
        // ASSAULT and CLASH target the active gate's own RectTransform instead of the landmark
        // list; with no active gate the map does not move.
        if (eTargetLandMarkType == EExpectaionType.ASSAULT)
        {
            var activeGate = AssaultDungeonGateManager.GetActiveDungeonGate();
            if (activeGate != null)
            {
                m_kLandMarkMoveer.MoveToTargetLandMark(activeGate.GetComponent<RectTransform>());
            }

            return;
        }
        else if (eTargetLandMarkType == EExpectaionType.CLASH)
        {
            var activeGate = ClashDungeonGateManager.GetActiveDungeonGate();
            if(activeGate != null)
            {
                m_kLandMarkMoveer.MoveToTargetLandMark(activeGate.GetComponent<RectTransform>());
            }
            return;
        }

        // A type skipped in Awake is not a key, and the dictionary indexer throws
        // KeyNotFoundException for it.
        var kTempTransform = m_dicLandsMarkTransforms[eTargetLandMarkType];
        m_kLandMarkMoveer.MoveToTargetLandMark(kTempTransform);
    }

    private void OnDestroy()
    {
        // Clears the mover's references before the mover itself is dropped.
        m_kLandMarkMoveer.Destory();

        m_kLandMarkMoveer = null;
    }
    #endregion
}
