/*
 * Drives the jam lobby. It finds a usable network interface, shows connectivity notices, and
 * starts a host or a guest peer connection when the matching button is pressed. Update pumps
 * whichever of _host or _guest exists, and while neither exists it reruns network discovery until
 * the first check finishes or when interfaces change. A successful start promotes that peer to
 * Jam, creates the ActiveJamController and hooks instrument MIDI and microphone data so they are
 * sent as packets; peer callbacks are forwarded to that controller. Reset tears all of this down,
 * and it runs before each new attempt, on errors, on remote close and on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Audio.Instruments;
using Audio.Video;
using Audio.Wave;
using Cysharp.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using IZ.P2P.Shared;
using Lib;
using Lib.Behaviours;
using Lib.LiteNetLib.Guest;
using Lib.LiteNetLib.Host;
using Lib.UI;
using Lib.Utils;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Users.Instruments;
using Veldetro.Midi;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Jams
{
	/// <summary>
	/// Serves as the connection delegate for host and guest peers alike. At most one of _host and
	/// _guest is set, since both host and join begin with Reset clearing both.
	/// </summary>
	public class JamSessionController : TuneUiController, IZP2PConnectionDelegate<JamMessage, JamPacket, JamSession, JamMember>
	{
		public readonly JamScreen Screen;
		public readonly int PortOffset;

		private readonly VisualElement _activeJamContainer;
		private readonly VisualElement _joinJamContainer;
		private readonly ProgressBar _progressBar;
		private readonly VisualElement _joinCard;
		private readonly TextField _codeField;
		private readonly Button _joinButton;
		private readonly FormController _joinForm;
		private readonly VisualElement _hostCard;
		private readonly Button _hostButton;

		private readonly VisualElement _connectionNotices;
		private readonly VisualElement _v6Notice;
		private readonly VisualElement _ispNotice;
		private readonly VisualElement _wifiNotice;
		private readonly VisualElement _cellularNotice;
		private readonly VisualElement _offlineNotice;
		private readonly Button _helpBtn;
		private readonly FormController _hostForm;
		private LnlHost<JamMessage, JamPacket, JamSession, JamMember> _host;
		private LnlGuest<JamMessage, JamPacket, JamSession, JamMember> _guest;

		private JamSessionApi _api;
		/// <summary>
		/// Set by OnQuitSession and cleared at the start of each host or join attempt; while set,
		/// OnRemoteClosed shows no toast.
		/// </summary>
		private bool _intentionallyQuit;
		/// <summary>
		/// Null until the first microphone send, which is treated as DateTime.MinValue so the first
		/// batch is logged.
		/// </summary>
		private DateTime? _lastMicrophoneLog;

		private ZNetworkInterface _networkInterface;
		private List<ZNetworkInterface> _allNetworkInterfaces = new();
		/// <summary>
		/// False until a discovery completes; until then a missing interface does not count as
		/// offline, and Update keeps starting discovery.
		/// </summary>
		private bool _hasCheckedConnection;
		/// <summary>
		/// Stops Update from starting a second discovery while one is still awaiting.
		/// </summary>
		private bool _isCheckingConnection;

		/// <summary>
		/// Offline when Unity reports no reachability, or when a completed discovery found no
		/// interface.
		/// </summary>
		public bool IsOffline =>
			Application.internetReachability == NetworkReachability.NotReachable ||
			(_hasCheckedConnection && _networkInterface == null);

		public ActiveJamController ActiveJamController { get; private set; }

		/// <summary>
		/// True from the creation of a host or guest until OnSuccess assigns Jam; it switches the
		/// lobby between the cards and the progress bar.
		/// </summary>
		public bool IsConnecting => Jam == null && (_host != null || _guest != null);

		public IZP2P<JamMessage, JamPacket, JamSession, JamMember> Jam { get; private set; }

		public IZP2PSessionApi<JamSession, JamMessage, JamMember> SessionApi => Api;

		/// <summary>
		/// Created on first access and disposed and dropped in Reset, so each session starts with a
		/// new API object.
		/// </summary>
		public JamSessionApi Api => _api ??= new JamSessionApi(this);

		private void RenderConnectivity()
		{
			var hasAlternatives = false;
			// Before discovery completes, or with no interface, the interface-specific notices are
			// hidden and only the offline notice can show.
			if (!_hasCheckedConnection || _networkInterface == null)
			{
				_v6Notice.SetDisplayHidden(true);
				_ispNotice.SetDisplayHidden(true);
				_wifiNotice.SetDisplayHidden(true);
				_cellularNotice.SetDisplayHidden(true);
			}
			else
			{
				_v6Notice.SetDisplayHidden(true);
				var isCgNat = _networkInterface.Accessibility.HasFlag(NetworkInterfaceAccessibility.PublicIPv4CgNat);
				// The Wi-Fi notice needs the chosen interface to be Wi-Fi and no Ethernet among
				// all discovered interfaces; for example, Wi-Fi plus an Ethernet adapter shows no
				// notice.
				var isWiFi = _networkInterface.InterfaceType == ZNetworkInterfaceType.WiFi &&
				             _allNetworkInterfaces.All(ni => ni.InterfaceType != ZNetworkInterfaceType.Ethernet);
				var isCell = _networkInterface.InterfaceType == ZNetworkInterfaceType.Cellular;

				_ispNotice.SetDisplayVisible(isCgNat);
				_wifiNotice.SetDisplayVisible(isWiFi);
				_cellularNotice.SetDisplayVisible(isCell);

				hasAlternatives = isCgNat || isWiFi || isCell;
			}

			_offlineNotice.SetDisplayVisible(IsOffline);
			_joinButton.SetEnabled(!IsOffline);
			_hostButton.SetEnabled(!IsOffline);
			// Help appears whenever any interface notice applies or the app is offline.
			_helpBtn.SetDisplayVisible(hasAlternatives || IsOffline);
		}

		private ZNetworkInterface CreateNetworkInterface(NetworkInterface ni, IPAddress ipv4, List<IPAddress> ipv6)
		{
			// The type is guessed from the system interface, and the IPv6 list is copied into an
			// array for the new ZNetworkInterface.
			var interfaceType = UnityNetworkInterfaceType.GuessInterfaceType(ni);
			return new ZNetworkInterface(Context, ni.Name, interfaceType, ipv4, ipv6.ToArray());
		}

		public async Task<ZNetworkInterface> ChooseNetworkInterface()
		{
			// Discovers afresh, so the port bound is one free now: another program may have taken
			// the one found when the screen opened.
			await CheckConnection();

			if (_networkInterface == null)
			{
				throw new ArgumentException("No internet connection found!");
			}

			return _networkInterface;
		}

		protected override void OnBecameVisible()
		{
			IsVisible = true;
			ZContexts.Information(Log, "[JAM] network interfaces: {nics}", string.Join("\n", _allNetworkInterfaces));
		}

		private async UniTask CheckConnection()
		{
			_isCheckingConnection = true;

			try
			{
				// The first discovered entry becomes the chosen interface, so an empty result
				// leaves _networkInterface null and IsOffline true.
				_allNetworkInterfaces = await ZNetworkInterface.Discover(Context, PortOffset, CreateNetworkInterface);
				_networkInterface = _allNetworkInterfaces.FirstOrDefault();
				if (IsVisible)
				{
					ZContexts.Information(Log, "[JAM] network interfaces updated: {nics}", string.Join("\n", _allNetworkInterfaces));
				}

				_hasCheckedConnection = true;
				RenderConnectivity();
			}
			finally
			{
				// Cleared in finally, so a throwing discovery does not block later attempts from
				// Update.
				_isCheckingConnection = false;
			}
		}

		public override void RenderData()
		{
			UpdateVisibility();
		}

		private void UpdateVisibility()
		{
			var hasSession = Jam?.Session != null;
			_joinJamContainer.SetDisplayHidden(hasSession);
			_activeJamContainer.SetDisplayHidden(!hasSession);
			_joinCard.SetDisplayHidden(IsConnecting);
			_hostCard.SetDisplayHidden(IsConnecting);
			_progressBar.SetDisplayHidden(!IsConnecting);
			RenderConnectivity();
		}

		public void OnMemberPing(JamMember member, ushort ping) => ActiveJamController?.OnMemberPing(member, ping);

		public void OnPacket(JamMember sender, JamPacket packet) => ActiveJamController?.OnPacket(sender, packet);

		public void OnMemberConnected(JamMember member)
		{
			// Runs without awaiting: the member is stored through Api first, then the active
			// controller, if there is one, is told.
			OnMemberConnectedAsync(member).Forget();
		}

		private async UniTask OnMemberConnectedAsync(JamMember member)
		{
			await Api.UpdateMember(member);
			if (ActiveJamController != null)
			{
				await ActiveJamController.OnMemberConnected(member);
			}
		}

		public void OnMemberUpdated(JamMember member) => ActiveJamController?.OnMembersChanged();

		public async Task OnSessionUpdated(JamSession session)
		{
			await Api.UpdateSession(session);
		}

		public void OnMemberDisconnected(JamMember member) => ActiveJamController?.OnMembersChanged();

		public void OnRemoteClosed(P2PCloseReason reason)
		{
			// Reset runs first so the lobby is back before any toast; close reasons not listed
			// show no toast.
			Reset(true);
			
			if (!_intentionallyQuit)
			{
				ZContexts.Information(Log, "[JAM] ended because: {reason}", reason);
				switch (reason)
				{
					case P2PCloseReason.HostLeft:
						Tune.AppFlow.Toasts.ShowInfo("Connection Lost", "The host ended the jam.");
						break;
					case P2PCloseReason.ServerConnectionLost:
						Tune.AppFlow.Toasts.ShowWarning("Connection Lost", "Server connection lost.");
						break;
					case P2PCloseReason.AllMembersLeft:
						Tune.AppFlow.Toasts.ShowInfo("Connection Lost", "All members left the jam.");
						break;
				}
			}
		}

		public void OnQuitSession(bool intentional)
		{
			ZContexts.Information(Log, "[JAM] session quit; resetting.");
			// Recorded before Reset so OnRemoteClosed can skip its toast after an intentional
			// quit.
			_intentionallyQuit = intentional;
			Reset(false);
		}

		private void Reset(bool clearError)
		{
			// Listeners are removed first so no MIDI or microphone callback sends through the
			// ActiveJamController that is disposed below.
			DeRegisterMediaListeners();

			// Captured before clearing, so logs are submitted only when a host or guest existed;
			// the constructor's Reset submits nothing.
			var wasActive = _host != null || _guest != null;
			ActiveJamController?.Dispose();
			ActiveJamController = null;
			(Jam ?? _host ?? (IZP2P<JamMessage, JamPacket, JamSession, JamMember>)_guest)?.Dispose();
			// Only one object is disposed above: Jam when set, which is the host or guest itself,
			// else whichever of _host or _guest exists.
			Jam = null;
			_guest = null;
			_host = null;
			_api?.Dispose();
			_api = null;
			UpdateVisibility();

			if (wasActive)
			{
				Tune.Me.SubmitLogFiles().Forget();
			}
		}

		private void OnConnectionError(string msg)
		{
			Reset(false);
			Tune.AppFlow.Toasts.ShowError("Connection Lost", msg);
		}

		private void OnMidiEvent(InstrumentDevice device, IMidiEvent e)
		{
			// The timestamp is used only in the log line.
			var time = new DateTimeOffset(ZEnv.Now);
			var timestamp = time.ToUnixTimeMilliseconds();
			var packet = new MidiPacket
			{
				Context = Context,
				InstrumentIndex = device.Instrument.Index
			};

			if (e.IsNoteOn)
			{
				packet.Command = MidiCommand.NoteOn;
				packet.Data1 = e.NoteNumber;
				packet.Data2 = e.Velocity;
			}
			else if (e.IsNoteOff)
			{
				// A note-off carries only the note number, with no velocity.
				packet.Command = MidiCommand.NoteOff;
				packet.Data1 = e.NoteNumber;
			}
			else
			{
				// Any MIDI event other than note on or note off is not sent.
				return;
			}

			ZContexts.Information(Log,
				"[JAM] sent note {kind} {note} on instrument {instrument} to {count} member(s) at {stamp}",
				e.IsNoteOn ? "on" : "off", packet.Data1, packet.InstrumentIndex, Api.ActiveOtherMembers.Count, timestamp);
			ActiveJamController.SendPacket(packet).Forget();
		}

		private void OnMicrophoneData(IMicrophoneDevice mic, byte[] data, int numChannels)
		{
			// The sending instrument is matched by the microphone's DeviceKey; without a match the
			// packet uses ushort.MaxValue as its instrument index.
			var instrument = Tune.AudioVideo.Instruments.AllDevices.FirstOrDefault(d => d.Device?.DeviceKey == mic.DeviceKey);
			if (instrument == null)
			{
				ZContexts.Warning(Log, "[MIC] no instrument found for {key}", mic.DeviceKey);
			}
			var packet = new WavePacket
			{
				Context = Context,
				InstrumentIndex = instrument?.Instrument.Index ?? ushort.MaxValue,
				Data = data,
			};

			// Logs at most once every ten seconds.
			if ((ZEnv.Now - (_lastMicrophoneLog ?? DateTime.MinValue)).TotalSeconds > 10)
			{
				ZContexts.Verbose(Log, "[JAM] sending microphone data {len}", data.Length);
				_lastMicrophoneLog = ZEnv.Now;
			}
			// The buffer is split into several packets by SplitPackets, and each is sent without
			// awaiting.
			foreach (var wavePacket in packet.SplitPackets())
			{
				ActiveJamController.SendPacket(wavePacket).Forget();
			}
		}

		private void RegisterMediaListeners()
		{
			foreach (var device in Tune.AudioVideo.Instruments.AllDevices)
			{
				device.OnMidiEventReceived.AddListener(OnMidiEvent);
			}

			// Microphones can be null, in which case only MIDI is hooked.
			Tune.AudioVideo.Microphones?.OnDataReceived.AddListener(OnMicrophoneData);
		}

		private void DeRegisterMediaListeners()
		{
			foreach (var device in Tune.AudioVideo.Instruments.AllDevices)
			{
				device.OnMidiEventReceived.RemoveListener(OnMidiEvent);
			}

			Tune.AudioVideo.Microphones?.OnDataReceived.RemoveListener(OnMicrophoneData);
		}

		private void OnSuccess()
		{
			// Whichever peer was created; a missing peer or session counts as a connection error,
			// which resets.
			var host = _host ?? (IZP2P<JamMessage, JamPacket, JamSession, JamMember>)_guest;
			if (host?.Session == null)
			{
				OnConnectionError("Missing jam session!");
				return;
			}

			Jam = host;
			// Jam is set before the controller is created, and the media listeners are hooked
			// after it, so packets from those listeners have a controller to send through.
			ActiveJamController = new ActiveJamController(this, _activeJamContainer);
			RegisterMediaListeners();
			ZContexts.Information(Log, "[JAM] session {key} loaded.", Jam.Session.Key);
			UpdateVisibility();
		}

		private void OnPressedHostButton()
		{
			DoHost().Forget();
		}

		private async UniTask DoHost()
		{
			// Reset clears any earlier session; permissions are awaited before the host exists, so
			// IsConnecting stays false during the prompt.
			Reset(true);
			_intentionallyQuit = false;
			await Tune.Me.Permissions.EnsureJamPermissionsAsync(Tune.Me.Prefs.CurrentWebCam);
			_host = new LnlHost<JamMessage, JamPacket, JamSession, JamMember>(this);
			// Shows the progress bar now that _host makes IsConnecting true.
			UpdateVisibility();
			try
			{
				await _host.StartHosting();
				OnSuccess();
			}
			catch (Exception ex)
			{
				ZContexts.Error(Log, ex, "[JAM] Failed to start hosting");
				OnConnectionError(ex.Message);
			}
			finally
			{
				// Logs are submitted on success and on failure alike.
				Tune.Me.SubmitLogFiles().Forget();
			}
		}

		private void OnPressedJoinButton()
		{
			DoJoin(_codeField.text).Forget();
		}

		/// <summary>
		/// Follows the same steps as DoHost, but connects a guest using the given join code.
		/// </summary>
		public async UniTask DoJoin(string code)
		{
			Reset(true);
			_intentionallyQuit = false;
			await Tune.Me.Permissions.EnsureJamPermissionsAsync(Tune.Me.Prefs.CurrentWebCam);
			_guest = new LnlGuest<JamMessage, JamPacket, JamSession, JamMember>(this);
			UpdateVisibility();
			try
			{
				await _guest.Connect(code);
				OnSuccess();
			}
			catch (Exception ex)
			{
				ZContexts.Error(Log, ex, "[JAM] Failed to connect to host");
				OnConnectionError(ex.Message);
			}
			finally
			{
				Tune.Me.SubmitLogFiles().Forget();
			}
		}

		public void OnConnectionState(ZP2PConnectionState state)
		{
			// The progress bar steps through 0, 0.25, 0.5, 0.75 and 1 across the stages; Closed
			// also calls Disconnect(false) on an existing Api without awaiting it.
			if (state == ZP2PConnectionState.Closed)
			{
				_progressBar.title = "Closed";
				_progressBar.value = 0;
				_api?.Disconnect(false).Forget();
			}
			else if (state == ZP2PConnectionState.OpeningConnection)
			{
				_progressBar.title = "Opening Connection...";
				_progressBar.value = 0.25f;
			}
			else if (state == ZP2PConnectionState.LoadingSession)
			{
				_progressBar.title = "Loading Session...";
				_progressBar.value = 0.5f;
			}
			else if (state == ZP2PConnectionState.WaitingForPeer)
			{
				_progressBar.title = "Waiting for Peer...";
				_progressBar.value = 0.75f;
			}
			else if (state == ZP2PConnectionState.Connected)
			{
				_progressBar.title = "Connected!";
				_progressBar.value = 1;
			}
			else
			{
				ZContexts.Error(Log, "[JAM] unknown state: {state}", state);
			}
		}

		private void OnClickedHelp()
		{
			Navigator.OpenHelpPage("jams", "connections");
		}

		public void Update()
		{
			_host?.Update();
			_guest?.Update();

			// Discovery runs only while idle, with no host, no guest and no check in flight; after
			// the first success it reruns only when interfaces change.
			if (_host == null && _guest == null && !_isCheckingConnection)
			{
				if (!_hasCheckedConnection || ZNetworkInterface.HaveInterfacesChanged)
				{
					CheckConnection().Forget();
				}
			}
		}

		public JamSessionController(JamScreen screen, VisualElement root, int portOffset = 0) : base(screen.Context,
			root)
		{
			PortOffset = portOffset;
			Screen = screen;
			// Elements are looked up by name, and the cards, notices and progress bar live under
			// joinJam.
			_joinJamContainer = Q<VisualElement>("joinJam");
			_progressBar = _joinJamContainer.Q<ProgressBar>("loader");
			_joinCard = _joinJamContainer.Q<VisualElement>("join");
			_codeField = _joinJamContainer.Q<TextField>("code");
			_joinButton = _joinJamContainer.Q<Button>("btnJoin");
			_hostCard = _joinJamContainer.Q<VisualElement>("create");
			_hostButton = _joinJamContainer.Q<Button>("btnCreate");
			_v6Notice = _joinJamContainer.Q<VisualElement>("v6Notice");
			_ispNotice = _joinJamContainer.Q<VisualElement>("ispNotice");
			_offlineNotice = _joinJamContainer.Q<VisualElement>("offlineNotice");
			_cellularNotice = _joinJamContainer.Q<VisualElement>("cellularNotice");
			_wifiNotice = _joinJamContainer.Q<VisualElement>("wifiNotice");
			_connectionNotices = _joinJamContainer.Q<VisualElement>("connectionNotices");
			_helpBtn = _joinJamContainer.Q<Button>("btnHelp");

			_helpBtn.SetDisplayVisible(false);
			_helpBtn.clicked += OnClickedHelp;

			_hostForm = new FormController(Context, _hostButton, OnPressedHostButton);
			_activeJamContainer = Q<VisualElement>("activeJam");
			_joinForm = new FormController(Context, _joinButton, OnPressedJoinButton, _codeField);
			// Starts with no session, which also renders the lobby layout and connectivity.
			Reset(true);
		}

		public override void Dispose()
		{
			// Tears down any session before unhooking the help button and disposing the forms.
			Reset(true);
			_helpBtn.clicked -= OnClickedHelp;
			_joinForm.Dispose();
			_hostForm.Dispose();
			base.Dispose();
		}
	}
}
