/*
 * Guide entities: a string ID with a primary index for lookup, and a finished flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Learn.Guide {
  [World]
  public class IDComponent : IComponent
  {
    [PrimaryEntityIndex]
    public string Value;
  }

  [World]
  public class FinishedComponent : IComponent
  {
    public bool Value;
  }

}
