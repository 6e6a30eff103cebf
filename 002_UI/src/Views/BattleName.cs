/*
 * Component that stores a battle name string on its game object.
 */
using UnityEngine;

namespace Views
{
    public class BattleName : MonoBehaviour
    {
        public string battleName;
    }
}
