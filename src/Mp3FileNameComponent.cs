/*
 * SongLib-context component holding an Mp3 file name string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class Mp3FileNameComponent : IComponent
{
    public string value;
}
