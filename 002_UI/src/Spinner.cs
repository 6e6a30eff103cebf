/*
 * Turns the object around its local forward axis while a pointer drags it, by the horizontal mouse
 * axis scaled by rotSpeed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Spinner : MonoBehaviour, IDragHandler
{
    private float rotSpeed = 20f;
	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnMouseDrag()
    {
    }


    public void OnDrag(PointerEventData eventData)
    {
        float rotX = Input.GetAxis("Mouse X") * rotSpeed * Mathf.Deg2Rad;
        transform.Rotate(Vector3.forward, -rotX);
    }
}
