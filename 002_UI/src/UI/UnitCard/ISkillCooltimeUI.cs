/*
 * UI that redraws from remaining and maximum cooltime floats.
 */
namespace UI.UnitCard
{
    public interface ISkillCooltimeUI
    {
        void UpdateUI(float remainCooltime, float maxCooltime);
    }
}
