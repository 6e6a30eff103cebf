/*
 * Each frame sets local z to y times Y_TO_Z_RATE; with the rate at 3, y = 2 gives z = 6.
 */
using UnityEngine;

public class CopyY2ZPositionComp : MonoBehaviour
{
    public static float Y_TO_Z_RATE = 3.0f;

    // Update is called once per frame
    void Update()
    {
        var position = transform.localPosition;
        position = new Vector3(position.x, position.y, position.y * Y_TO_Z_RATE);
        transform.localPosition = position;
    }
}
