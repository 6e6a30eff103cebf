/*
 * One screen of a guide. Each step owns a GuideControl instance taken from the pool and decides on
 * every tick, through IsReadyToShowGuide, whether to show or hide it. When the step becomes ready
 * while its player may turn on, ShowGuide runs. When it stops being ready while showing, HideGuide
 * runs and the step is recorded done, which lets the next step in the player start. Subclasses
 * supply IsStepReady, ShowGuide and HideGuide and use the Show and Hide helpers for the pointer,
 * highlight and text box; the pointer and highlight then follow their targets every tick.
 */
using System;
using FF.Tutorial;
using UI;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace FF.Guide
{
    public abstract class GuideStep
    {
        private bool _isShowing;
        /// <summary>
        /// When set, _pointedTarget and _highlightTarget are re-read each tick so the pointer and
        /// highlight track a moving target.
        /// </summary>
        private RectTransform _pointedTarget;
        private Vector3 _pointedTargetOffset;
        private RectTransform _highlightTarget;
        /// <summary>
        /// A touch only ends the step when both flags are set: _isPendingTouch by StartWaitingTouch
        /// and _isTouchReceived by a panel or button click.
        /// </summary>
        private bool _isPendingTouch;
        private bool _isTouchReceived;

        protected GuidePlayer Player { get; private set; }
        private ObjectFromSPA _guideCtrl;

        internal string GetStepID()
        {
            return this.GetType().Name;
        }

        internal abstract bool IsStepReady();

        protected abstract void ShowGuide();
        protected abstract void HideGuide();
        public bool IsShowing { get { return this._isShowing; } }
        internal IGuideViewContext ViewCtx { get { return this.Player.GuideViewContext; } }
        internal GameObject UIRoot { get { return this.ViewCtx.GetGuideTargetUIRoot(); } }
        /// <summary>
        /// These properties resolve through GetComponent and the view context on every access; none
        /// of them are cached.
        /// </summary>
        internal GuideControl GuideCtrl { get { return this._guideCtrl.GetComponent<GuideControl>(); } }
        internal GameObject GuidePointer { get { return this.GuideCtrl.Pointer; } }
        protected RectTransform RTGuidePointer { get { return this.GuidePointer.GetComponent<RectTransform>(); } }
        internal GameObject Highlight { get { return this.GuideCtrl.Highlight; } }
        protected RectTransform RTHighlight { get { return this.Highlight.GetComponent<RectTransform>(); } }
        internal TouchPanel TouchPanel { get { return this.GuideCtrl.TouchPanel; } }
        internal GuideTextBox GuideTextBox { get { return this.GuideCtrl.GuideTextBox; } }

        protected GuideStep()
        {
            this._isShowing = false;
            this._pointedTarget = null;
            this._highlightTarget = null;
            this._isPendingTouch = false;
            this._isTouchReceived = false;
        }

        internal void Init(GuidePlayer parentPlayer, Transform guideCtrlParent)
        {
            this.Player = parentPlayer;
            this._guideCtrl = SPAPool.GetUI("tutorial", "GuideControl", guideCtrlParent, false);
            this._guideCtrl.gameObject.SetActive(true);
            // Names the control after player and step, for example
            // WorldMapGuide.WorldMapGuide_Tutsc_09_01.
            this._guideCtrl.gameObject.name = string.Format ("{0}_{1}", this.Player, this.GetType().Name);
        }

        internal void Deinit()
        {
            SPAPool.Return(ref this._guideCtrl);
        }

        internal virtual void TickStep(bool tryTurnOn)
        {
            // The show branch needs tryTurnOn but the hide branch does not, so a step can close
            // even while another player holds the turn.
            if (tryTurnOn && this.IsReadyToShowGuide() && (!this._isShowing))
            {
                this._isShowing = true;

                // _isShowing is set before ShowGuide runs, and any exception from it is caught, so
                // the step still counts as showing.
                try
                {
                    this.ShowGuide();
                }
                catch (Exception)
                {
                }
            }
            else if ((!this.IsReadyToShowGuide()) && this._isShowing)
            {
                this._isShowing = false;

                try
                {
                    this.HideGuide();
                }
                catch (Exception)
                {
                }

                try
                {
                    // Recording the step done is what lets IsPrevStepDone pass for the next step,
                    // and the step's own done record keeps it from showing again.
                    Contexts.World.SetGuideStepDoneCallPre(this.Player.GetTutorialID(), this.GetStepID());
                }
                catch (Exception)
                {
                }
            }

            // The implicit bool check on a Unity object is false once the target is destroyed, so
            // a removed target stops the tracking instead of throwing.
            if (this._isShowing && this._pointedTarget)
            {
                RTGuidePointer.position = this._pointedTarget.position + _pointedTargetOffset;
            }

            if (this._isShowing && this._highlightTarget)
            {
                RTHighlight.position = this._highlightTarget.position;
            }
        }

        /// <summary>
        /// Checks run from the whole guide down to this step. A touch received after
        /// StartWaitingTouch makes this false, which the next TickStep turns into hide-and-done.
        /// </summary>
        internal virtual bool IsReadyToShowGuide()
        {
            if (this.Player.IsGuideActive() == false )
            {
                return false;
            }

            if( Contexts.World.IsTutoGuideStepDone( this.Player.GetTutorialID(), this.GetStepID() ) )
            {
                return false;
            }

            if( this.Player.IsPrevStepDone( this ) == false )
            {
                return false;
            }
            
            if( this.IsStepReady() == false )
            {
                return false;
            }

            if( this._isPendingTouch && this._isTouchReceived )
            {
                return false;
            }
            return true;
        }

        protected void ShowHighlight( GameObject target )
        {
            var rtTarget = target.GetComponent<RectTransform>();
            this.Highlight.SetActive( true );
            this.RTHighlight.position = rtTarget.position;
            this._highlightTarget = rtTarget;
        }

        protected void HideHighlight()
        {
            this.Highlight.SetActive( false );
            this._highlightTarget = null;
        }

        protected void ShowPointer( GameObject target )
        {
            ShowPointer( target, Vector3.zero );
        }

        protected void ShowPointer( GameObject target, Vector3 euler )
        {
            ShowPointer(target, euler, Vector3.zero);
        }

        protected void ShowPointer(GameObject target, Vector3 euler, Vector3 offset)
        {
            var rtTarget = target.GetComponent<RectTransform>();
            this.GuidePointer.SetActive(true);
            // Example: euler (0, 0, 45) turns the pointer 45 degrees about the z axis. The offset
            // is kept and added again on every tick.
            this.GuidePointer.transform.rotation = Quaternion.Euler(euler);
            this.GuidePointer.GetComponentInChildren<Animator>().SetTrigger("Touch");
            this.RTGuidePointer.position = rtTarget.position + offset;
            this._pointedTarget = rtTarget;
            this._pointedTargetOffset = offset;
        }

        protected void HidePointer()
        {
            this.GuidePointer.SetActive( false );
            this._pointedTarget = null;
        }

        protected void ShowGuideTextBox( string textID, float anchorY,
                                         bool isNextButtonActive=false,
                                         bool isFinishButtonActive=false )
        {
            this.GuideTextBox.SetActive( isActive:true );
            this.GuideTextBox.Text.text = Contexts.Meta.TextService.Get( textID );

            var guideTextBoxRect = this.GuideTextBox.GetComponent<RectTransform>();
            // Both anchors share one point, so with a zero anchored position the box sits
            // horizontally centred at anchorY of its parent's height; for example, 0.38 is 38% up
            // from the bottom.
            guideTextBoxRect.anchorMin = new Vector2( 0.5f, anchorY );
            guideTextBoxRect.anchorMax = new Vector2( 0.5f, anchorY );
            guideTextBoxRect.anchoredPosition = Vector2.zero;

            this.GuideTextBox.NextButton.gameObject.SetActive( isNextButtonActive );
            if( isNextButtonActive )
            {
                this.GuideTextBox.NextButton.onClick.RemoveAllListeners();
                // The button removes its own listener and reports a touch, but it only ends the
                // step if StartWaitingTouch has also run.
                this.GuideTextBox.NextButton.onClick.AddListener( () =>
                {
                    this.GuideTextBox.NextButton.onClick.RemoveAllListeners();
                    this.OnTouchPanelClicked();
                } );
            }
            
            this.GuideTextBox.FinishButton.gameObject.SetActive( isFinishButtonActive );
            if( isFinishButtonActive )
            {
                this.GuideTextBox.FinishButton.onClick.RemoveAllListeners();
                this.GuideTextBox.FinishButton.onClick.AddListener( () =>
                {
                    this.GuideTextBox.FinishButton.onClick.RemoveAllListeners();
                    this.OnTouchPanelClicked();
                } );
            }
        }

        protected void ShowGuideTextBox( string textID, bool waitTouchEnd=false, float loopCount=0.38f )
        {
            // loopCount is passed on as the anchor height, with both buttons hidden.
            this.ShowGuideTextBox( textID, loopCount );
            if( waitTouchEnd )
            {
                this.StartWaitingTouch();
            }
        }

        protected void HideGuideTextBox()
        {
            this.GuideTextBox.SetActive( isActive:false );
        }

        protected void StartWaitingTouch()
        {
            // A second call while already waiting is ignored, so the panel listener is not added
            // twice.
            if( this._isPendingTouch )
            {
                return;
            }
            this._isPendingTouch = true;

            this.TouchPanel.PointerClickEvent.RemoveAllListeners();

            this.TouchPanel.gameObject.SetActive( true );
            this.TouchPanel.PointerClickEvent.AddListener( (ev) =>
            {
                this.OnTouchPanelClicked();
            } );
        }

        private void OnTouchPanelClicked()
        {
            // The panel is hidden and its listeners are cleared. _isTouchReceived is never
            // cleared, so once set the step stays not ready.
            this.TouchPanel.PointerClickEvent.RemoveAllListeners();
            this.TouchPanel.gameObject.SetActive( false );

            this._isTouchReceived = true;
        }

        public override string ToString()
        {
            return this.GetType().Name ?? "";
        }
    }
}
