/*
 * Abstract base for effect windows. Init stores a model and then calls the title hook and the row
 * hook in that order, and subclasses render from _model. DungeonRowModel and DungeonCommonModel
 * are plain-field implementations of the row and window model interfaces.
 */
using UnityEngine;
using UI.DungeonEffectWindowComponents;

namespace UI
{
    public abstract class DungeonEffectWindow : T2MenuUI
    {
        protected IDungeonEffectWindowModelView _model;

        protected abstract void UpdateTitleText();

        protected abstract void UpdateEffectRows();

        public void Init(IDungeonEffectWindowModelView mv)
        {
            // _model is assigned before the hooks run, so subclasses can read it in both.
            _model = mv;

            UpdateTitleText();
            UpdateEffectRows();
        }

    }

    public class DungeonRowModel : IEffectRowModelView
    {
        public string EffectDesc;
        public string EffectIconAssetBundlePath;
        public string EffectIconPrefabPath;
        public int EffectLevel;
        public string EffectName;
        public bool IsShowinLevelPanelRequired;

        public string GetEffectDesc()
        {
            return EffectDesc;
        }

        public string GetEffectIconAssetBundlePath()
        {
            return EffectIconAssetBundlePath;
        }

        public string GetEffectIconPrefabPath()
        {
            return EffectIconPrefabPath;
        }

        public int GetEffectLevel()
        {
            return EffectLevel;
        }

        public string GetEffectName()
        {
            return EffectName;
        }

        public bool IsRequireShowinLevelPanel()
        {
            return IsShowinLevelPanelRequired;
        }
    }

    public class DungeonCommonModel : IDungeonEffectWindowModelView
    {
        public string TitleName;

        /// <summary>
        /// The getter hands back this same enumerator instance on every call, so a second walk
        /// continues from where the previous one stopped.
        /// </summary>
        public System.Collections.Generic.IEnumerator<IEffectRowModelView> EffectRowModelViews;

        public System.Collections.Generic.IEnumerator<IEffectRowModelView> GetEffectRowModelViews()
        {
            return EffectRowModelViews;
        }

        public string GetTitleName()
        {
            return TitleName;
        }
    }

}
