using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;

namespace Audio.Video
{
    public interface IVideoManager
    {
        List<IWebCamDevice> AllDevices { get; }

        IWebCamDevice CurrentDevice { get; }

        /// <summary>Raised each frame with the camera whose frame was just taken.</summary>
        UnityEvent<IWebCamDevice> OnWebCamData { get; }

        UniTask Startup();

        UniTask Update(bool refresh);
    }
}
