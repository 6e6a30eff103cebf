/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace UI.Inventory
{

    public class UIRepeatEventButton : MonoBehaviour
    {

    
    }
}
