/*
 * Keeps a name-keyed map of Spine BoundingBoxFollower components for a unit skeleton. It answers
 * queries about the follower's collider bounds in world space, in local space and in another
 * transform's space. Initialize finds the SkeletonMecanim under a named child. It then either
 * reuses one matching follower already among this object's children or builds a new follower
 * object parented to the skeleton. The query methods read the follower's current collider on each
 * call, and fall back to a default value when the name isn't registered or no collider is present.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;
using System.Linq;
using Sirenix.OdinInspector;

public class BoundingBoxFollowerComp : MonoBehaviour
{
    // boundingbox name
    [ShowInInspector]
    protected Dictionary<string, BoundingBoxFollower> _dicBoxFollowers = new Dictionary<string, BoundingBoxFollower>();
    protected float sizeRate;

    public static string BOX_BOUND = "box";

    public void Initialize(string contName)
    {
        // Only this string overload clears the map; calling Initialize(GameObject) directly adds
        // to the existing entries.
        _dicBoxFollowers.Clear();
        var goTable = gameObject.FindDeepChild(contName);
        Initialize(goTable);
    }

    public void Initialize(GameObject goCont)
    {
        SkeletonMecanim bodySkeletonAnimator = goCont.GetComponentInChildren<SkeletonMecanim>();
        CreateBoxFollower(bodySkeletonAnimator, BOX_BOUND);
    }

    private void CreateBoxFollower(SkeletonMecanim bodySkeletonAnimator, string boxName)
    {
        // A skeleton without a slot named boxName gets no follower, so later queries for that name
        // return their fallback.
        var slotData = bodySkeletonAnimator.skeleton.FindSlot(boxName);
        if(slotData == null)
            return;

        var find = GetComponentsInChildren<BoundingBoxFollower>().Where(follower => follower.slotName == boxName && follower.skeletonRenderer == bodySkeletonAnimator);
        // Reuse needs exactly one match; no match and several matches both lead to creating a
        // fresh follower.
        if(find.Count() == 1)
        {
            _dicBoxFollowers[boxName] = find.ToArray()[0]; 
        }
        else
        {
            GameObject gameObject = new GameObject("boxFollower");
            BoundingBoxFollower boundingBoxFollower = gameObject.AddComponent<BoundingBoxFollower>();
            boundingBoxFollower.skeletonRenderer = bodySkeletonAnimator;
            boundingBoxFollower.slotName = boxName;

            _dicBoxFollowers[boxName] = boundingBoxFollower;

            // With worldPositionStays false, the follower sits at its local origin under the
            // skeleton.
            gameObject.transform.SetParent(bodySkeletonAnimator.transform, false);
            boundingBoxFollower.Initialize(false);


            // When a bone shares the box name, a BoneFollower drives the follower object's
            // transform. Calling LateUpdate at once places it on the bone without waiting a frame.
            if( boxName == BOX_BOUND && bodySkeletonAnimator.skeleton.FindBone(boxName) != null )
            {         
                BoneFollower boneFollower = gameObject.AddComponent<BoneFollower>();
                boneFollower.skeletonRenderer = bodySkeletonAnimator;
                boneFollower.SetBone(boxName);
                boneFollower.Initialize();
                boneFollower.LateUpdate();
            }
        }
    }

    public BoundingBoxFollower GetBoundingBoxFollower(string boxName)
    {
        if (!_dicBoxFollowers.ContainsKey(boxName)) return null;
        else return _dicBoxFollowers[boxName];
    }

    public Vector2 GetBoundingBoxExtentsInWS(string boxName)
    {
        if (_dicBoxFollowers.TryGetValue(boxName, out var boundingBoxFollower))
        {
            var collider = boundingBoxFollower.GetCurrentColliderUpdated();
            if (collider != null)
            {
                var extents = boundingBoxFollower.CurrentCollider.bounds.extents;
                return extents;
            }
        }

        return default;
    }

    public Vector2 GetBoundingBoxExtentsInLS(string boxName)
    {
        if (_dicBoxFollowers.TryGetValue(boxName, out var boundingBoxFollower))
        {
            var collider = boundingBoxFollower.GetCurrentColliderUpdated();
            if (collider != null)
            {
                // Maps the center and one corner of the world-space bounds into this transform's
                // space and subtracts them, so this transform's scale applies. For example, world
                // extents (1, 2) under a uniform scale of 2 give (0.5, 1). The z part is dropped
                // on return.
                Vector3 halfPointWS = collider.bounds.center + collider.bounds.extents;
                Vector3 localSize = transform.InverseTransformPoint(halfPointWS) - transform.InverseTransformPoint(collider.bounds.center);

                return localSize;
            }
        }
        
        return default;
    }

    public Vector2 GetBoundingBoxCenterInLS(string boxName, Vector3 offsetWS = default)
    {
        if (_dicBoxFollowers.TryGetValue(boxName, out var boundingBoxFollower))
        {
            var collider = boundingBoxFollower.GetCurrentColliderUpdated();
            if (collider != null)
            {
                Vector3 centerWS = collider.bounds.center + offsetWS;
                // Adds localPosition to the point expressed in this transform's own space. With no
                // follower or collider, the fallback is localPosition alone, not zero.
                return transform.localPosition + transform.InverseTransformPoint(centerWS);
            }
        }
        return transform.localPosition;
    }

    public Vector2 GetBoundingBoxCenterInObject(string boxName, Vector3 offsetWS = default)
    {
        if (_dicBoxFollowers.TryGetValue(boxName, out var boundingBoxFollower))
        {
            var collider = boundingBoxFollower.GetCurrentColliderUpdated();
            if (collider != null)
            {
                // offsetWS is added in world space before the conversion.
                Vector3 centerWS = collider.bounds.center + offsetWS;
                return transform.InverseTransformPoint(centerWS);
            }
        }
        return Vector2.zero;
    }

    public Vector2 GetBoundingBoxCenterIn(Transform objTransform, string boxName, Vector3 offsetWS = default)
    {
        if (_dicBoxFollowers.TryGetValue(boxName, out var boundingBoxFollower))
        {
            var collider = boundingBoxFollower.GetCurrentColliderUpdated();
            if (collider != null)
            {
                Vector3 centerWS = collider.bounds.center + offsetWS;
                return objTransform.InverseTransformPoint(centerWS);
            }
        }
        return Vector2.zero;
    }
}
