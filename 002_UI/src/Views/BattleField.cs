/*
 * Battle field view that hands out and takes back the pooled UI widgets shown over units. It keeps
 * mob and user widgets under separate pool keys and parents active ones under UnitUIBase.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;
using UnityEngine.EventSystems;

using FF.Res;
using static Battle.LogicService;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;
using Views.Components;

namespace Views
{
    public class BattleField : BattleViewBase
    {
        public Transform BackgroundBase;
        public GameObject WorldUICanvas;
        public GameObject UnitUIBase;

        const string PATH_FOR_UNIT_UI_MOB = "UnitUIMob";
        const string PATH_FOR_UNIT_UI_USER = "UnitUIUser";

        void Awake()
        {
        }

        public Components.BattleUnitUI GetUnitUIFor(bool forMob, string battleName)
        {
            string pathForUnitUI = forMob ? PATH_FOR_UNIT_UI_MOB : PATH_FOR_UNIT_UI_USER;
            var component = GameInst.GOPC.GetPool(battleName, GameObjectPoolController.Pool.UI).
                Get("ui_battle", pathForUnitUI).
                GetComponent<Components.BattleUnitUI>();

            // Passing false to SetParent keeps the widget's local position, rotation and scale
            // rather than its world placement.
            component.transform.SetParent(UnitUIBase.transform, false);

            return component;
        }

        public void ReturnUnitUI(Components.BattleUnitUI unitUI, string battleName)
        {
            // The pool key comes from the widget's own ForMob flag, so a widget goes back under
            // the key it was taken from as long as that flag matches the original request.
            string pathForUnitUI = unitUI.ForMob ? PATH_FOR_UNIT_UI_MOB : PATH_FOR_UNIT_UI_USER;
            unitUI.transform.SetParent(null);
            GameInst.GOPC.GetPool(battleName, GameObjectPoolController.Pool.UI).
                Return(pathForUnitUI, unitUI.gameObject);
        }
    }
}
