/*
 * One boss slot in the wave display. It forwards a unit ID to its thumbnail setter and can reveal
 * a kill mark, which this class only ever turns on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Eclipse
{
    public class EclipseWaveTarget : MonoBehaviour
    {
        public IconThumbnailSetter iconThumbnailSetter;
        public Image gradeFrame;
        public GameObject killMark;
        
        public void SetThumbnail(string bossUnitID)
        {
            iconThumbnailSetter.SetThumbnail(bossUnitID);
        }

        public void ShowKillMark()
        {
            killMark.SetActive(true);
        }
    }
}
