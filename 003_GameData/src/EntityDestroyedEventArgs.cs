/*
 * An EventArgs subclass that passes a single GameObject to event handlers.
 */
using System;
using UnityEngine;

public class EntityDestroyedEventArgs : EventArgs
{
	public GameObject		GameObject;
}
