using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Synths.Dx7
{
    /// <summary>
    /// A pane of the editor: a group of controls under one heading. <c>Operator</c> is 0 for the
    /// voice-wide controls, otherwise the operator they stand for.
    /// </summary>
    public sealed class Dx7ControlGroup
    {
        public string Title { get; }
        public int Operator { get; }
        public IReadOnlyList<Dx7Parameter> Parameters { get; }

        internal Dx7ControlGroup(string title, int op, IReadOnlyList<Dx7Parameter> parameters)
        {
            Title = title;
            Operator = op;
            Parameters = parameters;
        }
    }

    /// <summary>
    /// One operator's place in the routing diagram: the column and row the graphic puts it on, and
    /// whether it is a carrier.
    /// </summary>
    public readonly struct Dx7OperatorNode
    {
        public int Operator { get; }
        public int Column { get; }
        public int Row { get; }
        public bool IsCarrier { get; }

        public Dx7OperatorNode(int op, int column, int row, bool carrier)
        {
            Operator = op;
            Column = column;
            Row = row;
            IsCarrier = carrier;
        }
    }

    /// <summary>
    /// The DX7 editor's state: the loaded voices, which one is being played, and the edits made to it.
    /// </summary>
    public sealed class Dx7EditorState
    {
        private readonly List<Dx7Voice> _cartridge;

        public const string ReadOnlyProblem =
            "This sound is read-only. Rename and customize it to make your own copy.";

        /// <summary>The longest name a sound may have.</summary>
        public const int MaxNameLength = 128;

        /// <summary>Exports are <c>.syx</c>: MIDI System Exclusive, the format the synthesizer itself used.</summary>
        public const string FileAccept = ".syx";

        public const string ExportContentType = "application/octet-stream";

        public const string TooLargeProblem = "A DX7 file is at most 1 MiB.";

        public IReadOnlyList<Dx7Voice> Cartridge => _cartridge;

        public int Selected { get; private set; }

        /// <summary>The voice the open card was saved with, which is what the dirty dot and Reset are taken against.</summary>
        public Dx7Voice Source { get; private set; }

        /// <summary>The voice being played now.</summary>
        public Dx7Voice Voice { get; private set; }

        public bool ReadOnly { get; private set; }

        /// <summary>The name the card shows: the opened title while reading, the player's choice once customized.</summary>
        public string Name { get; private set; }

        /// <summary>The title the sound was opened under, which customizing may not take.</summary>
        public string SourceName { get; }

        /// <summary>
        /// Compares the playing voice with the one last saved or selected, so it clears again when
        /// an edit is undone by hand.
        /// </summary>
        public bool Dirty => !Voice.Equals(Source);

        // Parameter values changed since the host was last brought up to date, by byte index.
        private readonly Dictionary<int, int> _pending = new();

        // Whether the next take should replace the whole voice. A fresh state starts that way: the
        // host has never been told this voice, so it cannot be sent as a difference from anything.
        private bool _reload = true;

        private Dx7EditorState(List<Dx7Voice> cartridge, int selected, bool readOnly, string name)
        {
            _cartridge = cartridge;
            Selected = selected;
            // Source and Voice start as the same voice, so a fresh state is never dirty.
            Source = Voice = cartridge[selected];
            ReadOnly = readOnly;
            Name = SourceName = name;
        }

        /// <summary>
        /// A fresh card: the INIT VOICE followed by the starter voices, with the given one selected
        /// and open to edit.
        /// </summary>
        public static Dx7EditorState Create(int starter = 0)
        {
            var cartridge = new List<Dx7Voice> { Dx7Voices.Init };
            cartridge.AddRange(Dx7Voices.Starters);
            // Index 0 is the INIT VOICE; starters follow from index 1.
            if (starter < 0 || starter >= cartridge.Count)
                throw new ArgumentOutOfRangeException(nameof(starter));
            return new Dx7EditorState(cartridge, starter, readOnly: false,
                name: TitleCase(cartridge[starter].Name));
        }

        /// <summary>
        /// A sound opened from its voices. It is read-only unless it is <c>owned</c>; the voices are
        /// copied either way.
        /// </summary>
        public static Dx7EditorState Open(IReadOnlyList<Dx7Voice> voices, int selected, string name, bool owned)
        {
            if (voices is null || voices.Count == 0)
                throw new ArgumentException("a DX7 sound needs at least one voice", nameof(voices));
            if (selected < 0 || selected >= voices.Count)
                throw new ArgumentOutOfRangeException(nameof(selected));
            // The list is copied, so later edits to the cartridge never reach the caller's list.
            return new Dx7EditorState(new List<Dx7Voice>(voices), selected, readOnly: !owned, name);
        }

        /// <summary>
        /// Loads a <c>.syx</c> file as a read-only sound named after the file, with its first voice
        /// selected. On failure the problem states what was wrong and the result is null.
        /// </summary>
        public static Dx7EditorState OpenFile(byte[] file, string fileName, out string problem)
        {
            try
            {
                var voices = Dx7Sysex.ReadVoices(file);
                problem = null;
                // A file's sound always opens read-only with its first voice selected; the player
                // must customize it before editing.
                return Open(voices, 0, FileTitle(fileName), owned: false);
            }
            catch (Dx7FormatException e)
            {
                // Only format problems become a message; any other exception still propagates to
                // the caller.
                problem = "This is not a DX7 voice file Calrotec can open. " + e.Message;
                return null;
            }
        }

        public void Select(int index)
        {
            if (index < 0 || index >= _cartridge.Count) throw new ArgumentOutOfRangeException(nameof(index));
            Selected = index;
            Source = Voice = _cartridge[index];
            // A different voice means the host gets the whole of it on the next take, and edits
            // pending from the old voice are dropped.
            Reload();
        }

        /// <summary>Sets one parameter, clamped to its range. False when the edit could not be taken at all.</summary>
        public bool Set(string id, int value)
        {
            var p = Dx7Parameter.Find(id);
            // An unknown id and a read-only sound are the only refusals; out-of-range values are
            // clamped, not refused.
            if (p is null || ReadOnly) return false;
            int clamped = Math.Max(0, Math.Min(p.Max, value));
            // A value that is already set counts as taken, but is not queued for the host.
            if (Voice.Get(p) == clamped) return true;
            Voice = Voice.With(p, clamped);
            // The cartridge keeps the edited voice too, so selecting away and back or exporting
            // the bank keeps the edit.
            _cartridge[Selected] = Voice;
            // Keyed by byte index, so several edits to one parameter before a take send only the
            // last value.
            _pending[p.Index] = clamped;
            return true;
        }

        /// <summary>Renames the voice, which being one of its bytes saves, plays and exports along with the rest.</summary>
        public string SetVoiceName(string name)
        {
            if (ReadOnly) return ReadOnlyProblem;
            try
            {
                // The cartridge and host are only changed when the rename succeeds; a rejected
                // name leaves everything as it was.
                Voice = Voice.WithName(name);
            }
            catch (ArgumentException e)
            {
                return e.Message;
            }
            _cartridge[Selected] = Voice;
            // The name is not one of the listed parameters, so the host is given the whole voice
            // rather than a difference.
            Reload();
            return null;
        }

        public void Reset()
        {
            Voice = Source;
            // Reset works even when read-only, and does not clear Dirty for saved edits: Source is
            // kept as is.
            _cartridge[Selected] = Source;
            Reload();
        }

        /// <summary>The current voice is now the saved one.</summary>
        public void MarkSaved() => Source = Voice;

        /// <summary>
        /// Turns a read-only view into a sound of the player's own under the given name, which must be
        /// neither empty, too long, nor the name it was opened under.
        /// </summary>
        public string Customize(string name)
        {
            var chosen = (name ?? "").Trim();
            if (chosen.Length == 0) return "Name your copy.";
            if (chosen.Length > MaxNameLength)
                return $"A name is at most {MaxNameLength} characters.";
            // The comparison ignores case and surrounding spaces, so "Brass " is refused for a
            // sound opened as "brass".
            if (string.Equals(chosen, SourceName.Trim(), StringComparison.OrdinalIgnoreCase))
                return $"Choose a name different from \"{SourceName}\".";
            Name = chosen;
            ReadOnly = false;
            return null;
        }

        /// <summary>
        /// Everything changed since the last take, in parameter order, and whether the host should
        /// take the whole voice instead, as it must after opening, selecting, renaming or resetting.
        /// </summary>
        public IReadOnlyList<(Dx7Parameter Parameter, int Value)> TakeChanges(out bool reload)
        {
            reload = _reload;
            _reload = false;
            var changes = new List<(Dx7Parameter, int)>();
            // On a reload the pending edits are dropped, because the whole voice already carries
            // them.
            if (!reload)
            {
                // Walking All rather than the dictionary gives changes in parameter order,
                // whatever order they were made in.
                foreach (var p in Dx7Parameter.All)
                {
                    if (_pending.TryGetValue(p.Index, out int value)) changes.Add((p, value));
                }
            }
            _pending.Clear();
            return changes;
        }

        private void Reload()
        {
            _pending.Clear();
            _reload = true;
        }

        // MARK: - Export

        /// <summary>The open voice as a one-voice DX7 file.</summary>
        public byte[] ExportVoice() => Dx7Sysex.WriteSingle(Voice);

        /// <summary>
        /// The 32-voice page the open voice is on, as a DX7 cartridge file. Shorter than 32 only when
        /// that page is.
        /// </summary>
        public byte[] ExportCartridge()
        {
            // The page of 32 holding the selected voice: selecting 37 exports voices 32 to 63, or
            // fewer if the cartridge ends sooner.
            int first = (Selected / 32) * 32;
            int count = Math.Min(32, _cartridge.Count - first);
            return Dx7Sysex.WriteBank(_cartridge.GetRange(first, count));
        }

        /// <summary>
        /// The name a file exports under: the sound's name in lower case with every other character
        /// turned into a hyphen.
        /// </summary>
        public string ExportFileName(bool cartridge)
        {
            var slug = new System.Text.StringBuilder();
            foreach (char c in Name)
                slug.Append(char.IsLetterOrDigit(c) ? char.ToLowerInvariant(c) : '-');
            // Edge hyphens are removed but runs inside are kept, so "Fm  Brass!" gives
            // "fm--brass".
            var trimmed = slug.ToString().Trim('-');
            // A name with no letters or digits exports as "dx7.syx", or "dx7-cartridge.syx".
            return $"{(trimmed.Length == 0 ? "dx7" : trimmed)}{(cartridge ? "-cartridge" : "")}{FileAccept}";
        }

        // MARK: - The controls

        /// <summary>The names an operator's fields are in within its pane, whichever pane it is in.</summary>
        private static readonly string[] OperatorOrder =
            { "oscMode", "coarse", "fine", "detune", "outputLevel", "velocitySens", "ampModSens",
              "rateScaling", "egRate1", "egRate2", "egRate3", "egRate4", "egLevel1", "egLevel2",
              "egLevel3", "egLevel4", "breakPoint", "leftDepth", "rightDepth", "leftCurve", "rightCurve" };

        /// <summary>
        /// The editor's panes: the voice, the LFO and the pitch envelope, then each operator in its
        /// own pane.
        /// </summary>
        public static readonly IReadOnlyList<Dx7ControlGroup> Groups = BuildGroups();

        private static Dx7ControlGroup[] BuildGroups()
        {
            var groups = new List<Dx7ControlGroup>
            {
                Group("Voice", 0, "algorithm", "feedback", "oscKeySync", "transpose"),
                Group("LFO", 0, "lfoWave", "lfoSpeed", "lfoDelay", "lfoPitchDepth", "lfoAmpDepth",
                      "lfoSync", "pitchModSens"),
                Group("Pitch envelope", 0, "pitchEgRate1", "pitchEgRate2", "pitchEgRate3", "pitchEgRate4",
                      "pitchEgLevel1", "pitchEgLevel2", "pitchEgLevel3", "pitchEgLevel4"),
            };
            for (int op = 1; op <= 6; op++)
            {
                var ids = new string[OperatorOrder.Length];
                for (int i = 0; i < ids.Length; i++) ids[i] = $"op{op}.{OperatorOrder[i]}";
                groups.Add(Group($"Operator {op}", op, ids));
            }
            return groups.ToArray();
        }

        private static Dx7ControlGroup Group(string title, int op, params string[] ids)
        {
            var parameters = new List<Dx7Parameter>();
            foreach (string id in ids)
            {
                // A misspelt id fails as soon as the panes are first built, not when the pane is
                // drawn.
                parameters.Add(Dx7Parameter.Find(id)
                    ?? throw new InvalidOperationException(id));
            }
            return new Dx7ControlGroup(title, op, parameters);
        }

        private static readonly string[] OscModes = { "Ratio", "Fixed" };
        private static readonly string[] OnOff = { "Off", "On" };

        /// <summary>
        /// The named values of a parameter, keyed by its field name, or <c>null</c> for a value that
        /// is just a number.
        /// </summary>
        public static IReadOnlyList<string> Choices(Dx7Parameter p)
        {
            string field = Field(p);
            if (field == "oscMode") return OscModes;
            if (field == "leftCurve" || field == "rightCurve") return Dx7Parameter.Curves;
            if (field == "lfoWave") return Dx7Parameter.LfoWaves;
            if (field == "oscKeySync" || field == "lfoSync") return OnOff;
            return null;
        }

        /// <summary>The name a parameter goes by within its operator, whatever the operator's number.</summary>
        private static string Field(Dx7Parameter p)
        {
            if (p.Operator == 0) return p.Id;
            return p.Id.Substring(p.Id.IndexOf('.') + 1);
        }

        public static string Format(Dx7Parameter p, int value)
        {
            var choices = Choices(p);
            // Takes value as an index into the names, so it relies on the value already being
            // within the parameter's range.
            if (choices is not null) return choices[value];

            switch (Field(p))
            {
                case "transpose":
                    // Stored 0 to 48 shows as C1 to C5, with 24 being C3, no transpose.
                    return NoteNames[value % 12] + (value / 12 + 1).ToString();
                case "breakPoint":
                    // Stored 0 is shown as A-1: the value is moved up 9 semitones so C falls on
                    // multiples of 12; 39 becomes 48, C3.
                    int note = value + 9;
                    return NoteNames[note % 12] + (note / 12 - 1);
                case "detune":
                    // Stored 0 to 14 around a middle of 7: 3 shows as −4 and 10 as +3.
                    return value == 7 ? "0" : (value > 7 ? "+" : "−") + Math.Abs(value - 7);
                default:
                    return (value + p.DisplayOffset).ToString();
            }
        }

        /// <summary>An operator's frequency readout: in hertz when fixed, otherwise as a ratio.</summary>
        public static string Frequency(Dx7Voice voice, int op)
        {
            int offset = Dx7Parameter.OperatorOffset(op);
            int coarse = voice[offset + 18];
            int fine = voice[offset + 19];

            // Byte 17 is the oscillator mode, 1 being fixed.
            if (voice[offset + 17] == 1)
            {
                // Coarse's low two bits pick 1, 10, 100 or 1000 Hz, and fine multiplies by up to
                // nearly ten: coarse 1, fine 50 gives about 31.623 Hz.
                double hz = Math.Pow(10, coarse & 3) * Math.Pow(10, fine / 100.0);
                return (hz < 100 ? hz.ToString("0.000") : hz.ToString("0.0")) + " Hz";
            }

            // Coarse 0 stands for a ratio of 0.5; coarse 2, fine 50 gives 3.00.
            double ratio = (coarse == 0 ? 0.5 : coarse) * (1 + fine / 100.0);
            return ratio.ToString("0.00");
        }

        // MARK: - The shape, left to right

        /// <summary>
        /// The shape of an operator's envelope, or of the pitch envelope for operator 0: its four
        /// levels in time order with a held point after the third, each point on a 0 to 1 scale.
        ///
        /// A segment takes longer the lower its rate and the further its level travels.
        /// </summary>
        public static IReadOnlyList<(double X, double Level)> EnvelopeShape(Dx7Voice voice, int op)
        {
            // The pitch envelope has its rates and levels in the voice-wide bytes.
            int offset = op == 0 ? Dx7Parameter.GlobalOffset : Dx7Parameter.OperatorOffset(op);
            var rates = new int[4];
            var levels = new int[4];
            for (int i = 0; i < 4; i++)
            {
                rates[i] = voice[offset + i];
                levels[i] = voice[offset + 4 + i];
            }

            // Each segment's length: a fast segment is short, and one that travels far is slower than
            // one that only takes a small step.
            var spanOf = new double[4];
            // Starting at 0.6 sets aside room for the hold, so the total holds the four segments
            // and the hold together.
            double held = 0.6;                      // room for the sustain hold

            // The first segment starts from level 4, where the envelope rests before a key.
            int from = levels[3];
            for (int i = 0; i < 4; i++)
            {
                double speed = 1 - rates[i] / 100.0;
                // Each span is at least 0.05; rate 0 moving 0 to 99 takes 0.05 + 1 × 1.2 = 1.25,
                // rate 99 about 0.05.
                spanOf[i] = 0.05 + speed * speed * (0.2 + Math.Abs(levels[i] - from) / 99.0);
                held += spanOf[i];
                from = levels[i];
            }

            var points = new List<(double X, double Level)> { (0, levels[3] / 99.0) };

            double d = 0;
            for (int i = 0; i < 4; i++)
            {
                // Dividing by the total puts the final point at exactly 1.
                d += spanOf[i] / held;
                points.Add((d, levels[i] / 99.0));
                if (i == 2)                          // the sustain hold
                {
                    d += 0.6 / held;
                    points.Add((d, levels[2] / 99.0));
                }
            }
            return points;
        }

        // MARK: - The routing, in its columns and rows

        /// <summary>
        /// The six operators placed on a grid: the row is how far above a carrier an operator sits,
        /// and the columns are handed out from each carrier up through what modulates it.
        /// </summary>
        public static IReadOnlyList<Dx7OperatorNode> Layout(Dx7Algorithm algorithm)
        {
            // Indexed by operator number 1 to 6, with -1 for not placed yet; index 0 is unused.
            var column = new int[7];
            for (int i = 0; i < 7; i++) column[i] = -1;

            // Each carrier not yet placed starts at the next free column.
            int next = 0;
            foreach (int carrier in algorithm.Carriers)
            {
                // A carrier already placed through another carrier's modulators keeps that column.
                if (column[carrier] < 0) next = Place(algorithm, carrier, next, next, column);
            }

            var nodes = new List<Dx7OperatorNode>();
            for (int op = 1; op <= 6; op++)
            {
                // The row is the longest path down through what this operator modulates, so a carrier
                // is on the bottom row and everything feeding it from above is on the row over theirs.
                nodes.Add(new Dx7OperatorNode(op, column[op], Depth(algorithm, op),
                                              algorithm.Carriers.Contains(op)));
            }
            return nodes;
        }

        /// <summary>
        /// Recursion ends because Modulations comes from a replay where an operator only reads from
        /// operators placed before it, so there is no cycle; feedback is held apart and not
        /// followed.
        /// </summary>
        private static int Depth(Dx7Algorithm algorithm, int op)
        {
            int depth = 0;
            foreach (var (from, into) in algorithm.Modulations)
            {
                if (from == op) depth = Math.Max(depth, Depth(algorithm, into) + 1);
            }
            return depth;
        }

        private static int Place(Dx7Algorithm algorithm, int op, int col, int next, int[] column)
        {
            column[op] = col;
            // next is always past every column handed out so far, including in nested calls.
            next = Math.Max(next, col + 1);

            bool first = true;
            foreach (var (from, into) in algorithm.Modulations)
            {
                // An operator that modulates two others is placed under the first one reached
                // only.
                if (into != op || column[from] >= 0) continue;
                // The first operator in underneath keeps the column; the rest each get the next free
                // column.
                next = Place(algorithm, from, first ? col : next, next, column);
                first = false;
            }
            return next;
        }

        /// <summary>"FM STACK BRASS2" is shown as "Fm Stack Brass2".</summary>
        private static string TitleCase(string voiceName)
        {
            // Only a space starts a word: "BRASS-2" becomes "Brass-2".
            var chars = voiceName.ToLowerInvariant().ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (i == 0 || chars[i - 1] == ' ') chars[i] = char.ToUpperInvariant(chars[i]);
            }
            return new string(chars);
        }

        /// <summary>
        /// The name a file opens under: its filename without folders or the extension, trimmed and cut
        /// to the name limit.
        /// </summary>
        private static string FileTitle(string fileName)
        {
            string name = fileName ?? "";
            int slash = Math.Max(name.LastIndexOf('/'), name.LastIndexOf('\\'));
            if (slash >= 0) name = name.Substring(slash + 1);
            int dot = name.LastIndexOf('.');
            // A dot in first place is not taken as an extension, so ".syx" keeps its whole name.
            if (dot > 0) name = name.Substring(0, dot);
            name = name.Trim();
            if (name.Length > MaxNameLength) name = name.Substring(0, MaxNameLength);
            // An empty or missing name opens as "DX7 cartridge".
            return name.Length == 0 ? "DX7 cartridge" : name;
        }

        private static readonly string[] NoteNames =
            { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
    }
}
