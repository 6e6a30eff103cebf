/*
 * Reapplies the skin through the overridable OnSkinUI hook once in Awake and again every frame
 * whenever Application.isEditor is true.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FlexibleUI : MonoBehaviour
{
    public FlexibleUIData skinData;

    virtual protected void OnSkinUI()
    {
    }

    virtual protected void Awake()
    {
        OnSkinUI();
    }

    // Update is called once per frame
    virtual public void Update()
    {
        if (Application.isEditor == true)
        {
            OnSkinUI();
        }
    }
}
