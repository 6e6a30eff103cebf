/*
 * Maps a GameEnums.UnitSpineEvent value to a sound ID string.
 */
namespace FF.EntitasBase.ViewInterface
{
    public interface IUnitSoundInfo
    {
        string GetSoundID(GameEnums.UnitSpineEvent spineEvent);
    }
}
