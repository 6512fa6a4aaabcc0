using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Flag component shared by many contexts. Through its Cleanup attribute, each flagged entity is
/// destroyed during cleanup.
/// </summary>
[Key,Ui,Battle,Game,SongLib,SongList,Cleanup(CleanupMode.DestroyEntity),Event(EventTarget.Self),UserState,UserInfo,Config,SongRecord,Billing,Input]
public sealed class DestroyedComponent : IComponent
{
}
