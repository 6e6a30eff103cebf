/*
 * Skins a Button and its Image from the shared skin data when the FlexibleUI base calls OnSkinUI.
 * It sets sprite-swap transitions, a sliced sprite and a colour chosen by ButtonT.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Image))]
public class FlexibleUIButton : FlexibleUI
{
    #region Internal fields

    private Button _button;
    private Image _image;
    public ButtonType ButtonT = ButtonType.Default;

    #endregion
    
    protected override void OnSkinUI()
    {
        base.OnSkinUI();
        // The components are fetched on each skin pass rather than cached earlier;
        // RequireComponent ensures that both exist.
        _button = GetComponent<Button>();
        _image = GetComponent<Image>();

        _button.transition = Selectable.Transition.SpriteSwap;
        _button.targetGraphic = _image;
        
        _image.sprite = skinData.ButtonSprite;
        _image.type = Image.Type.Sliced;
        _button.spriteState = skinData.ButtonSpriteState;

        switch (ButtonT)
        {
            case ButtonType.Default:
                _image.color = skinData.DefaultColor;
                break;
            case ButtonType.Confirm:
                _image.color = skinData.ConfirmColor;
                break;
            case ButtonType.Decline:
                _image.color = skinData.DeclineColor;
                break;
            case ButtonType.Warning:
                _image.color = skinData.WarningColor;
                break;
            default:
                // A ButtonT value outside the four named members throws instead of leaving the
                // colour unchanged.
                throw new System.ArgumentOutOfRangeException();
        }
    }
    
    public enum ButtonType
    {
        Default,
        Confirm,
        Decline,
        Warning,
    }
}
