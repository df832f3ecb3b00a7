/*
 * Bridges the app's analytics capture interface to the client's native event pipeline, storing
 * native events in a journal file per server, install and owner. Config and SetIdentity both run
 * under one semaphore, so owner, visitor flag and journal binding never change concurrently.
 * Config binds the journal and emits session_start once. SetIdentity saves or empties the current
 * journal, detaches it, rebinds for the new owner, and quarantines a visitor journal when that
 * visitor signs in as a real user. SendEvent drops events until Config has finished.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using Veldetro.Core;
using Cysharp.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;
using Veldetro.Core.Analytics;
using Veldetro.Core.Analytics.Events;

namespace Veldetro.Client.Analytics;

public sealed class NativeAnalyticsSink:IAnalyticsCaptureSink,IDisposable {
    readonly TuneClientContext _context;
    readonly SemaphoreSlim _identityGate=new(1,1);
    string _owner;bool _visitor,_configured;
    /// <summary>
    /// Stays 0 until the first Config; the Interlocked.Exchange there makes session_start fire only
    /// once per sink, even if Config runs again.
    /// </summary>
    int _started;
    public NativeAnalyticsSink(TuneClientContext context){_context=context;_context.Events.EnableNativeCapture();}
    public static async ZTask<bool> PrepareFirstPageAsync(TuneAnalytics events,Func<ZTask<bool>> prepare){
        try{
            var enabled=await prepare();
            // Readiness needs prepare to return true and a BeforeFlush hook to exist, then V2,
            // permission control and optional collection to be on as well.
            var ready=enabled&&events.BeforeFlush!=null;
            if(events.BeforeFlush!=null)await events.BeforeFlush();
            ready=ready&&events.V2Enabled&&events.PermissionControlReady&&events.OptionalCollectionAllowed;
            // When not ready, optional collection is held, except when permission is already
            // resolved and optional collection is disallowed.
            if(!ready&&(!events.PermissionResolved||events.OptionalCollectionAllowed))events.HoldOptionalCollection();
            return ready;
        }catch(Exception e){
            if(!events.PermissionResolved||events.OptionalCollectionAllowed)events.HoldOptionalCollection();
            events.Log.Warning(e,"[EVENT] native startup permission unavailable");
            return false;
        }
    }
    public async ZTask Config(AnalyticsOptions options,Installation install,IZIdentity identity=null,Dictionary<string,object> userProps=null){
        await _identityGate.WaitAsync();
        try{await ConfigureOwner(install,identity);}finally{_identityGate.Release();}
    }
    async ZTask ConfigureOwner(Installation install,IZIdentity identity){
        _context.Events.Install=install;_owner=identity?.IZUser?.Id;_visitor=identity?.IZUser is {} user&&ZRoles.IsVirtualUser(user.Role);
        await BindJournal(install);
        // A real user on an install whose ClientId differs from their id gets the journal keyed by
        // that ClientId quarantined as a visitor journal.
        if(!_visitor&&identity?.IZUser is {} real&&ZRoles.IsRealUser(real.Role)&&install.ClientId!=_owner&&!string.IsNullOrEmpty(install.ClientId))
            await _context.Events.QuarantineNativeVisitorAsync(install.ClientId,Journal(install,install.ClientId));
        _configured=true;
        if(Interlocked.Exchange(ref _started,1)==0)_context.Events.Track("session_start",new BaseParams());
    }
    async ZTask BindJournal(Installation install){
        await _context.Events.ConfigureNativeAsync(Journal(install,_owner),()=>(_context.App.Settings as Veldetro.Core.Clients.TuneClientAppSettings)?.NativeAnalyticsProtocolVersion==2,true);
    }
    NativeAnalyticsJournal Journal(Installation install,string owner){
        // For example, "api|c1|u1" hashes to a 64-character lowercase hex name; a null owner
        // leaves an empty last segment, "api|c1|".
        var value=_context.App.ApiUrl+"|"+install.ClientId+"|"+owner;
        using var hash=SHA256.Create();
        var id=BitConverter.ToString(hash.ComputeHash(Encoding.UTF8.GetBytes(value))).Replace("-","").ToLowerInvariant();
        return new NativeAnalyticsJournal(Path.Combine(_context.App.Storage.UserDir,"analytics",id+".json"));
    }
    public ZTask SendEvent(AnalyticsEvent e){
        if(_configured)_context.Events.TrackNative(e);
        return ZTask.CompletedTask;
    }
    public ZTask Capture(AnalyticsCapture capture){
        _context.Events.TrackCaptured(capture);
        return ZTask.CompletedTask;
    }
    public async ZTask SetIdentity(IZIdentity identity=null,Dictionary<string,object> userProps=null){
        await _identityGate.WaitAsync();
        try{await ChangeOwner(identity);}finally{_identityGate.Release();}
    }
    async ZTask ChangeOwner(IZIdentity identity){
        // Same id, including null to null, is a no-op.
        if(_owner==identity?.IZUser?.Id)return;
        // Ownership stays held during the swap and is released in the finally block, even if
        // persisting or binding throws.
        _context.Events.HoldNativeOwnership(true);
        try{
            var install=_context.Events.Install;
            // Set only when the visitor's id equals the install ClientId and the new identity is a
            // real user; that journal is then kept for quarantine instead of purged.
            var guest=_visitor&&identity?.IZUser is {} real&&ZRoles.IsRealUser(real.Role)&&install?.ClientId==_owner?_owner:null;
            var old=install!=null&&guest!=null?Journal(install,guest):null;
            await _context.Events.PersistNativeAsync();
            // Otherwise the journal is emptied and saved, so the previous owner's events are not
            // carried over.
            if(old==null){_context.Events.PurgeNative();await _context.Events.PersistNativeAsync();}
            _context.Events.DetachNativeOwnership();
            _owner=identity?.IZUser?.Id;_visitor=identity?.IZUser is {} user&&ZRoles.IsVirtualUser(user.Role);
            // Before Config, only the owner is recorded; Config binds the journal later.
            if(_configured&&_context.Events.Install!=null){
                await BindJournal(_context.Events.Install);
                if(old!=null)await _context.Events.QuarantineNativeVisitorAsync(guest,old);
            }
        }finally{_context.Events.HoldNativeOwnership(false);}
    }
    public ZTask SetTrafficStatus(AnalyticsTrafficStatus status){_context.Events.TrafficStatus=status;return ZTask.CompletedTask;}
    public void Dispose(){_context.Events.StopNative();}
    bool UsesProtocolV2()=>(_context.App.Settings as Veldetro.Core.Clients.TuneClientAppSettings)?.NativeAnalyticsProtocolVersion==2;
}
