/*
 * Slides a battle-screen side menu between a folded and an expanded width by easing the x of its
 * RectTransform's sizeDelta toward one of two precomputed targets. Initialize caches the
 * RectTransform, the callback and the widths, computes both targets and snaps to the default
 * state. PlayMovement flips the state and starts a movement. Update then calls Fold or Expand each
 * frame until the width reaches its target, at which point the button image is mirrored and the
 * finish callback runs.
 */
using System;
using UnityEngine;

namespace UI.MainBattle
{
    public class UIBattleScreenSideMenuMovement : MonoBehaviour
    { 
        /// <summary>
        /// While a movement runs, this already names the state being moved toward, because
        /// PlayMovement flips it before the animation starts.
        /// </summary>
        private GameEnums.EBattleScreenSideMenuState m_eSideMenuState =
            GameEnums.EBattleScreenSideMenuState.Expand;
        [SerializeField] private float m_fMoveSpeed = 16.0f;
        [SerializeField] private float m_fButtonPadding = 4.3f;
        [SerializeField] private float m_fLastButtonRightOffset = 5.0f;

        [SerializeField] private GameEnums.EBattleScreenSideMenuState m_eSideMenuDefaultState =
            GameEnums.EBattleScreenSideMenuState.Expand;
        
        private const string NAME_SIDE_MENU_GAMEOBJECT = "SideMenu";
        private const int  SIDE_MENU_STATE_COUNT       = 2;
        
        RectTransform m_kSlideControl;
 
        /// <summary>
        /// None when idle, Move while easing, and Finished in the frame the target is reached.
        /// </summary>
        GameEnums.EMenuMovementState m_eMovementState;

        System.Action m_funcOnFinishMovement;
        
        float m_fFoldTargetPositionX;
        float m_fTargetExpandPositionX;
        float m_fContentButtonWidth;
        float m_fExpandButtonWidth;

        [SerializeField] private RectTransform m_kButtonImageTransform;

        // -------------------------------------------------------------------
        // Public Interface

        public GameEnums.EBattleScreenSideMenuState SideMenuState
        {
            get
            {
                return m_eSideMenuState;
            }
        }
        
        /// <summary>
        /// Must run before any other member, since they all use the cached RectTransform. The
        /// callback is later invoked without a null check, so it must not be null.
        /// </summary>
        public void Initialize(System.Action funcOnFinishMenuMovement,
            int nSideMenuCount, float fContentButtonWidth, float fExpandButtonWidth)
        {
            GameObject kObject = this.gameObject;
            m_kSlideControl = kObject.GetComponent<RectTransform>();
            
            m_funcOnFinishMovement = funcOnFinishMenuMovement;

            m_fContentButtonWidth = fContentButtonWidth;
            m_fExpandButtonWidth = fExpandButtonWidth;
            
            m_eSideMenuState = m_eSideMenuDefaultState;

            UpdateSideMenuCount(nSideMenuCount);
            
            SetDefaultPosition();
        }

        /// <summary>
        /// Snaps without animation. Only the Expand branch mirrors the button image, so the image's
        /// resting scale sign differs between the two default states.
        /// </summary>
        public void SetDefaultPosition()
        {
            Vector3 kNextPosition = m_kSlideControl.sizeDelta;
            if (m_eSideMenuState == GameEnums.EBattleScreenSideMenuState.Expand)
            {
                kNextPosition.x = m_fTargetExpandPositionX;
                m_kSlideControl.sizeDelta = kNextPosition;
                
                SetFlipButtonImage();
                return;
            }
            else
            {
                kNextPosition.x = m_fFoldTargetPositionX;
                m_kSlideControl.sizeDelta = kNextPosition;
            }
            
        }

        /// <summary>
        /// Recomputes both targets without moving the menu; each item takes its width plus padding
        /// on both sides. With x 0, width 40, padding 4.3, three items, expand width 20 and offset
        /// 5, fold is 48.6 and expand is 48.6 * 3 + 20 + 5 = 170.8.
        /// </summary>
        public void UpdateSideMenuCount(int nSideMenuCount)
        {
            m_fFoldTargetPositionX = m_kSlideControl.position.x + 
                                     (m_fContentButtonWidth + m_fButtonPadding * 2.0f);
            
            m_fTargetExpandPositionX = m_kSlideControl.position.x + 
                                       (m_fContentButtonWidth + m_fButtonPadding * 2.0f) * nSideMenuCount +
                                       m_fExpandButtonWidth + m_fLastButtonRightOffset;
        }
      
        /// <summary>
        /// Refuses, and changes nothing, while a movement is running, so a second tap cannot
        /// reverse an animation halfway.
        /// </summary>
        public bool PlayMovement()
        {
            if (m_eMovementState != GameEnums.EMenuMovementState.None)
            {
                return false;
            }
            
            int nMenuState = (int)m_eSideMenuState;
            // (n - 1 + 2) % 2 maps 1 to 0 and 0 to 1; adding the count keeps the operand
            // non-negative.
            m_eSideMenuState
                = (GameEnums.EBattleScreenSideMenuState)((nMenuState - 1 + SIDE_MENU_STATE_COUNT) % SIDE_MENU_STATE_COUNT);
            m_eMovementState = GameEnums.EMenuMovementState.Move;
            return true;
        }

        // -------------------------------------------------------------------
        // MonoBehaviour

        void Update()  
        {
            if (m_eMovementState != GameEnums.EMenuMovementState.Move)
            {
                return;
            }

            switch (m_eSideMenuState)
            {
                case GameEnums.EBattleScreenSideMenuState.Fold:
                    Fold();
                    break;
                case GameEnums.EBattleScreenSideMenuState.Expand:
                    Expand();
                    break;
            }

            if (m_eMovementState == GameEnums.EMenuMovementState.Finished)
            {
                OnFinishMovement();
            }
        }
        
        // -------------------------------------------------------------------

        void Expand()
        {
            Vector3 kGoal = m_kSlideControl.sizeDelta;
            kGoal.x = LerpPosition(kGoal.x, m_fTargetExpandPositionX);

            // The lerp only ever approaches the target, so the width is snapped to it once within
            // 0.1.
            if (Math.Abs(kGoal.x - m_fTargetExpandPositionX) <= 0.1f)
            {
                kGoal.x = m_fTargetExpandPositionX;
                m_eMovementState = GameEnums.EMenuMovementState.Finished;

                SetFlipButtonImage();
            }
            
            m_kSlideControl.sizeDelta = kGoal;
        }

        void Fold()
        {
            Vector3 kGoal = m_kSlideControl.sizeDelta;

            kGoal.x = LerpPosition(kGoal.x, m_fFoldTargetPositionX);
            
            if (Math.Abs(kGoal.x - m_fFoldTargetPositionX) <= 0.1f)
            {
                kGoal.x = m_fFoldTargetPositionX;
                m_eMovementState = GameEnums.EMenuMovementState.Finished;
                
                SetFlipButtonImage();
            }   
            
            m_kSlideControl.sizeDelta = kGoal;
        }

        void OnFinishMovement()
        {
            // Reset before the callback so that the callback can start the next movement through
            // PlayMovement.
            m_eMovementState = GameEnums.EMenuMovementState.None;
            m_funcOnFinishMovement();
        }

        float LerpPosition(float fStart, float fEnd)
        {
            // Covers a fraction of the remaining gap each frame; at 60 fps, t is about 16 * 0.0167
            // ≈ 0.27. Mathf.Lerp clamps t to 1, so a frame longer than 1/16 s jumps straight to
            // the target.
            return Mathf.Lerp(fStart, fEnd, m_fMoveSpeed * Time.deltaTime);
        }

        void SetFlipButtonImage()
        {
            Vector3 kGoal = m_kButtonImageTransform.localScale;
            // Each call toggles the horizontal mirror; it is called once per completed movement.
            kGoal.x *= -1;
            m_kButtonImageTransform.localScale = kGoal;
        }

        void OnDestroy()
        {
            m_kSlideControl = null;
            
            m_funcOnFinishMovement = null;

            m_kButtonImageTransform = null;
            m_eSideMenuState = GameEnums.EBattleScreenSideMenuState.Fold;
            m_eMovementState = GameEnums.EMenuMovementState.None;

            m_fFoldTargetPositionX = 0.0f;
            m_fTargetExpandPositionX = 0.0f;
            
            m_fMoveSpeed = 0.0f;
            m_fButtonPadding = 0.0f;
        }
    }
}
