/*
 * Spawns a floating "+amount" text each time an earn event arrives for the chosen currency. The
 * listener lives on its own world entity, which is created in Awake and destroyed with the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Entitas;
using FF;

namespace ui
{
    [RequireComponent(typeof(Text))]
    
    public class EarnValuListener : MonoBehaviour, IWorldProxyAnyEarnValuListener
    {
        public CrnType CurrencyType;
        public Transform ParentTransform;
        public WorldEntity _listenerE;

        public void Awake()
        {
            _listenerE = Contexts.World.CreateEntity();
            _listenerE.AddWorldProxyAnyEarnValuListener(this);
        }

        public void OnDestroy() 
        {
            _listenerE?.Destroy();
        }

        public void OnWorldProxyAnyEarnValu(WorldEntity entity, CrnType CrnType, int Amount)
        {
            if(CrnType != CurrencyType)
                return;
            // Events are dropped when no parent is set to hold the popup.
            if(ParentTransform == null)
                return;

           var tmp = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/ValuEarnText");
           var valuInst = tmp.CreateInst(ParentTransform, false);

            var faRect = valuInst.GetComponent<RectTransform>();
            var valueText = valuInst.GetComponent<Text>();
            
            valueText.text = "+" + Utilities.FFInteger.FormattedStr(Amount);

            faRect.anchoredPosition = Vector2.zero;
            // The popup rises 24 units over one second and is destroyed after one second.
            // SetUpdate(true) makes each tween ignore Time.timeScale, so the effect also plays
            // while the game is slowed or paused.
            DOTween.To(() => faRect.anchoredPosition, x => faRect.anchoredPosition = x, new Vector2(0f, 24f), 1f).SetUpdate(true);
            GameObject.Destroy(valuInst, 1f);
            
            const float zoomInScale = 1.5f;
            var originZoom = new Vector3(0.5f, 0.5f, 0.5f);
            var zoomIn = new Vector3(zoomInScale, zoomInScale, zoomInScale);
            faRect.localScale = originZoom;
            // Scale goes from 0.5 to 1.5 and back to 1 in 0.2 s each, holds 0.3 s, then fades out
            // in 0.3 s, so the sequence ends at the same 1 s as the destroy.
            var seq = DOTween.Sequence();
            seq.Append(DOTween.To(() => faRect.localScale, x => faRect.localScale = x, zoomIn, 0.2f).SetUpdate(true));
            seq.Append(DOTween.To(() => faRect.localScale, x => faRect.localScale = x, Vector3.one, 0.2f).SetUpdate(true));
            seq.AppendInterval(0.3f);
            
            // Alpha is forced to 1 first so the fade always starts fully visible.
            var color = valueText.color; 
            color.a = 1;
            valueText.color = color;
            seq.Append(DOTween.ToAlpha(() => valueText.color, x => valueText.color = x, 0f, 0.3f).SetUpdate(true)).SetUpdate(true);
        }
    }
}
