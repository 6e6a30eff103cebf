/*
 * Declares an Entitas context attribute whose base constructor receives the context name "Battle".
 */
using Entitas.CodeGeneration.Attributes;

public sealed class BattleAttribute : ContextAttribute
{
    public BattleAttribute():base("Battle")
    {
        
    }
}
