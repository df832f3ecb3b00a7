/*
 * Checks and requests microphone and webcam authorization through Unity's Application API. After
 * the microphone step it starts the default device, but only when the microphone manager is a
 * JuceMicrophoneManager. EnsureAllPermissionsAsync runs the microphone step, then the camera step.
 * EnsureJamPermissionsAsync passes both steps, wrapped in log lines, to JamMediaPermissions
 * together with the selected webcam.
 */
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Veldetro.Core.Jams;
using UnityEngine;
using Audio.Wave.Juce.Microphones;

namespace Lib.Users;

public class PermissionManager : LogicBase
{
	public bool HasMicPermission => Application.HasUserAuthorization(UserAuthorization.Microphone);
	public bool HasWebCamPermission => Application.HasUserAuthorization(UserAuthorization.WebCam);

	public async UniTask EnsureMicPermissionAsync()
	{
		// Yielding first hands control back to the player loop before the check, so the method
		// never completes synchronously.
		await UniTask.Yield();
		// The default microphone is started after this block whether or not the request was
		// granted, and the as-cast skips the start for any other manager type.
		if (!HasMicPermission)
		{
			await Application.RequestUserAuthorization(UserAuthorization.Microphone);
		}
		(TuneUnity.Singleton.AudioVideo.Microphones as JuceMicrophoneManager)?.StartDefaultDevice();
	}

	public async UniTask EnsureWebCamPermissionAsync()
	{
		await UniTask.Yield();
		if (!HasWebCamPermission) await Application.RequestUserAuthorization(UserAuthorization.WebCam);
	}

	public async UniTask EnsureAllPermissionsAsync()
	{
		await EnsureMicPermissionAsync();
		await EnsureWebCamPermissionAsync();
	}

	public async UniTask EnsureJamPermissionsAsync(string selectedWebCam)
	{
		// Each callback logs begin and complete around its own step, so the log shows which
		// permission step was reached.
		await JamMediaPermissions.EnsureAsync(
			selectedWebCam,
			async () => {
				ZContexts.Information(Log, "[JAM] permission microphone begin");
				await EnsureMicPermissionAsync();
				ZContexts.Information(Log, "[JAM] permission microphone complete");
			},
			async () => {
				ZContexts.Information(Log, "[JAM] permission camera begin");
				await EnsureWebCamPermissionAsync();
				ZContexts.Information(Log, "[JAM] permission camera complete");
			});
		ZContexts.Information(Log, "[JAM] permissions complete");
	}

	public UniTask Startup()
	{
		return UniTask.CompletedTask;
	}

	public PermissionManager( IZContext context )
		: base( context )
	{
	}
}
