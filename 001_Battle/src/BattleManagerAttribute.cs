/// <summary>
/// Entitas context attribute naming the "BattleManager" context for component code generation.
/// </summary>
public sealed class BattleManagerAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public BattleManagerAttribute() : base("BattleManager") {
    }
}
