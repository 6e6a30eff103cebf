/*
 * Animates a damage number with DOTween: one sequence scales it up, down, holds and fades the
 * text, while a second raises the uiCont child over the same total time. Popup kills both running
 * sequences before starting, and OnDestroy kills them too.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Views.Components
{
	[ExecuteInEditMode]
	public class DamageNumPopup : MonoBehaviour
	{
		private Text _text;
		private GameObject _goUICont;
		
		private void Awake()
		{
			_text = GetComponentInChildren<Text>();
			_goUICont = this.FindDeepChild("uiCont");
		}

		private void OnDestroy()
		{
			_popupSeq?.Kill();
			_moveSeq?.Kill();
		}

		public void SetNumber(string num)
		{
			if (_text != null)
			{
				_text.text = num;
			}
		}

		private Sequence _popupSeq;
		private Sequence _moveSeq;
		public void Popup(float upTime, float downTime, float stayTime, float fadeTime, float upScale, float downScale, float offYSpeed)
		{
			_popupSeq?.Kill();
			_moveSeq?.Kill();

			// Up 0.1, down 0.1, stay 0.3 and fade 0.5 give a total of 1.0, which is the length of
			// the rise.
			float totalTime = upTime + downTime + stayTime + fadeTime;
			
			//scale
			{
				Vector3 up = new Vector3(upScale, upScale, upScale);
				Vector3 down = new Vector3(downScale, downScale, downScale);
				Sequence seq = DOTween.Sequence();
				
				// A zero or negative phase time snaps the scale instead of tweening; if both
				// phases snap, the down scale is the one left.
				if (upTime <= 0f)
				{
					transform.localScale = up;
				}
				else
				{
					seq.Append(DOTween.To(() => transform.localScale, x => transform.localScale = x, up, upTime));
				}
				
				if (downTime <= 0f)
				{
					transform.localScale = down;
				}
				else
				{
					seq.Append(DOTween.To(() => transform.localScale, x => transform.localScale = x, down, downTime));	
				}
				
				if (stayTime > 0f)
				{
					seq.AppendInterval(stayTime);
				}
				
				
				if (_text != null)
				{
					Color tempColor = _text.color;
					// With no fade time the text turns fully transparent at once; otherwise alpha
					// is set to 1 before fading to 0.
					if (fadeTime <= 0f)
					{
						tempColor.a = 0f;
						_text.color = tempColor;
					}
					else
					{
						tempColor.a = 1f;
						_text.color = tempColor;
						seq.Append(DOTween.ToAlpha(() => _text.color, x => _text.color = x, 0f, fadeTime));
					}
				}
				
				// When the sequence is killed the field is cleared, so Popup and OnDestroy do not
				// act on it again.
				seq.onKill += delegate()
				{
					seq.onKill = null;
					_popupSeq = null;
				};
			
				_popupSeq = seq;
			}
			
			//position
			{
				// The target is the rise alone, applied to the uiCont, which
				// is reset to 0 first.
				float targetY = offYSpeed * totalTime;
				var tfCont = _goUICont.transform;
				tfCont.localPosition = Vector3.zero;
				Sequence seq = DOTween.Sequence();
				seq.Append(DOTween.To(() => tfCont.localPosition.y,
					(x) =>
					{
						tfCont.localPosition = new Vector3(tfCont.localPosition.x, x, tfCont.localPosition.z);
					}, targetY, totalTime));
					
				seq.onKill += delegate()
				{
					seq.onKill = null;
					_moveSeq = null;
				};
			
				_moveSeq = seq;
			}
		}
	}
}
