/*
 * Drives the title screen visuals from the launch state, read every frame. Awake picks the title
 * variant and texts by a config flag, hides the login buttons and the gauge, and starts the
 * background and title animations. Update runs a timer that marks the title animation as ended. It
 * shows the data gauge while the launch state is between GDDownloadDownloading and ASSBDLoaded,
 * and fills it from download progress. Past ASSBDLoaded it hides the gauge and reveals the login
 * UI once the title animation has ended. isTitleAnimEnd links the timer to that reveal.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoadingSceneUI : MonoBehaviour
{
    public GameObject TestControls;
    public GameObject TouchToStartArea;
    public GameObject TouchShowTestCtrls;
    public GameObject TitleOrg;
    public GameObject TitleChina;
    public LocalizedText TouchToStartText;
    public GameObject ChinaHealthyText;
    public LocalizedText CopyrightText;
    public GameObject BtnRoot;
    public GameObject ServerGroup;
    public GameObject DataCKGaugeBar;
    public Image DataCKGauge;
    public Text DataCKGaugeText;
    public Text GaugeNoticeText;

    public Animator animBGAni;
    public Animator animCI;
    /// <summary>
    /// In seconds; it is compared against the sum of Time.deltaTime.
    /// </summary>
    public float ANIM_DELAY_TIME = 4f;

    void Awake()
    {
        var isOrange = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;

        //오렌지 사인
        if (TitleOrg && TitleChina)
        {
            TitleOrg.SetActive(isOrange == false);
            TitleChina.SetActive(isOrange == true);
        }

        //터치 스타트 텍스트
        if (TouchToStartText)
        {
            // The localized key wins. The literal fallback is used only when the flag is set;
            // otherwise the text keeps its prefab value.
            if (Contexts.Meta.hasMetaTextService && Contexts.Meta.TextService.Has("TITLE_TOUCH_TO_START"))
                TouchToStartText.SetText("TITLE_TOUCH_TO_START");
            else if (isOrange)
                TouchToStartText.SetText("触摸即可开始");
        }

        if (ChinaHealthyText)
        {
            ChinaHealthyText.SetActive(true);
        }

        //카피라이트 텍스트
        if (CopyrightText)
        {
            if (isOrange)
            {
                CopyrightText.SetText("ⓒ2020 TORDENIX. All Rights Reserved.");
                if (Contexts.Meta.hasMetaTextService && Contexts.Meta.TextService.Has("PUBLISH_COPYRIGHT_TORDENIX"))
                    CopyrightText.SetText("PUBLISH_COPYRIGHT_TORDENIX"); 
            }
            else if (Contexts.Meta.hasMetaTextService && Contexts.Meta.TextService.Has("PUBLISH_COPYRIGHT"))
                CopyrightText.SetText("PUBLISH_COPYRIGHT"); 
        }

        // The login buttons and server group stay hidden until the downloads are done and the
        // title animation has ended.
        ShowOrHideLoginUIComponent(false);
        DataCKGaugeBar.SetActive(false);

        // The gauge starts collapsed to zero width with empty labels.
        SetDataCKGauge(0);
        DataCKGaugeText.text = "";

        GaugeNoticeText.text = "";

        animDelayTime = 0;
        PlayAnimBg();
    }

    private float animDelayTime;
    private bool isTitleAnimEnd;
    private void Update()
    {
        var launchState = Contexts.sharedInstance.start.startLaunchStateEntity.startLaunchState.Value;
        // && binds tighter than ||, so this is ImgLoaded OR (animation not yet ended AND state
        // past ASSBDLoaded). The comparisons rely on the declared order of LaunchState.
        if (launchState == Start.LaunchState.ImgLoaded || !isTitleAnimEnd && launchState > Start.LaunchState.ASSBDLoaded)
        {
            // Time builds up while in ImgLoaded (or, on a title reached again past the downloads, until its
            // animation has played); after ANIM_DELAY_TIME (4 s by default, about 241 frames at 60 fps) the
            // title animation is marked ended. The timer resets, so this repeats while the state stays ImgLoaded.
            if (animDelayTime > ANIM_DELAY_TIME)
            {
                animDelayTime = 0;
                Contexts.Start.ReplaceStartTitleAnimState(Start.TitleAnimState.AnimEnded);
                isTitleAnimEnd = true;
            }
            else
            {
                animDelayTime += Time.deltaTime;
            }
        }

        if (DataCKGaugeBar.activeSelf)
        {
            UpdateDataCKGaugeBar();

            // Leaving the download range while the bar is visible hides it, shows the login UI if
            // the animation has ended, and switches to the idle background.
            if (launchState > Start.LaunchState.ASSBDLoaded)
            {
                DataCKGaugeBar.SetActive(false);
                PendLoadBStateAndAnimEndState();

                PlayAnimBgIdle();
            }
        }
        else
        {
            // The inclusive range depends on the enum order. Entering it shows the bar and hides
            // the login UI.
            if (launchState >= Start.LaunchState.GDDownloadDownloading && launchState <= Start.LaunchState.ASSBDLoaded)
            {
                DataCKGaugeBar.SetActive(true);
                ShowOrHideLoginUIComponent(false);
            }
            else if (launchState > Start.LaunchState.ASSBDLoaded)
            {
                // Covers states where the bar was never shown. This is checked every frame, so the
                // login UI appears as soon as the timer sets isTitleAnimEnd.
                PendLoadBStateAndAnimEndState();
            }
        }
    }

    /// <summary>
    /// Play with normalized time 0 restarts a clip, so this flag stops repeated calls from
    /// restarting the idle loop. PlayAnimBg clears it.
    /// </summary>
    bool isPlayingAnimBgIdle = false;
    void PlayAnimBg()
    {
        animBGAni.Play("LoadingSceneUI_01_Bg_Play", -1, 0f);
        animCI.Play("LoadingSceneUIAnimTitle", -1, 0f);

        isPlayingAnimBgIdle = false;
    }

    void PlayAnimBgIdle()
    {
        if (isPlayingAnimBgIdle)
        {
            return;
        }

        isPlayingAnimBgIdle = true;
        animBGAni.Play("LoadingSceneUI_01_Bg_Playidle", -1, 0f);
    }

    /// <summary>
    /// The notice text and gauge are refreshed only for the three download-related states; in other
    /// states both stay as they were.
    /// </summary>
    void UpdateDataCKGaugeBar()
    {
        var launchState = Contexts.sharedInstance.start.startLaunchStateEntity.startLaunchState.Value;
        SetNoticeText(launchState);

        switch (launchState)
        {
            case Start.LaunchState.GDDownloadDownloading:
                {
                    var gdState = Contexts.Start.startGDDownloadState.Value;
                    SetGauge();
                }
                break;

            case Start.LaunchState.ABenchmarkDetectingWaiting:
                {
                    var abState = Contexts.Start.startABDownloadState.Value;
                    SetGauge();
                }
                break;

            case Start.LaunchState.ASSBDLoaded:
                SetGauge();
                break;
        }
    }

    /// <summary>
    /// Does nothing until the download info component exists. Progress is treated as a fraction:
    /// 0.4567 gives x-scale 0.4567 and the text "45.67%".
    /// </summary>
    void SetGauge()
    {
        if (!Contexts.Start.hasStartABDownloadInfo)
        {
            return;
        }
        var gaugeValue = Contexts.Start.startABDownloadInfo.progress;
        SetDataCKGauge(gaugeValue);
        DataCKGaugeText.text = (gaugeValue * 100).ToString("F2") + "%";
    }

    void SetNoticeText(Start.LaunchState launchState)
    {
        switch (launchState)
        {
            case Start.LaunchState.GDDownloadDownloading:
                {
                    var gdState = Contexts.Start.startGDDownloadState.Value;
                    GaugeNoticeText.text = Contexts.Meta.TextService.Get("NOTICE_GAME_ASSETBUNDLE_LOAD");
                }
                break;

            case Start.LaunchState.ABenchmarkDetectingWaiting:
                {
                    // Relies on the ABDownloadState order: states before ABSuccess show the
                    // download notice, later ones show the load-to-start notice.
                    if (Contexts.Start.startABDownloadState.Value < Start.ABDownloadState.ABSuccess)
                    {
                        GaugeNoticeText.text = Contexts.Meta.TextService.Get("NOTICE_GAME_DATA_DOWNLOAD");
                    }
                    else
                    {
                        GaugeNoticeText.text = Contexts.Meta.TextService.Get("NOTICE_GAME_LOADTOSTART");
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Fills the gauge by its horizontal scale: 1 is full width and 0 collapses it.
    /// </summary>
    void SetDataCKGauge(double rate)
    {
        var target = DataCKGauge.transform.localScale;
        target.x = (float)rate;
        DataCKGauge.transform.localScale = target;
    }

    /// <summary>
    /// Only ever shows the login UI; hiding is done in Awake and on entering the download range.
    /// </summary>
    void PendLoadBStateAndAnimEndState()
    {
        if (isTitleAnimEnd)
        {
            ShowOrHideLoginUIComponent(true);
        }
    }

    void ShowOrHideLoginUIComponent(bool value)
    {
        // activeSelf is compared first, so SetActive is called only on a real change.
        if (BtnRoot.activeSelf != value)
        {
            BtnRoot.SetActive(value);
        }

        if (ServerGroup.activeSelf != value)
        {
            ServerGroup.SetActive(value);
        }
    }

    public void OnClickServerSwitch()
    {
        // The prefab is loaded on every click and placed under this object's parent.
        var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_optionmenu", "Server/LoginServerSwitch");
        prefab.CreateInst(transform.parent, false);
    }

    public void OnClickNotice()
    {
        JalsaViaSDKBase.Instance.ShowNotice();
    }
}
