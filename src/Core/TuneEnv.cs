using System;
using IZ.Core;
using IZ.Core.Auth;
using Veldetro.Clients;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Synths;
using Veldetro.Core.Users;
using Veldetro.Core.Auth;

namespace Veldetro.Core;

public static class TuneEnv
{

	public static NotePitch TuningNote { get; set; } = new TuningNote(null, NoteName.A, 440d);
	public static ushort BpmDefault => 120;

	public const string ProductName = "Calrotec";
	public const string DomainName = "calrotec.example";

	/// <summary>
	/// Retrieves the TuneUser from the identity, if applicable.
	/// </summary>
	public static TuneUser GetTuneUser(this IZIdentity id) =>
		id.IZUser as TuneUser ??
		throw new NullReferenceException($"{id.IZUser?.GetType()} is not a TuneUser");

	/// <summary>
	/// Retrieves the TuneSession from the identity, if applicable.
	/// </summary>
	public static TuneSession GetTuneSession(this IZIdentity id) =>
		id.UserSession as TuneSession ??
		throw new NullReferenceException($"{id.UserSession?.GetType()} is not a TuneSession");

	/// <summary>
	/// Indicates whether client assets are minified -- i.e. any environment other than Dev.
	/// </summary>
	public static bool IsMinificationEnabled(this ZEnvironment env) => env > ZEnvironment.Dev;

	/// <summary>
	/// Indicates whether the app is running locally, checking the environment for a deployment target.
	/// </summary>
	public static bool IsLocalDevelopment(this ZEnvironment env) =>
		env.IsLocalDevelopment(env == ZEnvironment.Dev && DeploymentTarget.FromEnvironment() != null);

	/// <summary>
	/// Indicates whether the app is running locally; a Dev environment with a deployment target is not local.
	/// </summary>
	public static bool IsLocalDevelopment(this ZEnvironment env, bool hasDeployment) =>
		env <= ZEnvironment.Dev && (env != ZEnvironment.Dev || !hasDeployment);

}
