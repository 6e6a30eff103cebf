/*
 * Shows a live countdown to the end time of the region gacha open instance from
 * GetGDGachaRegionOpenForNow. Awake fetches the instance and subscribes to the update event, whose
 * handler UpdatecoInst fetches it again; Update redraws the text each frame, and OnDestroy
 * unsubscribes.
 */
using System;
using Events;
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI.Village.TrainStation
{
  public class RegionTrainRemainTimeBoard : MonoBehaviour, IRegionTrainUpdatecoInstEventHandler, IEventSystemHandler
  {
    public Text RemainTimeText;
    private ContOpenInst coInst;

    private void Awake()
    {
      this.UpdatecoInst();
      FF.GameInst.EventManager.StartListening<IRegionTrainUpdatecoInstEventHandler>(this.gameObject);
    }

    public void UpdatecoInst() => this.coInst = Contexts.Start.GetGDGachaRegionOpenForNow();

    private void Update()
    {
      // Seconds left, clamped at zero so that an expired instance shows 0 instead of a negative
      // time.
      double remainTime = this.coInst.edT - Contexts.Start.startGameTime.Value;
      this.RemainTimeText.text = TextFormatter.FormatTimeStringByInGame(Math.Max(0.0, remainTime));
    }

    private void OnDestroy() => FF.GameInst.EventManager.StopListening<IRegionTrainUpdatecoInstEventHandler>(this.gameObject);
  }
}
