/*
 * Abstract base holding the bounding-box follower that subclasses such as BattlePortalView assign
 * and query.
 */
using UnityEngine;

namespace Views.Battle
{
    public abstract class BattleTargetableView : BattleViewBase
    {
        protected BoundingBoxFollowerComp _boundingBoxFollowerComp;

        public BoundingBoxFollowerComp BoundingBoxFollowerComp { get { return _boundingBoxFollowerComp; } }
    }
}
