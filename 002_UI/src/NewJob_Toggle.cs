/*
 * Swaps a toggle's visuals every frame: the check image and the yellow number show while it is on,
 * and the back image and the white number show while it is off.
 */
using UnityEngine;
using UnityEngine.UI; 

public class NewJob_Toggle : MonoBehaviour
{
    Toggle toggle;
    Image img_back;
    Image img_check;
    
    Image ic_number_white_01;
    Image ic_number_yellow_01;

    bool isgetaward = false;
    // Start is called before the first frame update
    void Start()
    {
        toggle = GetComponent<Toggle>();
        // The lookups depend on the child order: child 0 is the back image, its child 0 is the
        // white number, and its child 2 is the check with the yellow number as child 0.
        img_back = this.transform.GetChild(0).transform.GetComponent<Image>();

        ic_number_white_01 = this.transform.GetChild(0).GetChild(0).transform.GetComponent<Image>();
        ic_number_yellow_01 = this.transform.GetChild(0).GetChild(2).GetChild(0).transform.GetComponent<Image>();
        img_check= this.transform.GetChild(0).GetChild(2).transform.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        img_check.enabled = toggle.isOn;
        ic_number_yellow_01.enabled = toggle.isOn;
        img_back.enabled = !toggle.isOn;
        ic_number_white_01.enabled = !toggle.isOn;
    }
}
