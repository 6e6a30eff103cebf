/*
 * Shows one abyss buff's level as a label and an Animator "Level" integer, and opens a tooltip
 * listing that level's effects when clicked. Init must run first: it stores the abyss number and
 * buff type, refreshes both views and registers the button as a world listener. From then on, any
 * abyss buff change calls back and refreshes the views again. CleanUp or OnDestroy clears the
 * initialized flag and unregisters the listener.
 */
using FF;
using GameEnums;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.AbyssMenuComponent
{
    public class BuffButton :
        MonoBehaviour,
        IWorldInfiDgnAnyAbyssBuffListener
    {
        #region variable

        /// <summary>
        /// Gates OnEnable and OnDestroy, so a button that was never set up neither reads buff data
        /// nor unregisters a listener it never added.
        /// </summary>
        public bool IsInitialized { get; protected set; }

        public Text LevelText;
        public Animator Animator;

        private int _abyssNumber;
        private string _buffType;

        #endregion

        #region 初始化相关

        /// <summary>
        /// Sets the fields before the first refresh because both update methods read _buffType.
        /// </summary>
        public void Init(int abyssNumber, string buffType)
        {
            _abyssNumber = abyssNumber;
            _buffType = buffType;
            IsInitialized = true;

            UpdateLevelText();
            UpdateState();

            //当任意深渊buff任意改变(包括自己)时，都会调用
            Contexts.World.worldListenerUIEntity.AddWorldInfiDgnAnyAbyssBuffListener(this);
        }

        public void OnEnable()
        {
            // Before Init, _buffType is still null, so the refresh is skipped.
            if (!IsInitialized) return;
            // Only the animator state is refreshed here; the label text is refreshed through the
            // listener callback.
            UpdateState();
        }

        public void CleanUp()
        {
            //在 buff button 会被销毁时调用
            //都需要调用 RemoveListener

            IsInitialized = false;
            Contexts.World.worldListenerUIEntity.RemoveWorldInfiDgnAnyAbyssBuffListener(this, true);
        }

        private void OnDestroy()
        {
            // After an explicit CleanUp the flag is already false, so the listener is not removed
            // a second time.
            if (IsInitialized) CleanUp();
        }

        public void OnClickButton(PointerEventData ev)
        {
            // The heading, the data row and the branch all use this one level reading.
            var level = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_buffType);
            // A level of zero or below gets a toast instead of a tooltip.
            if (level > 0)
            {
                var tipHeading = Contexts.Meta.TextService.Get
                ("DUNGEON_ABYSS_EFFECT_" + _buffType + "_NAME", level);

                //采用 FirstOrDefault，FF.GameDataManager.Get 有可能多SheetName
                //在新版的游建工具中，Sheetname_A, Sheetname_B 如果解析字段相同
                //会视做同个file，如此将无法使用 SingleOrDefault
                var foo = Contexts.GameData.GetList<GameData.JsonObject.AbyssBuff>()
                .Where(item => item.abyssNo.Equals(_abyssNumber) &&
                item.specialty.Equals(_buffType) &&
                item.buffLevel.Equals(level)).FirstOrDefault();

                // Stays empty when no data row matches, so the tooltip then shows only the
                // heading.
                string tipBody = string.Empty;

                if (foo != null)
                {
                    for (int i = 0; i < foo.Effects.Count; i++)
                    {
                        var e = foo.Effects[i];
                        tipBody += e.GetEffectTextFull(null);
                        // The effect lines are joined with a newline between each pair and none at
                        // the end, so three effects give two line breaks.
                        tipBody += i < foo.Effects.Count - 1 ? "\n" : string.Empty;
                    }
                }

                UIOpener.OpenTextTooltip(ev.position, tipHeading, tipBody);
            }
            else
            {
                UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("TOASTMSG_DUNGEON_EFFECT_LEVEL_ZERO"));
            }
        }

        #endregion

        #region 更新UI

        protected void UpdateLevelText()
        {
            LevelText.text = Contexts.Meta.TextService.Get
            ("LEVEL", Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_buffType));
        }

        protected void UpdateState()
        {
            Animator.SetInteger("Level", Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_buffType));
        }

        #endregion

        #region IWorldInfiDgnAnyAbyssBuffListener

        /// <summary>
        /// Runs on every abyss buff change, not just this button's, and ignores the arguments,
        /// re-reading its own level each time.
        /// </summary>
        public void OnWorldInfiDgnAnyAbyssBuff(WorldEntity entity, System.Collections.Generic.List<FF.Res.RoomMgr.InfiDgn.Buff> buffs)
        {
            UpdateLevelText();
            UpdateState();
        }

        #endregion
    }
}
