/*
 * Implemented by objects that respond to the Android back button.
 */
namespace UI
{
    public interface IAndroidBackButtonControl
    {
        void OnAndroidBackButton();
    }
}
