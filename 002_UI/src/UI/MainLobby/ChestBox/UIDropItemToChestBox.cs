/*
 * Plays the reward-drop effect for the lobby chest box. The component registers for drop events in
 * Awake and unregisters in OnDestroy. Each event takes an effect from the SPA pool, places it at a
 * random point inside the guide rectangle and tweens it linearly to the end point. When a tween
 * finishes, the box's earn animation plays and the effect returns to the pool. Effects still in
 * flight are tracked in a list, so OnDestroy can kill their tweens and return them.
 */
using DG.Tweening;
using FF;
using System.Collections.Generic;
using UI.Asset;
using UnityEngine;
using Views.Config;

namespace UI.MainLobby.ChestBox
{
    public class UIDropItemToChestBox : MonoBehaviour, IDropItemToChestBoxEventHandler
    {
        [SerializeField] private RectTransform m_kEndPointTrasnform = null;
        [SerializeField] private RectTransform m_kGuideTransform = null;

        [SerializeField] private Animator m_kBoxEffectAnimator = null;

        /// <summary>
        /// Effects whose move tween hasn't finished yet.
        /// </summary>
        private readonly List<ObjectFromSPA> _listEffectSPAs = new List<ObjectFromSPA>();
        private Vector3 m_vecGuideTopLeft = Vector3.zero;
        private Vector3 m_vecGuideBottomRight = Vector3.zero;

        #region UnityFunctions
        private void Awake()
        {
            GameInst.EventManager.StartListening<IDropItemToChestBoxEventHandler>(this.gameObject);
        }

        private void Start()
        {
            Vector3[] worldCorners = new Vector3[4];
            m_kGuideTransform.GetWorldCorners(worldCorners);
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so indices 1
            // and 3 bound the rect. Until Start runs, both corners stay zero.
            m_vecGuideTopLeft = worldCorners[1];
            m_vecGuideBottomRight = worldCorners[3];
        }
        #endregion

        #region IEventSystemInterface
        public void DropItemToChestBox(GameEnums.BattleDrop dropType)
        {
            CreateCurrencyIcon(dropType);
        }
        #endregion

        public void CreateCurrencyIcon(GameEnums.BattleDrop dropType)
        {
            float fRandomValueX = Random.Range(m_vecGuideTopLeft.x, m_vecGuideBottomRight.x);
            // Y runs from the bottom-right corner up to the top-left one, keeping each range low
            // to high.
            float fRandomValueY = Random.Range(m_vecGuideBottomRight.y, m_vecGuideTopLeft.y);

            var animTime = BattleDropToBoxEffectSO.GetStatic().DropRewardBoxEnterTime;
            // The path ends in the enum value's name, so each BattleDrop value needs a matching
            // pooled asset.
            string strPath = $"MainScreen/MainLobby/FX_AutoHunting_{dropType.ToString()}";

            ObjectFromSPA kImageEffect = SPAPool.GetUI(strPath, this.transform);
            kImageEffect.gameObject.SetActive(true);
            kImageEffect.gameObject.transform.position = new Vector2(fRandomValueX, fRandomValueY);

            _listEffectSPAs.Add(kImageEffect);

            kImageEffect.gameObject.transform
                .DOMove(m_kEndPointTrasnform.position, animTime)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    PlayIdleStackRewardEffect();
                    SPAPool.Return(ref kImageEffect);

                    _listEffectSPAs.Remove(kImageEffect);
                });
        }

        public void PlayIdleStackRewardEffect()
        {
            m_kBoxEffectAnimator.SetTrigger("earn");
        }

        private void OnDestroy()
        {
            GameInst.EventManager.StopListening<IDropItemToChestBoxEventHandler>(this.gameObject);

            m_kGuideTransform = null;
            m_kEndPointTrasnform = null;
            m_vecGuideTopLeft = Vector3.zero;
            m_vecGuideBottomRight = Vector3.zero;

            // Returns in-flight icons to the pool after killing their tweens.
            foreach (var iconSPA in _listEffectSPAs)
            {
                // A foreach variable can't be passed by ref, so it is copied to a local first.
                ObjectFromSPA spaPool = iconSPA;
                spaPool.gameObject.transform.DOKill();
                SPAPool.Return(ref spaPool);
            }

            _listEffectSPAs.Clear();
        }
    }
} // namespace UI.MainLobby.ChestBox
