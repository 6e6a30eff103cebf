/*
 * Displays one gear item as a card with a thumbnail, grade icon, frame, specialty icon, name,
 * upgrade level, count, enchant state and lock state. It is set up either from a live world gear
 * entity by ID or from a ValuObj reward entry that has no entity behind it. In the entity case it
 * registers as a listener for that entity's enchant item and lock changes and for any gear
 * upgrade. Each Update method recomputes one visual from _gearData or the entity, and each
 * listener callback reruns the matching one. CleanUp removes the listeners, destroys spawned
 * visuals and clears click listeners, and OnDestroy runs it again.
 */
using System;
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Blacksmith;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
    /// <summary>
    /// Serializable so the click event can be wired in the inspector; it passes the clicked card to
    /// its handlers.
    /// </summary>
    [Serializable]
    public class GearCardClickEvent : UnityEvent<GearCard> { }

    public class GearCard : ValuCard, IWorldGearAnyUpgradeListener, IWorldGearMCItemIDListener, IWorldConfLockedListener
    {
        #region Serialized Fields

        public GameObject ThumbnailPanel;
        public GameObject GradeIconPanel;
        public GameObject FramePanel;
        public GameObject SpecialtyIconPanel;

        public GearNameText NameText;
        public Text LevelText;
        public Text UpgradeText;

        public GameObject VoidUpgradeIcon;

        public Text CountText;
        public GameObject VoidEnchantIcon;
        public GameObject EnchantIcon;

        public GameObject LockPanel;

        public GearCardClickEvent ClickEvent;

        public Button Button;

        #endregion

        #region Fields

        protected GameData.JsonObject.Gear _gearData;
        /// <summary>
        /// -1 marks a card not bound to a world entity; CleanUp unregisters listeners only when the
        /// ID is 0 or above.
        /// </summary>
        protected int _gearEid = -1;
        protected GameObject _thumbnail;
        protected GameObject _gradeIcon;
        protected GameObject _frame;
        protected GameObject _specialtyIcon;

        #endregion
        
        public void Init(int gearEid)
        {
            // The ID is stored before registration so that CleanUp can find the same entity later
            // and remove these listeners.
            _gearEid = gearEid;
            WorldEntity entity = ContextsExtensions.GetEntityWithId(Contexts.World, _gearEid);
            _gearData = entity.worldGDGear.GDGear;
            entity.AddWorldGearMCItemIDListener(this);
            entity.AddWorldConfLockedListener(this);
            // The upgrade listener is global rather than per entity, so OnWorldGearAnyUpgrade
            // filters events by this card's entity ID.
            Contexts.World.worldListenerUIEntity.AddWorldGearAnyUpgradeListener(this);
            
            UpdateThumbnailPanel();
            UpdateGradeIconPanel();
            UpdateFramePanel();
            UpdateLockPanel();
            
            UpdateNameText();
            UpdateLevelText();
            UpdateUpgradeText();
            UpdateCountText();
            UpdateSpecialtyIconPanel();
            UpdateEnchantIconPanel();
        }
        
        public void Init(ValuObj valuObj)
        {
            // A reward entry has no world entity, so no listeners are added and the ID is set to
            // -1.
            _gearEid = -1;
            // Finds the gear definition by matching ID in the full gear list; List.Find yields
            // null when nothing matches.
            _gearData = Contexts.GameData.GetList<GameData.JsonObject.Gear>().Find(
                gear => gear.id.Equals(valuObj.GER.gearID));
            
            UpdateThumbnailPanel();
            UpdateGradeIconPanel();
            UpdateFramePanel();
            UpdateLockPanel();
            
            UpdateNameText();
            UpdateLevelText();
            UpdateUpgradeText();
            // The count comes from the reward entry; the entity overload uses the default of 0,
            // which hides the label.
            UpdateCountText(valuObj.GER.count);
            UpdateSpecialtyIconPanel();
            UpdateEnchantIconPanel();
        }

        public void UpdateThumbnailPanel()
        {
            // The thumbnail resource ID joins specialty, part and name ID with underscores, for
            // example A, B and C give A_B_C.
            string resID = _gearData.specialty + "_" + _gearData.part + "_" + _gearData.nameID;
            
            DestroyGameObject(ref _thumbnail);
            InstantiateGameObject(ThumbnailPanel, ref _thumbnail, "ui_gearcardthumbnail", resID);
        }

        public void UpdateGradeIconPanel()
        {
            // Maps grades to icon names: COMMON to Common, UNCOMMON to UnCommon, RARE to Rare,
            // EPIC to Epic and LEGEND to Legend.
            string path = "Common/MonsterCardIcon/EquipmentGradeIcon/";
            
            switch (_gearData.grade)
            {
                case GameData.JsonObject.Gear.EGRADE.COMMON:
                    path += "Common";
                    break;
                
                case GameData.JsonObject.Gear.EGRADE.UNCOMMON:
                    path += "UnCommon";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.RARE:
                    path += "Rare";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.EPIC:
                    path += "Epic";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.LEGEND:
                    path += "Legend";
                    break;
                
                // An unlisted grade returns before the old icon is destroyed, so the previous
                // grade icon stays.
                default:
                    return;
            }

            DestroyGameObject(ref _gradeIcon);
            InstantiateUIGameObject(GradeIconPanel, ref _gradeIcon, path);
        }

        public void UpdateFramePanel()
        {
            // Frame names are one step off from grade names: COMMON uses Poor, UNCOMMON uses
            // Common, and LEGEND uses Legendary.
            string path = "Common/Valu/Frame/";
            
            switch (_gearData.grade)
            {
                case GameData.JsonObject.Gear.EGRADE.COMMON:
                    path += "Poor";
                    break;
                
                case GameData.JsonObject.Gear.EGRADE.UNCOMMON:
                    path += "Common";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.RARE:
                    path += "Rare";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.EPIC:
                    path += "Epic";
                    break;
                    
                case GameData.JsonObject.Gear.EGRADE.LEGEND:
                    path += "Legendary";
                    break;
                
                default:
                    return;
            }

            DestroyGameObject(ref _frame);
            InstantiateUIGameObject(FramePanel, ref _frame, path);
        }

        public void UpdateLockPanel()
        {
            // An ID of 0 skips the update and leaves the lock panel as it was.
            if (_gearEid == 0)
            {
                return;
            }
            
            WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _gearEid);
            // When no entity is found for the ID, the lock is hidden.
            if (worldEntity == null)
            {
                LockPanel.SetActive(false);
                return;
            }
            
            LockPanel.SetActive(worldEntity.worldConfLocked.Value);
        }
        
        // 등급 + 이름
        public void UpdateNameText()
        {
            NameText.Init(_gearData);
        }

        public void UpdateLevelText()
        {
            // Fills the LEVEL text with the fixed argument "00".
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", "00");
        }

        public void UpdateUpgradeText()
        {
            // Resets to the empty state first, so every early return below leaves no upgrade
            // number and the void icon visible.
            UpgradeText.text = String.Empty;
            VoidUpgradeIcon.SetActive(true);
            
            if (_gearEid == 0)
            {
                return;
            }
            
            WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _gearEid);
            if (worldEntity == null)
            {
                return;
            }
            
            // Only a positive upgrade shows text; for example, 3 gives "+3" and hides the void
            // icon, while 0 keeps the empty state.
            if (worldEntity.worldGearUpgrade.Value > 0)
            {
                UpgradeText.text = $"+{worldEntity.worldGearUpgrade.Value}";
                VoidUpgradeIcon.SetActive(false);
            }
        }

        /// <summary>
        /// The default of 0 hides the label. Nonzero counts set the text and show the label.
        /// </summary>
        public void UpdateCountText(int count = 0)
        {
            if (count == 0)
            {
                CountText.gameObject.SetActive(false);
            }
            else
            {
                CountText.text = $"x{count}";
                CountText.gameObject.SetActive(true);
            }
        }

        public void UpdateSpecialtyIconPanel()
        {
            string path = "Images/Specialties/";
            
            // Enum.Parse throws if the specialty string is not a Specialty name. Parsed values
            // other than FLEX, SPT and TNK return early and keep the old icon.
            switch ((GameEnums.Specialty)Enum.Parse(typeof(GameEnums.Specialty), _gearData.specialty))
            {
                case GameEnums.Specialty.FLEX:
                    path += "flex";
                    break;
                
                case GameEnums.Specialty.SPT:
                    path += "spt";
                    break;
                
                case GameEnums.Specialty.TNK:
                    path += "tnk";
                    break;
                
                default:
                    return;
            }
            
            DestroyGameObject(ref _specialtyIcon);
            InstantiateGameObject(SpecialtyIconPanel, ref _specialtyIcon, "ui", path);
        }
        
        public void UpdateEnchantIconPanel()
        {
            // Starts in the not-enchanted state; only a bound entity with a non-empty enchant item
            // ID swaps the two icons.
            EnchantIcon.SetActive(false);
            VoidEnchantIcon.SetActive(true);
            
            if (_gearEid == 0)
            {
                return;
            }
            
            WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _gearEid);
            if (worldEntity == null)
            {
                return;
            }

            bool isStringNullOrEmpty = string.IsNullOrEmpty(worldEntity.worldGearMCItemID.Value);
            EnchantIcon.SetActive(!isStringNullOrEmpty);
            VoidEnchantIcon.SetActive(isStringNullOrEmpty);
        }

        public int GetGearEid()
        {
            return _gearEid;
        }
        
        public void CleanUp()
        {
            // Only bound cards unregister. The ID is reset to -1 even when the entity is gone, so
            // a second CleanUp, such as the one from OnDestroy, skips this block.
            if (_gearEid >= 0)
            {
                WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _gearEid);
                if (worldEntity != null)
                {
                    worldEntity.RemoveWorldGearMCItemIDListener(this);
                    worldEntity.RemoveWorldConfLockedListener(this);
                    Contexts.World.worldListenerUIEntity.RemoveWorldGearAnyUpgradeListener(this);
                }
                
                _gearEid = -1;
            }

            DestroyGameObject(ref _thumbnail);
            DestroyGameObject(ref _gradeIcon);
            DestroyGameObject(ref _frame);
            DestroyGameObject(ref _specialtyIcon);
            
            LevelText.text = String.Empty;
            UpgradeText.text = String.Empty;

            ClickEvent?.RemoveAllListeners();
        }

        public void OnDestroy()
        {
            CleanUp();
        }

        public void OnClickButton()
        {
            ClickEvent.Invoke(this);
        }

        public void OnWorldGearAnyUpgrade(WorldEntity entity, int value)
        {
            // Upgrades of other gear entities are ignored.
            if (_gearEid != entity.id.Value)
            {
                return;
            }
            
            UpdateUpgradeText();
        }

        public void OnWorldGearMCItemID(WorldEntity entity, string value)
        {
            // This listener is registered on this card's own entity only, so no ID check is
            // needed.
            UpdateEnchantIconPanel();
        }

        public void OnWorldConfLocked(WorldEntity entity, bool value)
        {
            UpdateLockPanel();
        }
    }
}
