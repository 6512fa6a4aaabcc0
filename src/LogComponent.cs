/*
 * Debug-context component carrying one message string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Debug]
public class LogComponent : IComponent
{
    public string message;
}
