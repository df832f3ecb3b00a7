using System;
using Cysharp.Threading.Tasks;
using Veldetro.Core.Jams.Packets.Video;

namespace Pages.Jams.WebRtc
{
    /// <summary>
    /// The video link with one other member of a jam, signalled through jam packets.
    /// </summary>
    public interface IWebRtcVideoConnection : IDisposable
    {
        UniTask InitiateOffer();

        UniTask OnOfferReceived(IceOfferPacket packet);

        void OnIceRemoteIntroduction(IceCandidatePacket packet);
    }
}
