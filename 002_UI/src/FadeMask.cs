/*
 * Drives a mask sprite loaded on Awake through the asset service. FadeIn tweens its alpha to 0,
 * FadeOut tweens it to 1 after an optional wait, and while the mask is visible it is kept as the
 * last sibling.
 */
using UnityEngine;
using DG.Tweening;

public class FadeMask : MonoBehaviour
{
    public float FadeInDelay;
    public float FadeOutDelay;
    public float FadeOutStartInterval;

    private SpriteRenderer _spriteRenderer;

    private void Awake()
    {
        var go = Contexts.Meta.AssetService.LoadAssetPrefab("battle", "Mask").CreateInst(transform, false);

        _spriteRenderer = go.GetComponent<SpriteRenderer>();
    }

    public void ResetFadeMask(bool transparent)
    {
        // Kills running fades and cancels any pending delayed StartFadeOut, so no earlier call
        // overrides the forced alpha.
        _spriteRenderer.DOKill();
        var oldColor = _spriteRenderer.color;
        _spriteRenderer.color = new Color(oldColor.r, oldColor.g, oldColor.b, transparent ? 0f : 1f);
        CancelInvoke();
    }

    public void FadeIn()
    {
        _spriteRenderer.DOFade(0f, FadeInDelay);
    }

    public void FadeOut(bool noDelay = false)
    {
        if(noDelay)
        {
            StartFadeOut();
        }
        else
        {
            Invoke("StartFadeOut", FadeOutStartInterval);
        }
    }

    void StartFadeOut()
    {
        _spriteRenderer.DOFade(1f, FadeOutDelay);
    }

    void Update()
    {
        if (_spriteRenderer.color.a > 0f)
        {
            transform.SetAsLastSibling();
        }
    }
}
