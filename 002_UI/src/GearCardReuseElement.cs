/*
 * Holds references to the four GameObjects of a gear card so they can be passed around together;
 * Destory only clears these references and leaves the objects themselves alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearCardReuseElement
{
    public GameObject Thumbnail
    {
        get;
        set;
    }

    public GameObject SpecialtyIcon
    {
        get;
        set;
    }

    public GameObject GradeIcon
    {
        get;
        set;
    }

    public GameObject Frame
    {
        get;
        set;
    }

    public GearCardReuseElement()
    {
    }

    public GearCardReuseElement(GameObject kThumbnail, GameObject kSpecialtyIcon, GameObject kGradeIcon, GameObject kFrame)
    {
        Thumbnail = kThumbnail;
        SpecialtyIcon = kSpecialtyIcon;
        GradeIcon = kGradeIcon;
        Frame = kFrame;
    }

    public void Destory()
    {
        Thumbnail = null;
        SpecialtyIcon = null;
        GradeIcon = null;
        Frame = null;
    }
}
