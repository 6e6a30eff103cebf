using UnityEngine;

/// <summary>
/// PageIndex equals this page's position in PageRect.Pages; PageRect renumbers the pages when one
/// is removed.
/// </summary>
public class Page : MonoBehaviour {
	public int PageIndex;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
