/*
 * Shows one prefab image as a child of this panel, loaded through the meta asset service by
 * ResoruceType and path. Each draw destroys the previous instance first, and the tint event
 * recolours that instance's Image component.
 */
using Meta;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ImagePanel : MonoBehaviour
    {
        private GameObject _image;
        public string ResoruceType;

        public void OnDrawEvent(string imagePath)
        {
            DrawImage(imagePath);
        }

        public void OnSetColorTintEvent(Color color)
        {
            _image.GetComponent<Image>().color = color;
        }
        
        private void DrawImage(string imagePath)
        {
            if (_image != null)
            {
                Destroy(_image);
            }

            var asset = Contexts.Meta.AssetService.LoadAssetPrefab(ResoruceType, imagePath);
            // The old image is already destroyed at this point, so a failed load leaves the panel
            // showing nothing.
            if (asset == null)
            {
                return;
            }

            _image = asset.CreateInst(transform, false);
            _image.name = "Image";
        }
    }
}
