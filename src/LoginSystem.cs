/*
 * Reacts to a DoLogin or DoLogout request in the login context by logging an analytics click event
 * and handing the request to LoginManager.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;

public class LoginSystem : ReactiveSystem<LoginEntity>
{
    private Contexts _contexts;

    public LoginSystem(Contexts contexts) : base(contexts.login)
    {
        _contexts = contexts;
    }

    /// <summary>
    /// Rechecks the components because they may have been removed between collection and execution.
    /// </summary>
    protected override bool Filter(LoginEntity entity)
    {
        return entity.hasDoLogin || entity.isDoLogout;
    }

    protected override ICollector<LoginEntity> GetTrigger(IContext<LoginEntity> context)
    {
        return context.CreateCollector(LoginMatcher.DoLogin.Added(), LoginMatcher.DoLogout.Added() );
    }

    protected override void Execute(List<LoginEntity> entities)
    {
        var entity = entities.SingleEntity();
        if (entity == null)
        {
            return;
        }

        // Logout is checked first, so an entity carrying both requests only logs out.
        if (entity.isDoLogout)
        {
            Contexts.sharedInstance.analytics.LogEvent("DormezoClickLogout", null);
            Debug.Log("LoginSystem, doLogout");
            LoginManager.logout();
        }else if (entity.hasDoLogin)
        {
            var paraMap = new Dictionary<string, object>();
            // The login type goes into the event's "type" parameter.
            paraMap.Add("type", entity.doLogin.loginType);
            Contexts.sharedInstance.analytics.LogEvent("DormezoClickLogin", paraMap);
            Debug.Log("LoginSystem, doLogin");
            LoginManager.DoLogin(entity.doLogin.loginType);
        }
    }
}
