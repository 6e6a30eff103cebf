/*
 * Drives a battle unit's health and shield bars and an optional Kate stack counter placed beside
 * the body. Initialize must run first: it stores the bounding box follower, resets the bars and
 * sizing flags, and destroys any stack UI left from earlier use. Update sizes the UI container's
 * height from the bounding box once a follower is available. HP and shield changes go straight to
 * the UIHp components.
 */
using UIKateStack = UI.UIKateStack;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Views.Components
{
    public class BattleUnitUI : BattleViewBase, IHealthPointComp
    {
        /// <summary>
        /// Multiplier from the doubled bounding box height to the UI container height: a y extent
        /// of 0.5 doubles to 1.0 and gives a height of 1.3.
        /// </summary>
        private const float BOX_TO_UI_CONT_RATE = 1.3f;
        
        public bool ForMob;
        public UIHp UIHealthHP;
        public UIHp UIShieldHP;
        
        private BoundingBoxFollowerComp _bbfc;

        public void Initialize(BoundingBoxFollowerComp bbfc)
        {
            _bbfc = bbfc;
	        _uiHeightSet = false;
	        _barWidthSet = false;

            UIHealthHP.Initialize();
            // The shield bar starts empty against a max of 100 until ChangeMaxShieldHP sets the
            // real value.
            UIShieldHP.CurHp = 0;
            UIShieldHP.MaxHp = 100;
            UIShieldHP.Refresh();
            
            if (_goKateStack != null)
            {
	            Destroy(_goKateStack);
            }
            _goKateStack = null;
            _uiKateStack = null;
        }

        public void SetMaxHp(long maxHP, bool hideWhenMax)
        {
            // Setting current equal to max starts the unit at full health.
            UIHealthHP.CurHp = UIHealthHP.MaxHp = maxHP;
            UIHealthHP.HideWhenMax = hideWhenMax;
            UIHealthHP.Refresh(true);
        }

        public void SetShow(bool show)
        {
            gameObject.SetActive(show);
        }

        private GameObject _goKateStack;
        private UIKateStack _uiKateStack;
        private bool _isKateStackLeftSide;
        public void AddKateStackUI()
        {
	        // Only one stack UI is created; later calls keep the existing one.
	        if (_goKateStack == null)
	        {
		        var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_battle", "UNIT_STACK_UI");
		        _goKateStack = asset.CreateInst(transform, false);
		        _uiKateStack = _goKateStack.GetComponent<UIKateStack>();
		        UpdateKateStackSide();
	        }
        }
        public void SetKateStackCount(int count)
        {
	        if (_uiKateStack == null)
		        return;
	        _uiKateStack.SetStackCount(count);
        }
		

        public void SetFaceDir(GameEnums.DirX faceDir)
        {
	        if (_goKateStack == null)
		        return;
	        // Before the stack UI exists the direction is not stored, so a newly added stack uses
	        // the last side recorded, or the right side by default.
	        _isKateStackLeftSide = faceDir == GameEnums.DirX.Left;
			UpdateKateStackSide();
        }

        private void UpdateKateStackSide()
        {
	        // The left side places the stack at negative x with normal scale; the right side puts
	        // it at positive x mirrored with x scale -1.
	        if (_isKateStackLeftSide)
	        {
		        _goKateStack.transform.localPosition = new Vector3(-HUMAN_M_BODY_WIDTH, 0.35f, 0f);
		        _goKateStack.transform.localScale = new Vector3(1f, 1f, 1f);
	        }
	        else
	        {
		        _goKateStack.transform.localPosition = new Vector3(HUMAN_M_BODY_WIDTH, 0.35f, 0f);
		        _goKateStack.transform.localScale = new Vector3(-1f, 1f, 1f);
	        }
        }
        
        private bool _uiHeightSet;
        private bool _barWidthSet;

        private const float HUMAN_M_BODY_WIDTH = 0.56f;
        
        private const float HP_BAR_WIDTH_PER_UNIT = 140f;
		private void Update()
        {
	        // Sizing waits until a follower is set, then runs once; Initialize clears the flag so
	        // a reused object is sized again.
	        if (!_uiHeightSet)
	        {
		        if (_bbfc)
		        {
			        var bbExt = _bbfc.GetBoundingBoxExtentsInLS(BoundingBoxFollowerComp.BOX_BOUND) * 2f;
					RectTransform tf = gameObject.GetComponent<RectTransform>();
					Vector2 size = tf.sizeDelta;
					// Extents of (0.4, 0.5) double to (0.8, 1.0), giving a height of 1.3; the
					// width is left unchanged.
					size.y = bbExt.y * BOX_TO_UI_CONT_RATE;
					tf.sizeDelta = size;
					_uiHeightSet = true;
				}
	        }

			if (!_barWidthSet)
			{
				if (_bbfc)
				{
					_barWidthSet = true;
				}
			}
        }

        public void ChangeCurHP(long value)
        {
            UIHealthHP.CurHp = value;
            UIHealthHP.Refresh();
        }

        public void ChangeMaxHP(long value)
        {
            UIHealthHP.MaxHp = value;
            UIHealthHP.Refresh();
        }

        public void ChangeCurShieldHP(long value)
        {
            UIShieldHP.CurHp = value;
            UIShieldHP.Refresh();
            // The health bar is forced visible while any shield remains, and refreshed so the
            // change applies.
            UIHealthHP.ForceShow = (value > 0);
            UIHealthHP.Refresh();
        }

        public void ChangeMaxShieldHP(long value)
        {
            UIShieldHP.MaxHp = value;
            UIShieldHP.Refresh();
        }

        private void SetWidthForHPBar(Vector2 size, RectTransform gaugeRectTransform)
        {
            Vector2 rect = gaugeRectTransform.sizeDelta;
            rect.x = HP_BAR_WIDTH_PER_UNIT * size.x;
            gaugeRectTransform.sizeDelta = rect;
        }

        /// <summary>
        /// Hides both bars by deactivating their objects; nothing in this class reactivates them.
        /// </summary>
        public void HideHP()
        {
            UIHealthHP.gameObject.SetActive(false);
            UIShieldHP.gameObject.SetActive(false);
        }
	}
}
