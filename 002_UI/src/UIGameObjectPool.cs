/*
 * Keeps a stack of inactive instances of one prefab asset for reuse. Initialize sets the parent
 * for every instance and pre-creates a given count. GetGameObject pops an instance, or creates one
 * when the stack is empty, and activates it; ReturnGameObject deactivates an instance and pushes
 * it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGameObjectPool
{
    private Meta.PrefabAsset m_kPrefabAsset = null;
    private Stack<GameObject> m_stackObjectPool = null;
    private Transform m_kPoolRootParent = null;

    public UIGameObjectPool (Meta.PrefabAsset kPrefabAsset)
    {
        m_stackObjectPool = new Stack<GameObject> ();
        m_kPrefabAsset = kPrefabAsset;
    }

    public void Initialize (int nAllocCount, Transform kPoolParent)
    {
        m_kPoolRootParent = kPoolParent;
        GameObject kAlloc = null;
        for (int i = 0; i < nAllocCount; ++i)
        {
            kAlloc = CreateGameObject ();
            m_stackObjectPool.Push (kAlloc);
        }
    }

    public GameObject GetGameObject ()
    {
        GameObject kObject = null;

        if (0 < m_stackObjectPool.Count)
        {
            kObject = m_stackObjectPool.Pop ();
        } else
        {
            kObject = CreateGameObject ();
        }

        kObject.SetActive (true);

        return kObject;
    }


    private GameObject CreateGameObject()
	{
		return m_kPrefabAsset.CreateInst(m_kPoolRootParent);
	}

    public void ReturnGameObject (GameObject kObject)
    {
        kObject.SetActive (false);
        m_stackObjectPool.Push (kObject);
    }

    /// <summary>
    /// Drops only the references; the pooled GameObjects are not destroyed here, and the pool
    /// cannot be used afterwards.
    /// </summary>
    public void Destroy()
    {
        m_stackObjectPool.Clear();
        m_stackObjectPool = null;

        m_kPrefabAsset = null;
        m_kPoolRootParent = null;
    }
}
