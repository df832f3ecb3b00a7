/*
 * Manages one WebRTC peer connection that carries webcam video between the local member and one
 * other jam member. Signalling goes through the jam controller's packets: the side that calls
 * InitiateOffer creates an offer, the other side answers in OnOfferReceived, and both send ICE
 * candidates as they are gathered. Remote candidates are queued until a remote description has
 * been applied. The outgoing track follows the local feed's stream changes, and incoming video
 * tracks are polled until their texture exists, then handed to the controller.
 */
#nullable enable
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using JetBrains.Annotations;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets.Video;
using LiteNetLib.Utils;
using IZ.Core.Data;
using IZ.Core.Utils;
using Veldetro.Core.Jams.Packets;
using UnityEngine;

using System;
using Unity.WebRTC;


namespace Pages.Jams.WebRtc
{
	public class WebRtcVideoConnection : TransientObject, IWebRtcVideoConnection
	{
		private readonly ActiveJamController _controller;
		private readonly JamMember _otherMember;
		private readonly RTCPeerConnection _peer;
		private readonly RTCDataChannel _chatChannel;
		private RTCRtpSender? _videoSender;
		private bool _isInitiator;
		/// <summary>
		/// Each instance takes the next value of the shared static VidNum counter, which tells
		/// connections apart in log lines.
		/// </summary>
		private int _vidNum;
		private static int VidNum;

		private JamSessionApi Api => _controller.Api;

		private JamMember Self { get; set; }

		private JamVideoFeed LocalFeed => _controller.VideoFeed;


		/// <summary>
		/// Every local candidate is kept so ReSendIcePackets can send the whole set again.
		/// </summary>
		readonly List<RTCIceCandidate> _localIceCandidates = new List<RTCIceCandidate>();
		readonly List<RTCIceCandidate> _remoteIceCandidates = new List<RTCIceCandidate>();
		/// <summary>
		/// False until the first SetRemoteDescription completes; candidates that arrive earlier are
		/// only queued.
		/// </summary>
		private bool _remoteDescriptionSet;


		public WebRtcVideoConnection(ActiveJamController controller, JamMember otherMember) : base(controller.Context)
		{
			// The local member must already be known to the API; otherwise construction throws.
			Self = controller.Api.Self ?? throw new NullReferenceException(nameof(Self));
			_vidNum = VidNum++;
			_controller = controller;
			_otherMember = otherMember;
			// A single public STUN server is used for address discovery, and no relay server is
			// configured.
			RTCConfiguration config = new RTCConfiguration
			{
				iceServers = new[]
				{
					new RTCIceServer
					{
						urls = new[]
						{
							"stun:stun.l.google.com:19302"
						}
					}
				}
			};

			_peer = new RTCPeerConnection(ref config);
			_chatChannel = _peer.CreateDataChannel("chat");

			// The track is added only if a local stream already exists; streams that start later
			// are attached by OnFeedChanged.
			if (LocalFeed.Stream is not null)
			{
				AddVideoSender();
			}

			_peer.OnIceCandidate += OnLocalIceCandidate;
			_peer.OnConnectionStateChange += OnIceConnectionStateChanged;
			_peer.OnIceConnectionChange += OnIceConnectionChanged;
			_peer.OnIceGatheringStateChange += OnIceState;
			_peer.OnNegotiationNeeded += OnIceNegotiationNeeded;
			_peer.OnTrack += OnTrack;
			LocalFeed.OnStreamChanged.AddListener(OnFeedChanged);
			ZContexts.Debug(Log, "[VID] created {self}", this);
		}

		private void OnTrack(RTCTrackEvent e)
		{
			if (e.Track is VideoStreamTrack videoTrack)
			{
				WaitForTexture(videoTrack).Forget();
			}
			else
			{
				ZContexts.Warning(Log, "[VID] got unknown track type {kind} = {type}", e.Track.Kind, e.Track.GetType().Name);
			}
		}

		/// <summary>
		/// Polls every 100 ms, counting elapsed time in the loop rather than reading a clock, and
		/// gives up after 50 polls (5000 ms) without a texture.
		/// </summary>
		private async UniTask WaitForTexture(VideoStreamTrack track)
		{
			float elapsed = 0;
			while (track.Texture == null && elapsed < 5000)
			{
				await UniTask.Delay(100);
				elapsed += 100;
			}

			if (!track.Texture)
			{
				ZContexts.Warning(Log, "[VID] Timeout: Texture never initialized from remote track for {member}", this);
				return;
			}

			_controller.SetMemberVideoTexture(_otherMember.Id, track.Texture);
		}

		private void SendIcePacket(RTCIceCandidate iceCandidate)
		{
			IceCandidatePacket packet = new IceCandidatePacket
			{
				Context = Context,
				Candidate = iceCandidate.Candidate,
				SdpMid = iceCandidate.SdpMid,
				SdpMLineIndex = iceCandidate.SdpMLineIndex,
			};
			// Each candidate is addressed only to the other member of this connection.
			_controller.SendPacket(packet, _otherMember.Id);
		}

		private void ReSendIcePackets()
		{
			foreach (RTCIceCandidate iceCandidate in _localIceCandidates)
			{
				SendIcePacket(iceCandidate);
			}
		}
		
		private void OnLocalIceCandidate(RTCIceCandidate iceCandidate)
		{
			_localIceCandidates.Add(iceCandidate);
			SendIcePacket(iceCandidate);

			ZContexts.Debug(Log, "[VID] {candidate} | {sdpMid} | {sdpMidLine}", iceCandidate.Candidate, iceCandidate.SdpMid, iceCandidate.SdpMLineIndex);
		}

		public void OnIceRemoteIntroduction(IceCandidatePacket packet)
		{
			ZContexts.Debug(Log, "[VID] introduction {member}: {candidate} | {sdpMid} | {sdpMidLine}", this, packet.Candidate!, packet.SdpMid!, packet.SdpMLineIndex);
			RTCIceCandidate iceCandidate = new RTCIceCandidate(new RTCIceCandidateInit
			{
				candidate = packet.Candidate!,
				sdpMid = packet.SdpMid!,
				sdpMLineIndex = packet.SdpMLineIndex,
			});

			_remoteIceCandidates.Add(iceCandidate);
			// Held until the remote description is applied, then replayed in OnOfferReceived.
			if (_remoteDescriptionSet)
			{
				_peer.AddIceCandidate(iceCandidate);
			}
		}

		private void OnIceState(RTCIceGatheringState state)
		{
			ZContexts.Debug(Log, "[VID] {self} state {state}", this, state);
		}

		private void OnIceConnectionStateChanged(RTCPeerConnectionState state)
		{
			ZContexts.Information(Log, "[VID] {self} ICE connection state: {state}", this, state);
		}

		private void OnIceConnectionChanged(RTCIceConnectionState state)
		{
			ZContexts.Debug(Log, "[VID] {self} connection {state}", this, state);
		}

		private void OnIceNegotiationNeeded()
		{
			ZContexts.Debug(Log, "[VID] {self} negotiation needed", this);
		}

		private async UniTask SetLocalDesc(RTCSessionDescription desc)
		{
			// SetLocalDescription takes its argument by ref, so a local copy is passed; afterwards
			// the peer's LocalDescription is read back and its SDP is sent.
			RTCSessionDescription _desc = desc;
			await _peer.SetLocalDescription(ref _desc).ToUniTask();

			_desc = _peer.LocalDescription;
			ZContexts.Information(Log, "[VID] {self} sending offer packet", this);
			// The same offer packet carries both offers and answers; width and height come from
			// the webcam's current resolution, or 0 when no webcam or resolution is available.
			await _controller.SendPacket(new IceOfferPacket
			{
				Context = Context,
				Sdp = _desc.sdp,
				Width = LocalFeed.WebCam?.CurrentResolution?.Width ?? 0,
				Height = LocalFeed.WebCam?.CurrentResolution?.Height ?? 0,
			}, _otherMember.Id);
		}

		public async UniTask OnOfferReceived(IceOfferPacket packet)
		{
			ZContexts.Debug(Log, "[VID] {self} offer received {width}x{height}", this, packet.Width, packet.Height);
			// The type depends on role: an initiator reads incoming SDP as the answer to its own
			// offer, and the other side reads it as an offer.
			RTCSessionDescription desc = new RTCSessionDescription
			{
				type = _isInitiator ? RTCSdpType.Answer : RTCSdpType.Offer,
				sdp = packet.Sdp!
			};

			await _peer.SetRemoteDescription(ref desc).ToUniTask();

			// On the first remote description only, the queued candidates are applied; after that,
			// OnIceRemoteIntroduction adds new ones directly.
			if (!_remoteDescriptionSet)
			{
				_remoteDescriptionSet = true;
				foreach (RTCIceCandidate candidate in _remoteIceCandidates)
				{
					_peer.AddIceCandidate(candidate);
				}
			}

			// The initiator stops here because the received SDP was the answer that completes
			// negotiation.
			if (_isInitiator)
			{
				return;
			}

			ZContexts.Debug(Log, "[VID] {self} creating answer", this);
			// The receiving side creates an answer and sends it back through SetLocalDesc.
			RTCSessionDescriptionAsyncOperation answerOp = _peer.CreateAnswer();
			await answerOp.ToUniTask();

			await SetLocalDesc(answerOp.Desc);
		}

		public async UniTask InitiateOffer()
		{
			// Set before the offer is sent, so the reply that arrives through OnOfferReceived is
			// read as an answer.
			_isInitiator = true;
			ZContexts.Debug(Log, "[VID] {self} creating offer...", this);
			RTCSessionDescriptionAsyncOperation offerOp = _peer.CreateOffer();
			await offerOp.ToUniTask();

			await SetLocalDesc(offerOp.Desc);
		}

		private void AddVideoSender()
		{
			ZContexts.Debug(Log, "[VID] adding video stream for {self}", this);
			_videoSender = _peer.AddTrack(LocalFeed.Stream!);
		}
		
		/// <summary>
		/// There are three cases: with a sender and a stream, the track is replaced in place; with
		/// a sender but no stream, the sender is removed and disposed; with no sender but a stream,
		/// a new sender is added.
		/// </summary>
		private void OnFeedChanged()
		{
			if (_videoSender is not null)
			{
				if (LocalFeed.Stream != null)
				{
					ZContexts.Information(Log, "[VID] changing track...");
					_videoSender.ReplaceTrack(LocalFeed.Stream);
				}
				else
				{
					_peer.RemoveTrack(_videoSender);
					_videoSender.Dispose();
					_videoSender = null;
					ZContexts.Warning(Log, "[VID] stopped streaming");
				}
			}
			else
			{
				if (LocalFeed.Stream is not null)
				{
					AddVideoSender();	
				}
			}
		}
		
		public override void Dispose()
		{
			ZContexts.Debug(Log, "[VID] disposing {self}", this);
			// The feed listener is unhooked first so no stream change reaches the peer while it
			// closes.
			LocalFeed.OnStreamChanged.RemoveListener(OnFeedChanged);
			if (_videoSender is not null)
			{
				_peer.RemoveTrack(_videoSender);
			}
			_peer.Close();
			_peer.Dispose();
			_videoSender?.Dispose();
			_chatChannel.Dispose();
			base.Dispose();
		}

		public override string ToString()
		{
			return $"<VID#{_vidNum} {_peer.ConnectionState} from={Self} to={_otherMember} />";
		}
	}
}
