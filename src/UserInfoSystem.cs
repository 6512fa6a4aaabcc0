/*
 * Saves the userInfo context to storage when a user id, name or avatar component is added.
 * Initialize must run before the first Execute. It loads any stored record through
 * UserData.ReplaceUserInfo, and the isAutoSave field tells Execute whether to skip that load's
 * batch. A DoNotSave flag on the context can cancel one save.
 */
using System.Collections.Generic;
using Entitas;

public class UserInfoSystem : ReactiveSystem<UserInfoEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;
    private bool isAutoSave;
    
    public UserInfoSystem(Contexts contexts) : base(contexts.userInfo)
    {
        _contexts = contexts;
    }

    protected override ICollector<UserInfoEntity> GetTrigger(IContext<UserInfoEntity> context)
    {
        return context.CreateCollector(
            UserInfoMatcher.UserId.Added(),
            UserInfoMatcher.UserName.Added(),
            UserInfoMatcher.UserAvatar.Added()
        );
    }

    /// <summary>
    /// Every collected entity passes, since Execute reads the context rather than the list.
    /// </summary>
    protected override bool Filter(UserInfoEntity entity)
    {
        return true;
    }

    protected override void Execute(List<UserInfoEntity> entities)
    {
        // When Initialize restored saved values, the first batch after start-up is skipped, so
        // they are not written straight back.
        if (isAutoSave)
        {
            // A true DoNotSave cancels this save and is removed, so later changes save again. A
            // false value leaves the flag in place and saving goes ahead.
            if (_contexts.userInfo.hasDoNotSave && _contexts.userInfo.doNotSave.Value)
            {
                _contexts.userInfo.RemoveDoNotSave();
                return;
            }
            
            // The three unique components are read from the context, not from the batch, so each
            // must already be present.
            Dictionary<string, object> userInfo = new Dictionary<string, object>();
            userInfo["uid"] = _contexts.userInfo.userId.Id;
            userInfo["name"] = _contexts.userInfo.userName.name;
            userInfo["avatar"] = _contexts.userInfo.userAvatar.avatar;
    
            Services.Storage.SaveData("UserInfo", userInfo);
        }
        else
        {
            isAutoSave = true;
        }
    }

    public void Initialize()
    {
        var userInfo = Services.Storage.GetDataWithKey("UserInfo");
        if (userInfo != null)
        {
            UserData.ReplaceUserInfo(userInfo);
        }
        else
        {
            // With nothing stored there is no restored batch to skip, so the first change saves at
            // once.
            isAutoSave = true;
        }
    }
}
