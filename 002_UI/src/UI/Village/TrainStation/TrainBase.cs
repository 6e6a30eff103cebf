/*
 * Abstract base for one train panel of the station gacha screen. Initialize stores the train type,
 * its gacha data and the single and ten-pull buttons, and subclasses read these when they pick
 * their menu and refresh the buttons. SetDescriptionImageText swaps in a pooled, language-specific
 * description image under a panel. OnDestroy returns that image to the pool and clears the stored
 * references.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
  public abstract class TrainBase : MonoBehaviour
  {
    [SerializeField]
    protected Text m_kTicketCountText;
    [SerializeField]
    private GameObject m_kDescriptionImageTextPanel;
    private ObjectFromSPA m_kDescriptionImageText;
    /// <summary>
    /// NONE until Initialize runs, and NONE again after OnDestroy.
    /// </summary>
    protected GameEnums.ETrainType m_eTrainType = GameEnums.ETrainType.NONE;
    protected TrainStationGachaButton m_kGetOneButton;
    protected TrainStationGachaButton m_kGetTenButton;
    protected GachaTrainType m_kGachaTrainTypeData;

    public abstract GachaMenu GetGachaMenu();

    public virtual void Initialize(
      GameEnums.ETrainType eTrainType,
      GachaTrainType kTrainTypeData,
      TrainStationGachaButton kButtonOne,
      TrainStationGachaButton kButtonTen)
    {
      this.m_eTrainType = eTrainType;
      this.m_kGachaTrainTypeData = kTrainTypeData;
      this.m_kGetOneButton = kButtonOne;
      this.m_kGetTenButton = kButtonTen;
    }

    protected abstract void UpdateGachaButtons();

    public virtual void UpdateTrainInfo()
    {
    }

    public abstract void UpdateHasTicketCountInfo();

    /// <summary>
    /// Any image already shown is returned before a new one is fetched, so repeated calls keep a
    /// single pooled object. The asset path joins the type and the current language: type X with
    /// language code L gives ImageText/X_L. If the pool yields nothing, the panel stays empty.
    /// </summary>
    protected virtual void SetDescriptionImageText(string imageTextType)
    {
      if ((Object) this.m_kDescriptionImageText != (Object) null)
        SPAPool.Return(ref this.m_kDescriptionImageText);
      this.m_kDescriptionImageText = SPAPool.GetUI("ui_villagestation", string.Format("ImageText/{0}_{1}", (object) imageTextType, (object) Contexts.Meta.LocalConfigService.GetLanguage()), this.m_kDescriptionImageTextPanel.transform);
      if (!((Object) this.m_kDescriptionImageText != (Object) null))
        return;
      this.m_kDescriptionImageText.gameObject.SetActive(true);
    }

    public void SetActive(bool bIsActive)
    {
      if (this.gameObject.activeSelf == bIsActive)
        return;
      this.gameObject.SetActive(bIsActive);
    }

    protected virtual void OnDestroy()
    {
      this.m_kTicketCountText = (Text) null;
      this.m_kGetOneButton = (TrainStationGachaButton) null;
      this.m_kGetTenButton = (TrainStationGachaButton) null;
      if ((Object) this.m_kDescriptionImageText != (Object) null)
        SPAPool.Return(ref this.m_kDescriptionImageText);
      this.m_eTrainType = GameEnums.ETrainType.NONE;
      this.m_kGachaTrainTypeData = (GachaTrainType) null;
    }

    /// <summary>
    /// Lets callers run the OnDestroy cleanup without destroying the object.
    /// </summary>
    public void ManualDestroy() => this.OnDestroy();
  }
}
