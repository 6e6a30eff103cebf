/*
 * Raises TransformChangedEvent at most once per frame, in LateUpdate, after this transform
 * changes. Awake adds an empty handler so the call never meets a null event.
 */
using System;
using UnityEngine;

public class UIScreenSpace : MonoBehaviour {
    public event EventHandler TransformChangedEvent;

    private void Awake()
    {
        TransformChangedEvent = null;
        TransformChangedEvent += (object sender, EventArgs args) => { };
    }
	
	public void LateUpdate() {
        if (transform.hasChanged == false)
            return;

        transform.hasChanged = false;
        TransformChangedEvent(this, EventArgs.Empty);
	}
}
