/*
 * A MonoBehaviour whose SendEvent sends a Kochava purchase event with a fixed name and a price of
 * 0.99.
 */
using UnityEngine;
using UnityEngine.UI;

public class KochavaDemo : MonoBehaviour {
	public void SendEvent() {
		var customEvent = new Kochava.Event(Kochava.EventType.Purchase) {
			name		= "Gold Token",
			price		= 0.99
		};
		Kochava.Tracker.SendEvent( customEvent );
	}
}
