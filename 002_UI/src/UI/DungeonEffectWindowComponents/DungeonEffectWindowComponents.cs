/*
 * Model and view pieces for a list of dungeon effects. DungeonEffectWindowModel exposes a title
 * and an enumerator of row models. EffectRow.Init stores one row model and then has the subclass
 * refresh the icon, description, name and level, in that fixed order. M1EffectRow draws those
 * pieces with a pooled icon object, text fields and an optional level panel.
 */
using System.Collections.Generic;
using Entitas;
using FF;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.DungeonEffectWindowComponents {
    public class DungeonEffectWindowModel : IDungeonEffectWindowModelView
    {
        public string TitleName { get; private set; }
        /// <summary>
        /// An enumerator, not a collection, so it can be walked only once unless reset. Both this
        /// property and GetEffectRowModelViews hand out the same instance.
        /// </summary>
        public IEnumerator<IEffectRowModelView> EffectRowModelViews { get; private set; }

        public IEnumerator<IEffectRowModelView> GetEffectRowModelViews()
        {
            return EffectRowModelViews;
        }

        public string GetTitleName()
        {
            return TitleName;
        }
    }
    
    public abstract class EffectRow : MonoBehaviour
    {
        protected IEffectRowModelView _effectRowModelView;
        
        /// <summary>
        /// The model is stored first because every Update method reads _effectRowModelView. The row
        /// is activated before the refresh.
        /// </summary>
        public void Init(IEffectRowModelView mv)
        {
            _effectRowModelView = mv;
            gameObject.SetActive(true);
            UpdateIcon();
            UpdateDescText();
            UpdateNameText();
            UpdateLevelText();
        }

        protected abstract void UpdateIcon();
        protected abstract void UpdateDescText();
        protected abstract void UpdateNameText();
        protected abstract void UpdateLevelText();
    }

    public class M1EffectRow : EffectRow
    {
        public Transform IconPanel;
        ObjectFromSPA Icon;
        public Text LevelText;
        public Text Title;
        public Text Desc;
        public GameObject LevelPanel;
        public Text Level;

        protected override void UpdateDescText()
        {
            Desc.text = _effectRowModelView.GetEffectDesc();
        }

        protected override void UpdateIcon()
        {
            // Returns the icon from an earlier Init to the pool before fetching a new one, so
            // calling Init again doesn't leave a stale icon under IconPanel.
            if (Icon != null)
            {
                SPAPool.Return(ref Icon);
            }
            Icon = SPAPool.GetUI(_effectRowModelView.GetEffectIconAssetBundlePath(), _effectRowModelView.GetEffectIconPrefabPath() ?? "", IconPanel);
            Icon.gameObject.SetActive(true);
        }

        protected override void UpdateLevelText()
        {
            // Rows that don't ask for a level panel hide it and leave Level untouched.
            if (!_effectRowModelView.IsRequireShowinLevelPanel())
            {
                LevelPanel.SetActive(false);
                return;
            }
            LevelPanel.SetActive(true);
            Level.text = Contexts.Meta.TextService.Get("LEVEL", _effectRowModelView.GetEffectLevel());
        }

        protected override void UpdateNameText()
        {
            Title.text = _effectRowModelView.GetEffectName();
        }

        /// <summary>
        /// Gives the pooled icon back to the pool when the row is destroyed.
        /// </summary>
        void OnDestroy()
        {
            if (Icon != null)
            {
                SPAPool.Return(ref Icon);
            }
        }
    }
}
