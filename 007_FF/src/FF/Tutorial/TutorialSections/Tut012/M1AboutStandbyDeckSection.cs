/*
 * Lays out a panel the size of this section and cuts a hole over member slots 6 to 8 of the party
 * screen. Proceed reads the top-left corner of slot 6 and the bottom-right corner of slot 8. After
 * placing the panel, it converts both corners into the panel's local space and sets the hole's
 * size and centre from them. If the party screen is not found, nothing is laid out.
 */
using System.Linq;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut012
{
    public class M1AboutStandbyDeckSection : M4TutorialSection
    {
        public GameObject Hole;
        public RectTransform HolePanelRectTransform;

        override public void Proceed()
        {
            var root = this._toolkit.GetUIRoot().transform;
            var manageParty = root.Find("BattleSceneUI/MenuWinBase/ManageParty");
            if (manageParty == null)
            {
                return;
            }
            var party = manageParty.GetComponent<ManageParty>();

            var slotMin = party.MemberUnitCardSlots[6].GetComponent<RectTransform>();
            var corners1 = new Vector3[4];
            slotMin.GetWorldCorners(corners1);
            // Index 1 is the top-left corner. Together with the bottom-right corner [3] of slot 8,
            // it spans slots 6 to 8 as one rectangle.
            var pMin = corners1[1];

            var slotMax = party.MemberUnitCardSlots[8].GetComponent<RectTransform>();
            var corners2 = new Vector3[4];
            slotMax.GetWorldCorners(corners2);
            var pMax = corners2[3];

            //--- 横幅いっぱいに大きい正方形を作る -> これで inputmask を作る
            this.HolePanelRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            this.HolePanelRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            this.HolePanelRectTransform.pivot = new Vector2(0, 0);

            var baseRect = this.GetComponent<RectTransform>();
            // The panel takes this section's own rect width and height.
            this.HolePanelRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, baseRect.rect.width);
            this.HolePanelRectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, baseRect.rect.height);
            // Pivot (0,0) with world position zero puts the panel's bottom-left corner at the
            // world origin. The panel is placed before the hole, whose position is taken in the
            // panel's frame.
            this.HolePanelRectTransform.transform.position = Vector3.zero;

            //--- 対象セルを囲む正方形を作る
            pMin = this.HolePanelRectTransform.transform.InverseTransformPoint(pMin);
            pMax = this.HolePanelRectTransform.transform.InverseTransformPoint(pMax);
            // Abs makes the size independent of corner order. Example: local points (-100,40) and
            // (200,-20) give a 300 by 60 hole centred at (50,10).
            var sx = Mathf.Abs(pMin.x - pMax.x);
            var sy = Mathf.Abs(pMin.y - pMax.y);
            var center = new Vector3((pMin.x + pMax.x) * 0.5f, (pMin.y + pMax.y) * 0.5f, 0);
            var rectForHole = this.Hole.GetComponent<RectTransform>();
            rectForHole.anchorMin = new Vector2(0.5f, 0.5f);
            rectForHole.anchorMax = new Vector2(0.5f, 0.5f);
            // Centred anchors and pivot make localPosition set the hole's centre.
            rectForHole.pivot     = new Vector2(0.5f, 0.5f);
            rectForHole.sizeDelta = new Vector2(sx, sy);
            rectForHole.localPosition = center;

        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return this.NextTutorialSections.LastOrDefault();
        }
    }
}
