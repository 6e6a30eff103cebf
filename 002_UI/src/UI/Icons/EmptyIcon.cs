/*
 * Each frame, checks whether this RectTransform's world corners overlap the area from 0 to
 * Screen.width and 0 to Screen.height, and exposes the result as IsVisible.
 */
using UnityEngine;

namespace UI.Icons
{
	public class EmptyIcon : MonoBehaviour
	{
		public  bool IsIconSet { get; set; }

		private RectTransform _rt;

		private Vector3[] _vecs      = new Vector3[4];
		private bool      _isVisible = false;
		public  bool      IsVisible => _isVisible;

		private void Awake()
		{
			_rt         = GetComponent<RectTransform>();
			IsIconSet   = false;
			_isVisible  = false;
		}
		
		private void Update() {
			_rt.GetWorldCorners(_vecs);

			float iMaxY = Mathf.Max(_vecs[0].y, _vecs[1].y, _vecs[2].y, _vecs[3].y);
			float iMinY = Mathf.Min(_vecs[0].y, _vecs[1].y, _vecs[2].y, _vecs[3].y);
			float iMaxX = Mathf.Max(_vecs[0].x, _vecs[1].x, _vecs[2].x, _vecs[3].x);
			float iMinX = Mathf.Min(_vecs[0].x, _vecs[1].x, _vecs[2].x, _vecs[3].x);
			
			// Any overlap counts. Corners spanning x from -50 to 10 give a max of 10, which is >=
			// 0, so a partly off-screen rect is visible.
			_isVisible = iMaxX >= 0 && iMinX <= Screen.width && iMaxY >= 0 && iMinY <= Screen.height;
		}
	}
}
