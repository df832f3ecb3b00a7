/*
 * Keeps the current TuneUser for a logic component and writes every accepted change into
 * TunePrefs.CurrentUserData. A user passed to the constructor goes through the same update path; a
 * null user adopts whatever prefs already hold, without writing.
 */
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Users;

namespace Veldetro.Core.Auth
{
public abstract class TuneUserStateManager : LogicBase
{
    TuneUser _user;
    TunePrefs _prefs;
    
    public IZUser ZUserData => _user;
    public TuneUser UserData => _user;

    protected TuneUserStateManager(IZContext context, TuneUser user) : base(context)
    {
        _prefs = context.GetRequiredService<TunePrefs>();
        if (user != null){
            UpdateZUserData(user);
            return;
        }
        
        _user = _prefs.CurrentUserData;
    }

    /// <summary>
    /// A non-TuneUser clears the held user but leaves prefs untouched.
    /// </summary>
    void UpdateZUserData(IZUser user)
    {
        if (user is TuneUser tuneUser)
        {
            UpdateUserData(tuneUser);
            return;
        }

        ZContexts.Warning(Log, "[USER] not tune: {user}", user.GetType());
        _user = null;
    }

    /// <summary>
    /// Runs before _user is replaced, so the log shows old and new; called from the base
    /// constructor, an override runs before the subclass constructor body.
    /// </summary>
    protected virtual void OnUserIdChange(TuneUser newUser)
    {
        ZContexts.Information(Log, "[USER] SWAP user id {from} <<>> {to}", _user, newUser);
    }

    public void UpdateUserData(TuneUser user)
    {
        // Null-safe Id comparison: null to a user with Id "a" counts as a change; the same Id on a
        // new object does not.
        if (_user?.Id != user?.Id)
        {
            OnUserIdChange(user);
        }

        _user = user;
        
        _prefs.CurrentUserData = user;
    }
}
}
