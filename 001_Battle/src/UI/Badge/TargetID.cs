/*
 * Wraps a badge target string and classifies it by its prefix: "c#" gives Cont, "a#" gives Alert,
 * and anything else gives NULL. The id keeps the full string, prefix included, and ToString
 * returns it.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace UI.Badge
{
    public struct TargetID
    {
        public BadgeType BadgeType;
        public string id;

        public TargetID(string targetID)
        {
            if (targetID.StartsWith("c#"))
            {
                BadgeType = BadgeType.Cont;
            }
            else if (targetID.StartsWith("a#"))
            {
                BadgeType = BadgeType.Alert;
            }
            else
            {
                BadgeType = BadgeType.NULL;
            }
            id = targetID;
        }

        public override string ToString()
        {
            return id;
        }
    }
}
