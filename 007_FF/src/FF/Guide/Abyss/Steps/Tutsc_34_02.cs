/*
 * Second abyss step, ready after Tutsc_34_01 is done while the world map tab is showing and no
 * base-covering UI is open. It switches the map's expedition menu to the ABYSS entry, then points
 * at the abyss dungeon button with a text box.
 */
using UnityEngine;
using UI.WorldMap;

namespace FF.Guide.Abyss.Steps
{
    public class Tutsc_34_02 : GuideStep
    {
        Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            // Steps are chained through the world's done records, so this step cannot show before
            // step 01 has been recorded.
            if (!Contexts.World.IsTutoGuideStepDone("AbyssGuide", "Tutsc_34_01"))
            {
                return false;
            }
            
            if (ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen())
            {
                return false;
            }

            if (_worldMapTabCanvas == null)
            {
                Transform GetWorldMap = UIRoot.transform.Find(GetWorldMapTabPath());
                if (GetWorldMap == null)
                {
                    return false;
                }

                _worldMapTabCanvas = GetWorldMap.GetComponent<Canvas>();
            }
            
            // This is the reverse of step 01's test: the map canvas must be enabled here.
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
            // The menu is switched to ABYSS before the dungeon button is looked up, so that the
            // pointer goes to the abyss entry of the map.
            UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/")
                .GetComponent<NewWorldMap>().ExpectationMenuBar
                .ClickDungeonButton(EExpectaionType.ABYSS, false);
            // The two literals join into one path segment, "Scroll View", which includes the
            // space.
            Transform goDungeon = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/Scroll " +
                                                        "View/Viewport/Content/Map/Dungeons/BaseButton_Dungeon_Abyss");
            ShowPointer(goDungeon.gameObject, new Vector3(0f, 0f, 45f));
            ShowGuideTextBox("TTEXT_34_02", 0.8f, false, false);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
