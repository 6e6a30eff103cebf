using System;

namespace FF.Res
{
  /// <summary>
  /// Relic display reply. It carries the updated relic, the new relic and its guid separately.
  /// </summary>
  [Serializable]
  public class GalleryDisplayRelicV2 : FuncResBase
  {
    public Relic relicUpdated;
    public Relic newRelic; // Hmm, 둘 다 guid가 같아 보이는데?
    public string newRelicGuid;
  }

  [Serializable]
  public class GallerySellRelicV2 : FuncResWithAddValuRes
  {
  }
}
