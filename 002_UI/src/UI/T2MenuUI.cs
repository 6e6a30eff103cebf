/*
 * Menu base whose opening plays a pop-in. The scale grows from 0.2 to 1 and a CanvasGroup alpha
 * rises from 0 to 1, both over 0.3 seconds and independent of Time.timeScale.
 * IsPlayingOpeningAnimation stays true until the alpha tween is killed, either by finishing or by
 * Close. Close stops both tweens, plays the close sound and raises the close event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Controllers;

namespace UI
{
    public abstract class T2MenuUI : MenuUI
    {
        Tweener _alphaTweener;

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _alphaTweener?.Kill();
        }

        public override void PlayOpeningAnimation()
        {
            if (IsPlayingOpeningAnimation)
            {
                return;
            }
            PlaySFX(ModalOpenSfxID);
            IsPlayingOpeningAnimation = true;

            // Resetting to one before multiplying makes the start scale exactly 0.2, whatever
            // scale an earlier open left behind.
            transform.localScale = Vector3.one;
            transform.localScale *= 0.2f;

            transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutQuint).SetUpdate(true).SetAutoKill(true);

            CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
            // Adds a CanvasGroup when none exists, so the fade has an alpha to drive.
            if (cg == null)
            {
                cg = gameObject.AddComponent<CanvasGroup>();
            }

            cg.alpha = 0f;

            _alphaTweener = DOTween.To(() => cg.alpha, x => cg.alpha = x, 1f, 0.3f)
                .SetTarget(cg)
                .SetUpdate(true)
                .SetAutoKill(true)
                .OnKill(() =>
                {
                    IsPlayingOpeningAnimation = false;
                    _alphaTweener = null;
                });
        }

        private void StopOpeningAnimation()
        {
            if (!IsPlayingOpeningAnimation)
            {
                return;
            }
            IsPlayingOpeningAnimation = false;
            // Killing the transform's tweens leaves the scale wherever the pop-in had reached.
            transform.DOKill();
            _alphaTweener.Kill();
        }

        // 버튼 등으로 Open 할 때 호출.
        public void OpenModal()
        {
            PlayOpeningAnimation();
        }

        public override void Close()
        {
            StopOpeningAnimation();
            PlaySFX(ModalCloseSfxID);
            TriggerCloseEvent();
        }

        // 버튼 등으로 Close 할 때 호출.
        public void CloseModal()
        {
            Close();
        }

        private void PlaySFX(string strSfxID)
        {
            // Only an empty ID skips the sound, so clearing ModalOpenSfxID or ModalCloseSfxID
            // silences opening or closing.
            if(strSfxID == string.Empty)
            {
                return;
            }

            AudioController.PlaySFX(strSfxID, false);
        }

        public override void OnBackgroundClickedEvent(object sender, EventArgs args)
        {
            if (PreventCloseOnTouchBG)
            {
                return;
            }

            CloseModal();
        }
    }
}
