/*
 * An asset holding the button sprite, its sprite states and the four colours that FlexibleUIButton
 * picks by ButtonType.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "ProjectFF/Flexible UI data")]
public class FlexibleUIData : ScriptableObject
{
    public Sprite ButtonSprite;
    public SpriteState ButtonSpriteState;
    public Color DefaultColor;
    public Color ConfirmColor;
    public Color DeclineColor;
    public Color WarningColor;
}
