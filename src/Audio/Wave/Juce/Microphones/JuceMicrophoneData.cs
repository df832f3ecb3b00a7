/*
 * Juce device data that adds the names of the device's input channels.
 */
using System.Collections.Generic;

namespace Audio.Wave.Juce.Microphones;

public class JuceMicrophoneData : JuceDeviceData
{
    public List<string> InputChannels { get; set; }
}
