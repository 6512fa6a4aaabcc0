/*
 * Base for system groups; both constructors add nothing beyond the inherited Systems setup.
 */
using Entitas;

public class Feature : Systems {

    public Feature(string name) { }

    public Feature() { }
}
