/*
 * Serializable pool entry: a prefab, its name, and its idle instances.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PagePool {

	public string prefabName;
	public GameObject prefab;
	public List<GameObject> cells;
}
