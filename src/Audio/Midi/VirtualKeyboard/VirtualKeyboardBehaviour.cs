/*
 * Builds a row of octave prefabs across the full octave range and highlights the keys that match
 * requested pitches.
 */
using System.Collections.Generic;
using System.Linq;
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using UnityEngine;
using UnityEngine.Events;

namespace Audio.Midi.VirtualKeyboard
{
    public class VirtualKeyboardBehaviour : TuneBehaviour
    {
        public List<VirtualOctaveBehaviour> Octaves { get; } = new();

        [SerializeField] private VirtualOctaveBehaviour _octavePrefab;

        public readonly UnityEvent<NotePitch> Pressed = new();
        public readonly UnityEvent<NotePitch> Released = new();

        public void ShowNotes(params NotePitch[] pitches)
        {
            // An empty call hides the keyboard, and the loop below still clears every highlight.
            gameObject.SetActive(pitches.Any());

            // Matching uses semitone numbers, so differently spelled pitches with the same
            // semitone highlight the same key.
            var semitones = pitches.Select(p => p.ToSemitoneNumber()).ToList();

            foreach (var octave in Octaves)
            {
                foreach (var key in octave.keys)
                    key.IsHighlighted = semitones.Contains(key.Pitch.ToSemitoneNumber());
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void Awake()
        {
            SpawnOctaves();
        }

        private void SpawnOctaves()
        {
            // Spans from the lowest to the highest octave number inclusive, in rising order.
            var octaveCount = Octave.Highest.Number;
            var transform = Vector3.zero;

            for (var i = Octave.Lowest.Number; i <= octaveCount; i++)
            {
                // The local "transform" is a position and shadows the component's transform, so
                // base.transform is named for the parent.
                var octave = Instantiate(_octavePrefab, transform, Quaternion.identity, base.transform);
                octave.transform.localPosition = transform;
                octave.name = $"Octave_{i}";
                octave.OctaveNum = (ushort)i;

                Octaves.Add(octave);
                // Each octave sits 3.15 units right of the previous one, so the third octave
                // spawned sits at x = 6.3.
                transform.x += 3.15f;
            }
        }
    }
}
