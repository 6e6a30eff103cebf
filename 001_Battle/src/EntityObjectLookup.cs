/*
 * Maps battle entity IDs to their scene GameObjects, one object per ID. SetLookup adds or
 * overwrites an entry, RemoveLookup drops one, and GetGameObject returns null for an unknown ID
 * rather than throwing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EntityObjectLookup
{
    private BattleContext _currentBattleContext;
    private readonly Dictionary<int, GameObject> _entityObjectDictionary;

    public EntityObjectLookup(BattleContext battleContext)
    {
        _currentBattleContext = battleContext;
        _entityObjectDictionary = new Dictionary<int, GameObject>();
    }

    public void SetLookup(int entityID, GameObject go)
    {
        _entityObjectDictionary.ContainsKey(entityID);
        _entityObjectDictionary[entityID] = go;
    }

    public void RemoveLookup(int entityID)
    {
        _entityObjectDictionary.ContainsKey(entityID);
        _entityObjectDictionary.Remove(entityID);
    }

    public GameObject GetGameObject(int entityID)
    {
        _entityObjectDictionary.TryGetValue(entityID, out var go);
        return go;
    }

    /// <summary>
    /// Returns a new array copy of every mapped object, in the dictionary's unspecified order.
    /// </summary>
    public GameObject[] GetAllGameObjects()
    {
        return _entityObjectDictionary.Values.ToArray();
    }
}
