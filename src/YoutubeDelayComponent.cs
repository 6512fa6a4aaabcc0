/*
 * Unique UserState integer, saved by UserStateSystem under youtube_delay.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserState, Unique]
public class YoutubeDelayComponent : IComponent {
    public int value;
}
