/*
 * Shows one synergy's icon, its count as count/max, and an animator state telling whether the
 * count matches the max. Init creates the icon for a synergy id and SetCount updates the text and
 * the animator. OnEnable fires the trigger again after the object is re-enabled.
 */
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Party
{
    public class SynergyEffectCell : MonoBehaviour
    {
        public Animator Animator;
        public Transform Slot;
        public Text Count;
        
        string _synergyID;
        GameObject _icon;
        int _count;
        int _maxCount;

        public void Init(string synergyID)
        {
            _synergyID = synergyID;
            // Any previous icon is destroyed before the new one is created in Slot.
            if (_icon != null)
            {
                Destroy(_icon);
            }
            
            var gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);

            var synergyIcon = Contexts.Meta.AssetService.LoadAssetPrefabUI(gdSynergy.iconPrefabPath);
            _icon = synergyIcon.CreateInst(Slot, false);
        }

        public string GetSynergyID()
        {
            return _synergyID;
        }

        public void SetCount(int count, int maxCount)
        {
            _count = count;
            _maxCount = maxCount;

            Count.text= $"{_count}/{_maxCount}";

            UpdateAnimator();
        }

        void OnEnable()
        {
            UpdateAnimator();
        }

        void UpdateAnimator()
        {
            foreach (var parameter in Animator.parameters)
            {
                var elem = parameter;
                Animator.ResetTrigger(elem.name);
            }

            // All triggers are cleared first. Trigger 1 fires when the count equals the max, as in
            // 3/3, and trigger 0 fires otherwise, as in 2/3.
            Animator.SetTrigger(_maxCount == _count ? "1" : "0");
        }
    }
}
