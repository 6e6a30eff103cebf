/*
 * On first frame, shows the GachaCrew object and hides GachaMonster and GachaLimited, so only one
 * starts visible.
 */
using UnityEngine;

public class Gacha : MonoBehaviour
{
    public GameObject GachaCrew;
    public GameObject GachaMonster;
    public GameObject GachaLimited;


    void Start()
    {
        GachaCrew.SetActive(true);
        GachaMonster.SetActive(false);
        GachaLimited.SetActive(false);
    }
}
