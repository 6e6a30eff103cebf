/*
 * Plays the INTRO_HIT sound when PlayTitleScreenThrowKnifeSfx is called.
 */
using Controllers;
using UnityEngine;

public class UITitleScreenSfx : MonoBehaviour
{
    public void PlayTitleScreenThrowKnifeSfx()
    {
        AudioController.PlaySFX("INTRO_HIT");
    }
}
