/*
 * Places and sizes a unit's shadow under a Spine bounding-box follower. Initialize stores the
 * follower and altitude, and on first use it caches the shadowCont child with its scale and sprite
 * alpha. Update scales the shadow once to the collider's width, and LateUpdate keeps it under the
 * follower's root, lowered by the altitude and by any negative Y offset. Fade, hide and boss-mark
 * calls act on that child.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class ShadowComp : MonoBehaviour
{
    private BoundingBoxFollower _boundingBoxFollower;
    private bool _sizeSet;
    private Transform _tfShadowCont;
    private GameObject _bossMarkGO;
    private Vector3 _orgLocalScale = Vector3.zero;
    private bool _initialized = false;
    private float _altitude;
    private float _yDiff = 0f;
    private float _originalAlpha = 0f;

    private SpriteRenderer _spriteRenderer;
    private Tweener _tweener;

    public void Initialize(BoundingBoxFollower boundingBoxFollower, float altitude)
    {
        _boundingBoxFollower = boundingBoxFollower;
        _sizeSet = false;
        _altitude = altitude;

        // A zero scale marks an uncached component, so repeated Initialize calls reuse the first
        // lookup and the original scale and alpha.
        if (_orgLocalScale == Vector3.zero)
        {
            _tfShadowCont = gameObject.transform.Find("shadowCont");
            _orgLocalScale = _tfShadowCont.localScale;
            _spriteRenderer = _tfShadowCont.GetComponentInChildren<SpriteRenderer>();
            _originalAlpha = _spriteRenderer.color.a;
        }
    }

    void Update()
    {
        if (!_sizeSet && _boundingBoxFollower != null)
        {
            var currentCollider = _boundingBoxFollower.GetCurrentColliderUpdated();
            if (currentCollider != null)
            {
                var boxCollider = _tfShadowCont.gameObject.GetComponentInChildren<BoxCollider2D>();
                // Ratio of the current collider's width to the shadow's own box width; a 2-unit
                // collider over a 0.5-unit box, for example, scales X and Y by 4 and leaves Z.
                float scale = currentCollider.bounds.size.x / boxCollider.size.x;
                _tfShadowCont.localScale = new Vector3(_orgLocalScale.x * scale, _orgLocalScale.y * scale, _orgLocalScale.z);
                // Retried each frame until the follower yields a collider, then left fixed until
                // Initialize runs again.
                _sizeSet = true;
            }
        }
    }

    void LateUpdate()
    {
        if (_boundingBoxFollower != null && _boundingBoxFollower.CurrentAttachment != null)
        {
            var rootPos = _boundingBoxFollower.gameObject.transform.position;
            // Only a negative offset moves the shadow further down; otherwise the offset is
            // ignored, and that branch also sets Z to 0.
            if (_yDiff < 0)
            {
                _tfShadowCont.position = new Vector3(rootPos.x, rootPos.y + _yDiff - _altitude, rootPos.z);
            }
            else
            {
                _tfShadowCont.position = new Vector3(rootPos.x, rootPos.y - _altitude);
            }
        }
    }

    public void SetHidden(bool value)
    {
        _tweener?.Kill();
        _tfShadowCont.gameObject.SetActive(!value);
        if (!value)
            _spriteRenderer.color = new Color(_spriteRenderer.color.r, _spriteRenderer.color.g, _spriteRenderer.color.b, _originalAlpha);
    }

    public void SetFadeIn(float time)
    {
        _tweener?.Kill();
        _tweener = _spriteRenderer?.DOColor(new Color(_spriteRenderer.color.r, _spriteRenderer.color.g, _spriteRenderer.color.b, _originalAlpha), time);
    }

    public void SetFadeOut(float time)
    {
        _tweener?.Kill();
        _tweener = _spriteRenderer?.DOColor(new Color(_spriteRenderer.color.r, _spriteRenderer.color.g, _spriteRenderer.color.b, 0f), time);
    }

    public void SetYDiff(float value)
    {
        _yDiff = value;
    }

    public void ShowBossMark(bool show)
    {
        if(show && _bossMarkGO == null)
        {
            var bossAsset = Contexts.Meta.AssetService.LoadAssetPrefab("effects", "boss_circle_1");
            _bossMarkGO = bossAsset.CreateInst(_tfShadowCont, false);
        }

        // The mark is created once and afterwards only toggled.
        _bossMarkGO?.SetActive(show);
    }
}
