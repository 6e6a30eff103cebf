using DG.Tweening;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Has no behaviour yet; both Unity callbacks are empty.
/// </summary>
public class IdleStackEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
