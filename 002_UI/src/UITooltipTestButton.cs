/*
 * Test button holding a text tooltip and two pivot settings from the inspector; its click handler
 * writes a fixed marker line to the Unity console eight times.
 */
using UI.Tooltip;
using UnityEngine;

public class UITooltipTestButton : MonoBehaviour
{
    public UITextTooltip m_kTooltip;
    public ETooltipPivotType m_kTooltipAnchor;
    public ETooltipPivotType m_kButtonAnchor = ETooltipPivotType.CENTER;

    public void OnClickTestButton()
    {
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
        Debug.Log( "KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK" );
    }
}
