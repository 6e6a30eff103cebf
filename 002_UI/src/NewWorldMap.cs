using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace UI.WorldMap
{
    /// <summary>
    /// The world map tab: a map whose content slides to centre the landmark of a dungeon type,
    /// with one highlight per landmark and the menu bar that picks the type.
    /// </summary>
    public class NewWorldMap : MonoBehaviour
    {
        [Serializable]
        public class LandMark
        {
            public EExpectaionType Type;
            public Transform Target;
            public GameObject Highlight;
        }

        public ExpectationMenuBar ExpectationMenuBar;
        public DungeonEnterTooltip DungeonEnterTooltip;
        public Transform AssaultDungeons;
        public Transform ClashDungeons;
        public Transform MapContent;
        public List<LandMark> LandMarks = new List<LandMark>();
        public float MoveTime = 0.3f;

        private Tween _moveTween;

        /// <summary>
        /// Slides the map so the landmark of the type is centred and gives its object; null for a
        /// type with no landmark.
        /// </summary>
        public GameObject GetMoveToLandMarkObject(EExpectaionType type, bool animate = true)
        {
            var landMark = LandMarks.Find(item => item.Type == type && item.Target != null);
            if (landMark == null)
            {
                return null;
            }

            var content = MapContent != null ? MapContent : transform;
            var targetPos = -landMark.Target.localPosition;
            targetPos.z = content.localPosition.z;
            _moveTween?.Kill(false);
            if (animate && MoveTime > 0f)
            {
                _moveTween = content.DOLocalMove(targetPos, MoveTime);
            }
            else
            {
                content.localPosition = targetPos;
            }

            return landMark.Target.gameObject;
        }

        /// <summary>
        /// Shows the highlight of the type's landmark only.
        /// </summary>
        public void SetHighlight(EExpectaionType type)
        {
            foreach (var landMark in LandMarks)
            {
                if (landMark.Highlight != null)
                {
                    landMark.Highlight.SetActive(landMark.Type == type);
                }
            }
        }

        /// <summary>
        /// Back to the general dungeon's landmark, without sliding.
        /// </summary>
        public void ZoneResetting()
        {
            GetMoveToLandMarkObject(EExpectaionType.DUNGEON, false);
        }

        /// <summary>
        /// No landmark is highlighted.
        /// </summary>
        public void ResettingLandMark()
        {
            SetHighlight(EExpectaionType.NONE);
        }

        /// <summary>
        /// The friends' markers on the field areas as the map shows them unzoomed.
        /// </summary>
        public void ResettingFieldAreaFriend()
        {
            foreach (var friend in MapContent.GetComponentsInChildren<FieldAreaFriend>(true))
            {
                friend.ShowSelf(false);
            }
        }
    }
}
