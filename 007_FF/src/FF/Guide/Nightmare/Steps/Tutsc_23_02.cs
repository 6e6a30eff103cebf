using FF.UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.Nightmare.Steps
{
    /// <summary>
    /// Second nightmare step. It requires the world map tab to be showing.
    /// </summary>
    public class Tutsc_23_02 : GuideStep
    {
        private Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(NightmareGuide), nameof(Tutsc_23_01)))
            {
                return false;
            }
            
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            if (_worldMapTabCanvas == null)
            {
                var tr = UIRoot.transform.Find(GetWorldMapTabPath());
                if (tr == null)
                {
                    return false;
                }
                
                _worldMapTabCanvas = tr.GetComponent<Canvas>();
            }
            // 월드맵 탭에 진입중
            if (!_worldMapTabCanvas.enabled)
            {
                return false;
            }

            return true;
            
        }
        
        protected string GetWorldMapTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap";
        }

        protected override void ShowGuide()
        {
            var newMap = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/")
                .GetComponent<NewWorldMap>();
            // Selects the nightmare dungeon category first, so the button the pointer targets
            // below is the one on screen.
            newMap.ExpectationMenuBar.ClickDungeonButton(EExpectaionType.NIGHTMARE);

            var target =
                UIRoot.transform.Find(
                    "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/Scroll View/Viewport/Content/Map/Dungeons/BaseButton_Dungeon_Nightmare");
            ShowPointer(target.gameObject, new Vector3(0, 0, 45));
            
            ShowGuideTextBox("TTEXT_23_02", loopCount: 0.8f);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
