/*
 * Shows or hides a set of objects depending on whether `UnlockID` is unlocked, and keeps an
 * animated panel's height in step with a measured content rect. `UpdateState` runs on enable, on
 * start and on every frame. It measures `amount_LeftRT`, and whenever that height changes it
 * becomes the open height and the panel snaps open. `SetOpenState` toggles between the open and
 * collapsed heights with an elastic tween, and `bMnim` blocks further toggles until the tween
 * completes.
 */
using DG.Tweening;
using FF;
using UI.MainLobby;
using UnityEngine;
using UnityEngine.UI;

public class Amoubt_Market : MonoBehaviour
{
    [SerializeField] private ActivtyManager activtyManager = null;

    [SerializeField] private RectTransform amount_LeftRT = null;
    [SerializeField] private RectTransform amount_LeftAnimRT = null;

    private Image amount_LeftAnimImage = null;
    
    public GameObject[] objs;

    public string UnlockID;

    public Animator animator;
    /// <summary>
    /// `minHeight` is the collapsed height; `curHeight` is overwritten by each measurement in
    /// `UpdateState`.
    /// </summary>
    private float curHeight = 160f;
    private float minHeight = 160f;

    /// <summary>
    /// Starts at 0, so the first measurement normally differs from it and sets the open height.
    /// </summary>
    private float maxHeight = 0;

    private bool bOpen = false;

    /// <summary>
    /// True while the open/close tween is running.
    /// </summary>
    private bool bMnim = false;
    void OnEnable()
    {
        UpdateState();
    }
    // Use this for initialization
    void Start()
    {
        if (amount_LeftAnimRT)
        {
            this.amount_LeftAnimImage = amount_LeftAnimRT.GetComponent<Image>();
        }
        UpdateState();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateState();
    }

    public void UpdateState()
    {
        var isUnLock = Contexts.World.IsUnlocked(UnlockID);
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i] != null) objs[i].SetActive(isUnLock);
        }
        if (isUnLock && activtyManager != null) activtyManager.UpdateActivty();

        if (amount_LeftRT)
        {
            // The measured content height plus a fixed margin; a `sizeDelta.y` of 100 gives 161.6.
            curHeight = amount_LeftRT.sizeDelta.y + 61.6f;

            // Only a change in height resizes the panel, so per-frame calls don't fight the tween;
            // a change always snaps the panel fully open, even if it was closed.
            if (curHeight != maxHeight)
            {
                maxHeight = curHeight;
                UpdateOpenState(true);
            }
            if (amount_LeftAnimImage)
            {
                amount_LeftAnimImage.enabled = isUnLock;
            }
        }
    }
    public void UpdateOpenState(bool b)
    {
        // Both rects are required; without them the open flag is left unchanged.
        if (amount_LeftRT == null || amount_LeftAnimRT == null)
            return;
        bOpen = b;
        if (b)
        {
            amount_LeftAnimRT.sizeDelta = new Vector2(amount_LeftAnimRT.sizeDelta.x, maxHeight);
        }
        else
        {
            amount_LeftAnimRT.sizeDelta = new Vector2(amount_LeftAnimRT.sizeDelta.x, minHeight);
        }
    }

    public void SetOpenState()
    {
        // Clicks during the 1.2 second tween are ignored, so the open flag and the panel height
        // cannot drift apart.
        if (!bMnim)
        {
        bMnim = true;

        bOpen=!bOpen;
        float height = 0;
        if (bOpen)
        {
            height = maxHeight;
        }
        else
        {
            height = minHeight;
        }
        // Only the height is tweened; x is kept, and `PlayAnimOver` releases the lock when the
        // tween finishes.
        amount_LeftAnimRT.DOSizeDelta(new Vector2(amount_LeftAnimRT.sizeDelta.x, height),1.2f)
            .SetEase(Ease.InOutElastic) .OnComplete(PlayAnimOver);
        }
    }

    private void PlayAnimOver()
    {
        bMnim = false;
    }


    private void ActiveAima(bool isUnlocked)
    {
        if (animator == null) return;
        animator.enabled = isUnlocked;
    }
}
