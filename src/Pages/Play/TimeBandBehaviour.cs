/*
 * Drives the timing band drawn around the playhead and its beat flash. OnBeat shows the beat line
 * at full alpha and starts a countdown of one quarter note. Update then fades the line linearly
 * each frame and hides it once the countdown drops below zero. UpdateStyles separately sets the
 * band's extent and end colors.
 */
using Veldetro.Core.Songs.Scores.Changes;
using UnityEngine;

namespace Pages.Play
{
    /// <summary>
    /// Timing band around the playhead: spans ±(grading window *
    /// milliBeatScale), colored early to late, and pulses each beat.
    /// </summary>
    public class TimeBandBehaviour : Lib.Behaviours.TuneBehaviour
    {
        public const float OffsetPx = 2048;

        public LineRenderer fullBandRenderer;
        public LineRenderer earlyBandRenderer;
        public LineRenderer lateBandRenderer;
        public LineRenderer preciseBandRenderer;
        public LineRenderer beatRenderer;

        private float _beatTimeTotal;
        private float _beatTimeRemaining;

        private float previousAlpha;
        private const float MaxAlpha = 0.5f;

        private void ChangeBeatAlpha ( float alpha )
        {
            // Changes of 0.01 or less are skipped, so the gradient is not reassigned every frame
            // for invisible steps.
            if ( Mathf.Abs ( previousAlpha - alpha ) <= 0.01f ) return;

            previousAlpha = alpha;

            var gradient = beatRenderer.colorGradient;
            var colorKeys = gradient.alphaKeys;

            // Only the first alpha key is changed; other keys keep their values.
            colorKeys[0].alpha = alpha;

            gradient.alphaKeys = colorKeys;
            beatRenderer.colorGradient = gradient;
        }

        void Update ( )
        {
            // A negative countdown means the flash has ended and the line is already hidden.
            if ( _beatTimeRemaining < 0 )
            {
                return;
            }

            // Alpha falls linearly with the remaining time, so half a beat left gives 0.5 * 0.5 =
            // 0.25.
            ChangeBeatAlpha ( MaxAlpha * _beatTimeRemaining / _beatTimeTotal );
            _beatTimeRemaining -= Time.deltaTime;
            if ( _beatTimeRemaining < 0 )
            {
                beatRenderer.gameObject.SetActive ( false );
            }
        }

        public void OnBeat ( ScoreTempo tempo )
        {
            // Total and remaining both start at the quarter-note duration, so each beat restarts
            // the fade even if the previous one has not finished.
            _beatTimeRemaining = _beatTimeTotal = (float) tempo.TimePerQuarterNote / 1f;
            ChangeBeatAlpha ( MaxAlpha );
            beatRenderer.gameObject.SetActive ( true );
        }

        /// <summary>
        /// Sizes the band to the grading window scaled by milliBeatScale and
        /// colors its ends with the early and late timing colors.
        /// </summary>
        public void UpdateStyles ( long gradingWindowPrecision, float milliBeatScale )
        {
            // The band is centered on zero and extends halfWindow each way, so precision 40 at
            // scale 0.5 spans -20 to 20.
            var halfWindow = gradingWindowPrecision * milliBeatScale;
            fullBandRenderer.SetPosition ( 0, new Vector3 ( 0, -halfWindow, 0 ) );
            fullBandRenderer.SetPosition ( 1, new Vector3 ( 0, halfWindow, 0 ) );

            var gradient = fullBandRenderer.colorGradient;
            var colorKeys = gradient.colorKeys;
            // Keys 0 and 2 take the early and late colors, so the gradient needs at least three
            // color keys. The middle key keeps its color.
            colorKeys[0].color = Lib.Utils.Colors.ToUnityColor ( Veldetro.Core.Themes.TuneColors.TimingEarly.Dark );
            colorKeys[2].color = Lib.Utils.Colors.ToUnityColor ( Veldetro.Core.Themes.TuneColors.TimingLate.Dark );
            gradient.colorKeys = colorKeys;
            fullBandRenderer.colorGradient = gradient;
        }
    }
}
