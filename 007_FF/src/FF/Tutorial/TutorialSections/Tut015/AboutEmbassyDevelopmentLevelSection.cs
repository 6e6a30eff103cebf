using FF.Tutorial.TutorialSectionComponent;
using System.Collections;
using System.Collections.Generic;
using UI;
using UI.ConcertHallComponnet;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut015
{
    /// <summary>
    /// Selects the first region whose embassy level can be raised and picks the next section by
    /// whether such a region was found.
    /// </summary>
    public class AboutEmbassyDevelopmentLevelSection : TutorialSection
    {
        private TutorialSection _nextTutorialSection;
        public TargetSelector TargetSelector;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            TargetSelector.Init(toolkit);

            // Deactivation runs only while the selector is active, so proceeding twice does not
            // deactivate it twice.
            ProceedNextTutorialSectionEvent += (object sender, System.EventArgs args) => {
                if (!TargetSelector.IsActivated()) {
                    return;
                }

                try {
                    TargetSelector.Deactivate();
                }
                catch (System.Exception e) {
                    TriggerAbortedEvent(e.Message);
                }
            };
        }

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            // Waiting one frame lets windows opened in the same frame show up in the loading check
            // below.
            yield return null;

            while (_toolkit.GetBattleSceneUI().IsAnyLoadingWindowOpened())
            {
                yield return null;
            }

            // An exception while finding the swipe board or clicking a region aborts the tutorial
            // rather than leaving the selector hanging.
            try
            {
                TargetSelector.Activate();

                var regionSwipe = _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MenuWinBase/Embassy/EmbassyPanel/Main/RegionSwipe")
                    .GetComponent<RegionButtonListBoard>();

                var region = GetDevelopmentLevelUpAvailableRegion();

                // 지역 레벨을 올릴 수 있는 대상이 없으면 다른 섹션으로 진행한다.
                if (region == GameEnums.Region.NONE)
                {
                    // The selector stays active here; it is deactivated in the proceed handler
                    // registered in Init.
                    _nextTutorialSection = NextTutorialSections[1];
                    yield break;
                }

                _nextTutorialSection = NextTutorialSections[0];
                // The region's enum value is used as the button index, so the swipe board order
                // has to match the enum values.
                regionSwipe.OnClickRegionButton((int)region);
            }
            catch(System.Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
        }

        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Checks regions in this fixed order and returns the first that can level up, or None when
        /// none can.
        /// </summary>
        private static GameEnums.Region GetDevelopmentLevelUpAvailableRegion()
        {
            var regions = new List<GameEnums.Region>();
            regions.Add(GameEnums.Region.Humanity);
            regions.Add(GameEnums.Region.Spirit);
            regions.Add(GameEnums.Region.Devil);
            regions.Add(GameEnums.Region.Nature);
            regions.Add(GameEnums.Region.Technic);
            regions.Add(GameEnums.Region.RpgWorld);
            foreach (var region in regions)
            {
                if (global::Contexts.World.GetEmbassyRegionEntity(region).IsEmbassyRegionLvUpAvail())
                {
                    return region;
                }
            }

            return GameEnums.Region.NONE;
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
