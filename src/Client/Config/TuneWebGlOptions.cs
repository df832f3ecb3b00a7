/*
 * Declares two option types that add nothing to their shared bridge-options base.
 */
namespace Veldetro.Client.Config
{
    using Veldetro.Core.Clients;
    using UnityEngine;

    public class TuneBrowserWrapperOptions : TuneClientBridgeOptions
    {
        
    }

    public class TuneWebGlOptions : TuneClientBridgeOptions
    {
        
    }
}
