/*
 * Fades the overlay image from its starting alpha down to transparent, waits two seconds, then
 * fades it back to opaque. It then changes to NextSceneName and sets the Launch3 state to
 * Finished. PlayFade steps alpha by deltaTime / FADE_TIME each frame and runs its callback once
 * the target is reached. Update only counts down after the first fade's callback sets
 * _sceneStarted.
 */
using UnityEngine;
using Entitas;
using FFScene;
using System.Collections;
using UnityEngine.UI;
using System;

public class Launch3SceneController : MonoBehaviour
{
    public string   NextSceneName;
    public Image	fade;

    /// <summary>
    /// A full fade from 0 to 1 takes 0.5 s at any frame rate.
    /// </summary>
    readonly float FADE_TIME = 0.5f;
    float _transitTime = 2.0f;
    bool _sceneStarted = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(PlayFade(true, () => _sceneStarted = true));
    }

    IEnumerator PlayFade(bool fadeIn, System.Action callback)
    {
        var tempColor = fade.color;

        if (fadeIn)
        {
            while (tempColor.a > 0f)
            {
                // Alpha can overshoot below zero on the last frame; it is clamped here and the
                // clamped color is applied after the loop.
                tempColor.a -= Time.deltaTime / FADE_TIME;
                fade.color = tempColor;

                if (tempColor.a <= 0f)
                {
                    tempColor.a = 0f;
                }

                yield return null;
            }
        }
        else
        {
            while (tempColor.a < 1f)
            {
                tempColor.a += Time.deltaTime / FADE_TIME;
                fade.color = tempColor;

                if (tempColor.a >= 1f)
                {
                    tempColor.a = 1f;
                }

                yield return null;
            }
        }

        fade.color = tempColor;

        callback?.Invoke();
        yield break;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_sceneStarted)
            return;

        if (_transitTime > 0)
        {
            _transitTime -= Time.deltaTime;
            // Fires only once, because _transitTime is never reset after it reaches zero.
            if (_transitTime <= 0)
            {
                StartCoroutine(PlayFade(false, () => {
                    // Runs only after the fade to opaque completes, so the scene change starts
                    // behind a fully covered screen.
                    SceneHelper.Instance.StartSceneChange(gameObject.scene, NextSceneName);
                    Contexts.Start.ReplaceStartLaunch3SceneState(global::Start.Launch3SceneState.Finished);

                }));
            }
        }

    }
}
