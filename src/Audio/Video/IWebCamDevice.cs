/*
 * Describes a webcam that is started and stopped per named handle, and turns its current state
 * into a WebCamRegistration record.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Observability;
using Veldetro.Core.Users.WebCams;
using UnityEngine;

namespace Audio.Video {
    public interface IWebCamDevice : IHaveContext, IHaveLogger, IGetLogged {
        bool IsCapturing { get; }
        string DeviceName { get; }
        WebCamFlags Flags { get; }
        List<WebCamResolution> Resolutions { get; }
        WebCamResolution CurrentResolution { get; }
        UniTask<WebCamTexture> Start(string handle);
        Texture2D? Preview { get; }
        void Stop(string handle);

        /// <summary>
        /// Flags is sent twice, once as the enum and once as its raw unsigned value in FlagVal,
        /// with the current resolution alongside the full resolution list.
        /// </summary>
        WebCamRegistration ToRegistration() {
            return new WebCamRegistration {
                Context = Context,
                Name = DeviceName,
                Flags = Flags,
                FlagVal = (uint)Flags,
                Resolutions = Resolutions,
                Resolution = CurrentResolution,
            };
        }
    }
}
