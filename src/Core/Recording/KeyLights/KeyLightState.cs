using System;
using System.Collections.Generic;
using System.Linq;
using Veldetro.Core.Tools;

namespace Veldetro.Core.Recording.KeyLights
    {
    /// <summary>
    /// Which keys this lights, and the bytes to make it so.
    ///
    /// Moves the lit set toward the next guide, clears it, and trims a chord the
    /// keyboard cannot show - nothing else; it never stages input or steers the lesson.
    /// </summary>
    public sealed class KeyLightState
        {
        /// <summary>What is lit now, pitch to color velocity.</summary>
        readonly Dictionary<byte, byte> _lit = new();
        /// <summary>
        /// The last guide shown, kept so an expiry can relight it.
        /// </summary>
        KeyGuide? _wanted;
        /// <summary>
        /// Negative infinity makes the first ping due at once.
        /// </summary>
        double _lastPing = double.NegativeInfinity;

        /// <summary>The setup this state lights for; fixed for the state's lifetime.</summary>
        public KeyLightSettings Settings { get; }

        /// <summary>The profile the settings name, held so callers need not look it up again.</summary>
        public KeyLightProfile Profile { get; }

        /// <summary>Starts an off state for a setup; it must be on (a profile and an output).</summary>
        public KeyLightState( KeyLightSettings settings )
            {
            // A private normalized copy, so later edits to the caller's draft cannot change what
            // this state sends.
            Settings = settings.Copy().Normalized();
            // A setup that normalizes to off has no profile and is refused here, not at the first
            // send.
            Profile = Settings.ProfileInfo ?? throw new ArgumentException( "Key lights are off", nameof( settings ) );
            }

        /// <summary>The epoch of the latest guide shown; older guides are ignored.</summary>
        public long Epoch { get; private set; }

        /// <summary>Everything lit right now.</summary>
        public IReadOnlyCollection<byte> Lit => _lit.Keys;

        /// <summary>Expected notes this keyboard's light limit could not show.</summary>
        public int Hidden { get; private set; }

        /// <summary>Expected notes this keyboard's range cannot show.</summary>
        public int OutOfRange { get; private set; }

        /// <summary>
        /// A shared empty result for the paths that send nothing.
        /// </summary>
        static readonly IReadOnlyList<byte[]> None = Array.Empty<byte[]>();

        /// <summary>Whether anything cannot be shown, named without alarming anyone.</summary>
        public bool IsPartial => Hidden > 0 || OutOfRange > 0;

        /// <summary>
        /// Moves the lights to a guide: keys no longer wanted are put out first, then
        /// new or recolored keys are lit. A guide older than the last one shown
        /// changes nothing.
        /// </summary>
        public IReadOnlyList<byte[]> Show( KeyGuide guide, double now )
            {
            // Equal epochs are accepted, so re-showing the current guide (as after expiry) still
            // works.
            if ( guide.Epoch < Epoch ) return None;
            Epoch = guide.Epoch;
            _wanted = guide;
            var frames = new List<byte[]>();
            // Expiry runs before the diff, so after expiry every target key counts as new and gets
            // relit.
            ExpireIfDue( now );
            Dictionary<byte, byte> target = Select( guide );

            // Put out first: off before on, lowest pitch first, so replay is exact.
            foreach ( byte pitch in _lit.Keys.Where( p => !target.ContainsKey( p ) ).OrderBy( p => p ).ToList() )
                {
                frames.Add( KeyLightEncoder.LightOff( Settings, pitch ) );
                _lit.Remove( pitch );
                }
            // A key already lit in a different color is sent again as LightOn, which recolors it
            // in place.
            List<KeyValuePair<byte, byte>> lighting = target.Where( t => !_lit.TryGetValue( t.Key, out byte color ) || color != t.Value ).ToList();
            // A ping goes ahead of any new light, and with keys already lit whenever
            // the keep-alive is due.
            if ( lighting.Count > 0 || ( _lit.Count > 0 && PingDue( now ) ) ) AddPing( frames, now );
            foreach ( KeyValuePair<byte, byte> expected in lighting )
                {
                frames.Add( KeyLightEncoder.LightOn( Settings, expected.Key, expected.Value ) );
                _lit[expected.Key] = expected.Value;
                }
            return frames;
            }

        /// <summary>
        /// Anything due at this instant: the keep-alive, and the expiry. After an
        /// expiry the lit set is empty, so the last guide is shown again.
        /// </summary>
        public IReadOnlyList<byte[]> Tick( double now )
            {
            // Profiles without keep-alive never need ticking, and with nothing lit there is
            // nothing to keep alive or expire.
            if ( Profile.KeepAliveSeconds <= 0 || _lit.Count == 0 ) return None;
            if ( ExpireIfDue( now ) )
                {
                // Show is called with the same guide, so its epoch passes the staleness check.
                return _wanted is { } wanted ? Show( wanted, now ) : None;
                }
            if ( !PingDue( now ) ) return None;
            var frames = new List<byte[]>();
            AddPing( frames, now );
            return frames;
            }

        /// <summary>Every lit key off and forgotten, along with the last guide and the partial counts.</summary>
        public IReadOnlyList<byte[]> Clear()
        {
            _wanted = null;
            // Lowest pitch first, matching Show, so the output bytes are repeatable.
            var frames = _lit.Keys.OrderBy( p => p ).Select( p => KeyLightEncoder.LightOff( Settings, p ) ).ToList();
            _lit.Clear();
            Hidden = OutOfRange = 0;
            return frames;
        }

        /// <summary>Drops the lit set and its pending plan without sending a byte - the keyboard already let go.</summary>
        public void Forget()
            {
            _lit.Clear();
            _wanted = null;
            _lastPing = double.NegativeInfinity;
            }

        /// <summary>
        /// The frames that bring the keyboard back to this state's view: every key in
        /// the range off first, then the current guide. A frame that failed has unknown
        /// fate, so this off-everything is how a fault always ends.
        /// </summary>
        public IReadOnlyList<byte[]> Resync( KeyGuide? current, double now )
            {
            var frames = new List<byte[]>();
            // This covers the whole range rather than just the tracked set, because after a
            // failure the tracked set cannot be trusted. The 127 cap keeps the byte cast within
            // MIDI.
            for ( int pitch = Settings.Low; pitch <= Settings.High && pitch <= 127; pitch++ ) frames.Add( KeyLightEncoder.LightOff( Settings, (byte) pitch ) );
            _lit.Clear();
            _wanted = null;
            _lastPing = double.NegativeInfinity;
            // The ping time was reset above, so a keep-alive profile pings before relighting.
            if ( current is { IsEmpty: false } guide ) frames.AddRange( Show( guide, now ) );
            return frames;
            }

        /// <summary>
        /// A three-note chord the setup can show, for proving the cabling without the
        /// lesson: C4 if the setup holds it, else the first C inside it.
        /// </summary>
        public static KeyGuide TestGuide( KeyLightSettings settings, long epoch )
            {
            int start = settings.Low;
            int limit = Math.Min( 127, settings.High );
            // C4 (60) is used only if the G above it (67) also fits.
            int root = start <= 60 && 67 <= limit ? 60 : -1;
            // Otherwise the lowest C whose fifth still fits; if none does, the guide is empty and
            // nothing lights.
            for ( int pitch = start; root < 0 && pitch + 7 <= limit; pitch++ ) { if ( pitch % 12 == 0 ) root = pitch; }
            if ( root < 0 ) return KeyGuide.Empty( epoch );
            return new KeyGuide( epoch, new[]
                {
                new GuideKey( (byte) root, KeyHand.Unknown, 0, 0, false ),
                new GuideKey( (byte) ( root + 4 ), KeyHand.Unknown, 0, 0, false ),
                new GuideKey( (byte) ( root + 7 ), KeyHand.Unknown, 0, 0, false ),
                } );
            }

        /// <summary>
        /// Pitch to velocity for the keys to light, capped at the profile's MaxLights; it also sets
        /// OutOfRange and Hidden as side effects.
        /// </summary>
        Dictionary<byte, byte> Select( KeyGuide guide )
            {
            List<GuideKey> reachable = guide.Keys.Where( k => k.Pitch >= Settings.Low && k.Pitch <= Settings.High ).ToList();
            // Counts distinct pitches, so a pitch listed twice in the guide is not counted as two
            // misses.
            OutOfRange = guide.Keys.Select( k => k.Pitch ).Distinct().Count() - reachable.Select( k => k.Pitch ).Distinct().Count();

            // The same order on any machine state: unplayed ahead of played, then
            // order, hand and pitch - timing is deliberately absent.
            List<GuideKey> shown = reachable
                .OrderBy( k => k.Played ? 1 : 0 ).ThenBy( k => k.Order ).ThenBy( k => StaffOrder( k.Hand ) ).ThenBy( k => k.Pitch )
                .GroupBy( k => k.Pitch ).Select( g => g.First() )
                .OrderBy( k => k.Played ? 1 : 0 ).ThenBy( k => k.Order ).ThenBy( k => StaffOrder( k.Hand ) ).ThenBy( k => k.Pitch )
                .ToList();
            // With a cap of 4 and 6 distinct reachable pitches, Hidden is 2 and the first four in
            // this order are lit.
            Hidden = Math.Max( 0, shown.Count - Profile.MaxLights );
            var result = new Dictionary<byte, byte>();
            foreach ( GuideKey key in shown.Take( Profile.MaxLights ) ) result[key.Pitch] = KeyLightEncoder.VelocityFor( Settings, key );
            return result;
            }

        /// <summary>
        /// Right hand before left before unknown, used only as a tiebreak.
        /// </summary>
        static int StaffOrder( KeyHand hand ) => hand switch { KeyHand.Right => 0, KeyHand.Left => 1, _ => 2 };

        /// <summary>Whether the keep-alive is due right now.</summary>
        bool PingDue( double now ) => Profile.KeepAliveSeconds > 0 && now - _lastPing >= Profile.KeepAliveSeconds;

        /// <summary>Adds the liveness ping when the profile has one, recording when it went.</summary>
        void AddPing( List<byte[]> frames, double now )
            {
            var ping = KeyLightEncoder.Ping( Settings );
            if ( ping is null ) return;

            frames.Add( ping );
            _lastPing = now;
            }

        /// <summary>
        /// Forgets the lit set once the expiry has passed since the last ping: the
        /// keyboard has put those keys out, so they must be lit again.
        /// </summary>
        bool ExpireIfDue( double now )
            {
            // A strict greater-than, so at exactly ExpirySeconds since the last ping (0.5 s on
            // Casio, pinged every 0.25 s) the keys are still taken as lit.
            if ( Profile.ExpirySeconds <= 0 || _lit.Count == 0 || now - _lastPing <= Profile.ExpirySeconds ) return false;
            _lit.Clear();

            return true;
            }
        }
    }
