/*
 * Lists BASS output devices for the base manager, creates a BassNetSpeaker for each one, and
 * decides which device key is current. With -silentOutput, or with no usable real output, the
 * current key is that of device 0 and preference writes are ignored; otherwise the key is read
 * from and written to the stored speaker preference.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using Un4seen.Bass;
using IZ.Core.Contexts;

namespace Audio.Wave.BassNet.Speakers;

public class BassNetSpeakerManager : BassNetDeviceManager<BassNetSpeaker>, ISpeakerManager
{
    public List<ISpeakerDevice> AllDevices => All.Cast<ISpeakerDevice>().ToList();
    public ISpeakerDevice CurrentDevice => Current;

    public BassNetSpeakerManager(AudioVideoManager context) : base(context)
    {
    }

    /// <summary>
    /// Device 0 is excluded; only connected, enabled devices with a positive id count.
    /// </summary>
    private int UsableOutputCount => All.Count(d => d.Id > 0 && d.IsConnected && d.IsEnabled);
    /// <summary>
    /// Read once per process from the command line.
    /// </summary>
    private static readonly bool SilentOutput =
        System.Environment.GetCommandLineArgs().Contains("-silentOutput");

    public override string CurrentDeviceKey
    {
        get { return SilentOutput || UsableOutputCount == 0 ? All.FirstOrDefault(d => d.Id == 0)?.DeviceKey : AudioVideo.Prefs.CurrentSpeaker; }
        set { if (!SilentOutput) AudioVideo.Prefs.CurrentSpeaker = value; }
    }

    protected override void OnChangingDevice(BassNetSpeaker oldDevice, BassNetSpeaker newDevice)
    {
        base.OnChangingDevice(oldDevice, newDevice);
    }

    protected override BassNetSpeaker CreateDevice(int i, BASS_DEVICEINFO info) => new(this, i, info);

    protected override int GetDeviceCount() => Bass.BASS_GetDeviceCount();

    protected override BASS_DEVICEINFO GetDeviceInfo(int i)
    {
        var deviceInfo = new BASS_DEVICEINFO();
        // Null when BASS returns no info for index i.
        return Bass.BASS_GetDeviceInfo(i, deviceInfo) ? deviceInfo : null;
    }

    public override async UniTask Refresh()
    {
        await base.Refresh();
        // After the refresh it logs the usable count and warns when it falls back to device 0.
        var usable = UsableOutputCount;
        ZContexts.Information(Log, "[NATIVE-STARTUP] output devices {count}", usable);
        if (usable == 0 && !SilentOutput) ZContexts.Warning(Log, "[BASS] Speaker: no output device; using No sound processing device");
    }

    public override async UniTask Update(bool refresh)
    {
        await base.Update(refresh);
    }

    public void PipeAudio(float[] data, int numChannels, int sampleRate)
    {
        throw new System.NotImplementedException(nameof(PipeAudio));
    }
}
