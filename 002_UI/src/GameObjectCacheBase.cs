/*
 * Pools GameObjects in per-id stacks. Get pops a pooled instance and reactivates it, or asks the
 * subclass to Create a new one; Return resets an object and pushes it. The local transform of the
 * first instance created for an id is saved. Every Reset restores that transform, re-parents the
 * object under the pool transform and deactivates it. Overrides of Reset in this code call
 * base.Reset last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Meta;
using UI;


public abstract class GameObjectCacheBase
{
	protected Transform _poolTransform;
	private Dictionary<string, Stack<GameObject>> _cache;
    /// <summary>
    /// Keyed by id. Entries are added once and survive ClearAll, so re-created objects return to
    /// the first instance's transform.
    /// </summary>
    private Dictionary<string, System.Tuple<Vector3, Vector3, Quaternion>> _objInitTransform;

    protected abstract GameObject Create(string assetBundleName, string path);

    protected GameObjectCacheBase(Transform poolTransform)
    {
        _poolTransform = poolTransform;

		_cache = new Dictionary<string, Stack<GameObject>>();
        _objInitTransform = new Dictionary<string, System.Tuple<Vector3, Vector3, Quaternion>>();
    }

    public int GetObjectCount()
    {
        int count = 0;
        foreach(KeyValuePair<string, Stack<GameObject>> item in _cache)
        {
            count += item.Value.Count;
        }
        return count;
    }

    private void SaveInitialTransform(string id, GameObject go)
    {
        if(_objInitTransform.ContainsKey((id)))
            return;
        _objInitTransform.Add(id, new System.Tuple<Vector3, Vector3, Quaternion>(go.transform.localPosition, go.transform.localScale, go.transform.localRotation));
    }

	protected virtual void Reset(string id, GameObject go)
	{
        // Each Spine animation restarts its current animation on track 0 from the beginning with
        // full alpha, and particles are rewound to time 0 before playing again.
        foreach(var skeletonAnimation in go.GetComponentsInChildren<SkeletonAnimation>())
        {
            skeletonAnimation.skeleton.A = 1.0f;
            var animationName = skeletonAnimation.AnimationName;
            var animationLoop = skeletonAnimation.loop;
            skeletonAnimation.AnimationState.ClearTracks();
            skeletonAnimation.AnimationState.SetAnimation(0, animationName, animationLoop);
        }
        foreach(var particleSystem in go.GetComponentsInChildren<ParticleSystem>())
        {
            if(particleSystem)
            {
                particleSystem.Simulate(0.0f);
                particleSystem.Play();
            }
        }

        // This throws if the id never passed through Get's create path, since only that path saves
        // an initial transform.
        go.transform.localPosition = _objInitTransform[id].Item1;
        go.transform.localScale = _objInitTransform[id].Item2;
        go.transform.localRotation = _objInitTransform[id].Item3;
		go.transform.SetParent(_poolTransform, false);
		
        go.SetActive(false);
	}

    public int HowMany(string id)
	{
		if(!_cache.ContainsKey(id)) return 0;
		return _cache[id].Count;
	}
	/// <summary>
	/// Pools are keyed by id alone, so the same id under two bundle names shares one stack.
	/// </summary>
	public GameObject Get(string assetBundleName, string id)
	{
        GameConsts.OptimizationValue.AddObjCacheCount(assetBundleName + "/" + id, "GameObjectCacheBase", "get");

		GameObject instance;
		if(_cache.ContainsKey(id))
		{
			Stack<GameObject> objs = _cache[id];
			if(objs.Count > 0)
			{
				instance = objs.Pop();
				instance.SetActive(true);
				return instance;
			}
		}
		
        instance = Create(assetBundleName, id);
        SaveInitialTransform(id, instance);
        
        GameConsts.OptimizationValue.AddObjCacheCount(id, "GameObjectCacheBase", "create");

        return instance;
	}

	public void Return(string id, GameObject go)
	{
		if(go == null) return;

        // Reset runs before the duplicate check, so returning an object that is already pooled
        // resets it again without pushing a second copy.
        Reset(id, go);
		
		if(!_cache.ContainsKey(id)) _cache[id] = new Stack<GameObject>();
		if(_cache[id].Contains(go)) return;
		
		_cache[id].Push(go);
    
        GameConsts.OptimizationValue.AddObjCacheCount(id, "GameObjectCacheBase", "return");
	}

    public void ClearAll()
    {
        foreach(var key in _cache.Keys)
        {
            foreach(var value in _cache[key])	
            {  
                MonoBehaviour.Destroy(value);
            }
        }
        _cache.Clear();
        _poolTransform.gameObject.DestroyAllChildren();
    }

}
