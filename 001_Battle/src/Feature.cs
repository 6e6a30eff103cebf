/*
 * Groups Entitas systems; both constructors just run the Systems base and keep no name.
 */
using Entitas;

public class Feature : Systems {

    public Feature(string name) : base() {
    }

    public Feature() : base() {
    }
}
