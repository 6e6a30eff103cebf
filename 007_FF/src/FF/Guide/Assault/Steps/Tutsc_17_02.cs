/*
 * Second assault step, ready after Tutsc_17_01 while the world map tab is showing and no
 * base-covering UI is open. It switches the map's expedition menu to ASSAULT, then points at the
 * first active assault dungeon with a text box.
 */
using UI.WorldMap;
using UnityEngine;

namespace FF.Guide.Assault.Steps
{
    public class Tutsc_17_02 : GuideStep
    {
        private Canvas _worldMapTabCanvas;
        
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("AssaultGuide", "Tutsc_17_01"))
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
            NewWorldMap worldMap =
                UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/")
                    .GetComponent<NewWorldMap>();
            // The menu is switched before the assault dungeons are searched, so the search runs on
            // the ASSAULT view.
            worldMap.ExpectationMenuBar.ClickDungeonButton(EExpectaionType.ASSAULT, false);
            // AssaultDungeons must have at least one child, because child 0 is read as the
            // fallback target before the loop runs.
            GameObject goDungeonTarget = worldMap.AssaultDungeons.GetChild(0).gameObject;
            // The first active child wins. For example, if children 0 and 1 are inactive and child
            // 2 is active, the pointer goes to child 2. If no child is active, the pointer stays
            // on child 0.
            for (int i = 0; i < worldMap.AssaultDungeons.childCount; ++i)
            {
                if (worldMap.AssaultDungeons.GetChild(i).gameObject.activeSelf)
                {
                    goDungeonTarget = worldMap.AssaultDungeons.GetChild(i).gameObject;
                    break;
                }
            }

            ShowPointer(goDungeonTarget.gameObject, new Vector3(0f, 0f, 45f));
            ShowGuideTextBox("TTEXT_17_02", 0.35f, false, false);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
