using UnityEngine;

/// <summary>
/// Carries no logic; it exists only to be attached to banner objects.
/// </summary>
public class ShopAbyssWorldParam : MonoBehaviour {
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
