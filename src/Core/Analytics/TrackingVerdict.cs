using System;
using System.Linq;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;
using IZ.Core.Utils;
using IZ.Core.Utils.Http;
using Veldetro.Clients;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Analytics {
  /// <summary>
  /// The answer to the anonymous <c>GET /api/traffic</c>. The endpoint emits the policy already
  /// decided, so a client applies it rather than re-deriving it.
  /// </summary>
  public class TrackingVerdict : TransientObject {
    /// <summary>
    /// Also the operation name passed to the transfer policy and written in log lines.
    /// </summary>
    public const string FetchOperation="GET /api/traffic";

    /// <summary>
    /// Defaults are empty strings rather than null for absent fields.
    /// </summary>
    public string TrafficType { get; set; }="";
    public string Reason { get; set; }="";
    public TrackingPolicyKind Policy { get; set; }
    /// <summary>
    /// A missing or zero version is replaced by the current version in ToPolicy.
    /// </summary>
    public int PolicyVersion { get; set; }=TrackingPolicyEvaluator.CurrentVersion;
    public System.Collections.Generic.List<TrackingPurpose> Purposes { get; set; }=new System.Collections.Generic.List<TrackingPurpose>();
    /// <summary>Marketing default sent by the server.</summary>
    public MarketingConsentRule MarketingDefault { get; set; }
    /// <summary>True when the raw answer carries no country field at all (nested or not), so the
    /// check scans the raw body rather than the flat model. Absent/malformed: false.
    /// </summary>
    [InputIgnore]
    [OutputIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool MarketingCountryFree { get; private set; }

    /// <summary>The contract origin for a backend environment: no env, no endpoint. Development uses
    /// the application origin, and only when it names a branch.</summary>
    public static string OriginFor(ZEnvironment environment,string applicationOrigin) {
      // Production asks the application origin from the settings, staging has a fixed origin;
      // Development returns the application origin only when it names a branch, and any other
      // environment returns null.
      if(environment==ZEnvironment.Production) return applicationOrigin;
      if(environment==ZEnvironment.Staging) return "https://staging.musicapp.example";
      if(environment!=ZEnvironment.Development||DeploymentTarget.BranchFromAppOrigin(applicationOrigin)==null) return null;
      return applicationOrigin;
    }

    /// <summary>Fetch and decode the verdict through the transfer policy. Yields null when the
    /// answer is unreadable or the transfer fails for good: the CALLER owns the fail rule.</summary>
    public static async ZTask<TrackingVerdict> FetchAsync(IZContext context,System.Func<int,ZTask<TransferAttempt<string>>> attempt,TransferPolicy policy=null,System.Func<TimeSpan,ZTask> delay=null) {
      try {
        // Exceptions from retries running out land in the catch below and become null.
        string json=await (policy??TransferPolicy.Default).RunAsync<string>(FetchOperation,true,attempt,null,delay);
        var verdict=ZJson.DeserializeObject<TrackingVerdict>(context,json);
        if(verdict!=null) {
          // Parsed a second time as a flat dictionary so only top-level keys are inspected; a key
          // such as "countryCode" makes the flag false.
          var fields=ZJson.DeserializeObject<System.Collections.Generic.Dictionary<string,object>>(context,json);
          // A null dictionary leaves the flag false.
          verdict.MarketingCountryFree=fields!=null&&!fields.Keys.Any((key) => key.IndexOf("country",StringComparison.OrdinalIgnoreCase)>=0);
        }
        if(verdict==null) ZContexts.Warning(context.Log,"[EVENT] {op} answered an unreadable verdict; counting it as unknown",FetchOperation);
        return verdict;
      } catch(Exception e) {
        ZContexts.Warning(context.Log,"[EVENT] {op} failed for good ({why}); counting the verdict as unknown",FetchOperation,e.GetBaseException().Message);
        // Null covers both unreadable bodies and failed transfers, so callers cannot tell them
        // apart.
        return null; // the caller fails closed or open by verdict class
      }
    }

    /// <summary>This verdict as the policy it carries: only analytics purposes, none under an
    /// app-store verdict.</summary>
    public TrackingPolicy ToPolicy() {
      // Same filtering as TrackingPolicy.For: only Analytics, deduplicated, and a null list
      // becomes empty.
      var purposes=Purposes==null?new System.Collections.Generic.List<TrackingPurpose>():Purposes.Where((p)=>p==TrackingPurpose.Analytics).Distinct().ToList();
      if(Policy==TrackingPolicyKind.AppStoreIos) purposes.Clear(); // never a grantable row under an app-store verdict
      return new TrackingPolicy { Kind=Policy, Version=PolicyVersion>0?PolicyVersion:TrackingPolicyEvaluator.CurrentVersion, Purposes=purposes };
    }
  }
}
