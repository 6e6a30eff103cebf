/*
 * Base class for piece cards that holds the inventory entity ID, the thumbnail panel, and the name
 * and count labels. Subclasses override the Init overloads to fill these. Base Init(int) only
 * stores the ID, and the other virtual methods do nothing.
 */
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI
{
    public class PieceCard : ValuCard
    {
        protected int _eid;
        
        public Transform ThumbnailPanel;
        protected GameObject _thumbnail;
        
        public LocalizedText NameText;
        public Text CountText;

        public virtual void CleanUp()
        {
        }

        public virtual void Init(ValuObj valuObj)
        {
        }

        public virtual void Init(int eid)
        {
            _eid = eid;
        }

        public void SetCountText(int value)
        {
            // Counts of zero or less hide the label, but its text is still set; for example, 12
            // gives "x12".
            CountText.gameObject.SetActive(value > 0);
            CountText.text = $"x{value}";
        }

        public int GetEid()
        {
            return _eid;
        }
    }
}
