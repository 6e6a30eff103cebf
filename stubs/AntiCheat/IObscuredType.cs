// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.IObscuredType):
// the mark that the obscured value wrappers carry.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public interface IObscuredType
    {
    }
}
