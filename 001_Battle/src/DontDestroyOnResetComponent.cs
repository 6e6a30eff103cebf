/*
 * Field-less flag component that Battle and BattleManager entities can carry.
 */
using Entitas;

[Battle, BattleManager]
public sealed class DontDestroyOnResetComponent : IComponent { }
