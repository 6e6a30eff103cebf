/*
 * Drives the embassy screen. It picks a region and passes it to the development and skill boards,
 * and it shows the total of every region's development level. On start it may open a popup for
 * receiving region points, but only once the tutorial is done or ignored. Level-up events from the
 * development board refresh the total and are forwarded to the skill board. While the screen is
 * enabled, the currency board shows only gold and diamond, and the previous set comes back on
 * disable. Closing defers the skill-level-up badges for the embassy and for each region.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;
using UI.EmbassyComponent;

namespace UI
{
    public class Embassy : T1MenuUI
    {
        /// <summary>
        /// The region the boards currently show, and the one whose point total goes to
        /// DevelopmentBoard after points are received.
        /// </summary>
        GameEnums.Region _region = GameEnums.Region.Starlight;
        /// <summary>
        /// The currency types shown before this screen was enabled. OnEnable captures them and
        /// OnDisable restores them.
        /// </summary>
        List<GameEnums.EValuBoardCurrencyType> _oldValuTypes;

        public DevelopmentBoard DevelopmentBoard;
        public SkillBoard SkillBoard;
        
        public Text TotalDevelopmentLevelText;

        public ParticleSystem FX_FlareStroke_Title;
        public ParticleSystem FX_FlareStroke_Region;

        protected override void Start()
        {
            base.Start();
            SetRegion(GameEnums.Region.Starlight);

            // The point popup is offered only after the embassy tutorial is finished, or when the
            // IgnoreTutorial preference is above zero.
            if (IsTutorialIgnored() || IsEmbassyTutorialFinished())
            {
                if (IsReadyToOpenReceiveRegionPoint())
                {
                    OpenReceiveRegionPointPopup();
                }
            }

            UpdateTotalDevelopmentLevelText();

            DevelopmentBoard.RegionLevelUpEvent += OnRegionLevelUpEvent;

            FX_FlareStroke_Title.gameObject.SetActive(false);
            FX_FlareStroke_Region.gameObject.SetActive(false);
        }

        bool IsEmbassyTutorialFinished()
        {
            return Contexts.World.IsTutoDone("TUT_015");
        }

        bool IsTutorialIgnored()
        {
            return PlayerPrefs.GetInt("IgnoreTutorial", 0) > 0;
        }

        public bool IsReadyToOpenReceiveRegionPoint()
        {
            // True when the vault unit list has at least one entry, so an empty list gives false
            // and no popup opens.
            return Contexts.World.worldVaultUnitForERPs.Value.Count() > 0;
        }

        public void OpenReceiveRegionPointPopup()
        {
            FF.UIOpener.OpenMenuUI("ui_villageembassy", 
                "EmbassyEnterPopup",
                go => 
                {
                    var popup = go.GetComponent<ReceiveRegionPointPopup>();
                    popup.Init(Contexts.World.worldVaultUnitForERPs.Value);
                    // After points are received, DevelopmentBoard gets the stored point of
                    // whichever region is selected at that moment, which may differ from the
                    // region selected when the popup opened.
                    popup.RegionPointReceivedEvent += (sender, args) =>
                    {
                        WorldEntity embassyEntity = Contexts.World.GetEmbassyRegionEntity(_region);
                        DevelopmentBoard.SetPoint(embassyEntity.worldEmbassyRegionGrowth.Point);
                    };
                });
        }

        public void SetRegion(GameEnums.Region region)
        {
            _region = region;

            DevelopmentBoard.SetRegion(_region);
            SkillBoard.SetRegion(_region);
        }

        void OnEnable()
        {
            // Read before the display is replaced, so that OnDisable can put back exactly what was
            // shown.
            _oldValuTypes = UIBattle.Instance.GetShowingValuTypes();
            FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(
                (handler, data) => handler.ShowValu(
                    new List<GameEnums.EValuBoardCurrencyType> 
                    { 
                        GameEnums.EValuBoardCurrencyType.GOLD,
                        GameEnums.EValuBoardCurrencyType.DIAMOND
                    }
                )
            );
        }

        void OnDisable()
        {
            FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(
                (handler, data) => handler.ShowValu(_oldValuTypes)
            );
        }

        public override void OnAndroidBackButton()
        {
            OnCloseEmbassy();
        }

        public void OnCloseEmbassy()
        {
            Contexts.World.DeferContBadge("c#embassy#sk_lvup#avail");

            // One badge key per region value, built by appending the enum name to the shared
            // prefix, for example ending in #region#Starlight.
            foreach (var v in Enum.GetValues(typeof(GameEnums.Region)))
            {
                Contexts.World.DeferContBadge($"{"c#embassy#sk_lvup#avail#region#"}{v}");
            }

            Close();
        }

        public void UpdateTotalDevelopmentLevelText()
        {
            int totalLevel = 0;
            foreach (var v in Enum.GetValues(typeof(GameEnums.Region)))
            {
                WorldEntity entity = Contexts.World.GetEmbassyRegionEntity((GameEnums.Region)v);

                // Regions without an embassy entity add nothing. With levels 3 and 5 in two
                // regions and no entity elsewhere, the text reads 8.
                if (entity != null)
                {
                    totalLevel += entity.worldEmbassyRegionGrowth.Level;
                }
            }

            TotalDevelopmentLevelText.text = $"{totalLevel}";
        }

        public void OnRegionLevelUpEvent(object sender, RegionLevelUpEventArgs args)
        {
            UpdateTotalDevelopmentLevelText();
            SkillBoard.OnRegionLevelUpEvent(sender, args);
        }

        public void OnClickEmbassyLevelEffectPopupButton()
        {
            FF.UIOpener.OpenMenuUI("ui_villageembassy", 
                "EmbassyLevelEffectPopup",
                go => 
                {
                    var popup = go.GetComponent<EmbassyLevelEffectPopup>();
                    popup.Initialize();
                });
        }

        public void LevelUpAfterEvent()
        {
            // The objects are enabled before time is reset and Play is called, because a particle
            // system on an inactive object does not play. Resetting time restarts each effect from
            // its start.
            FX_FlareStroke_Title.gameObject.SetActive(true);
            FX_FlareStroke_Region.gameObject.SetActive(true);

            FX_FlareStroke_Title.time = 0.0f;
            FX_FlareStroke_Title.Play();

            FX_FlareStroke_Region.time = 0.0f;
            FX_FlareStroke_Region.Play();

            Controllers.AudioController.PlaySFX("UI_EMBASSY_LEVELUP");
        }
    }

}
