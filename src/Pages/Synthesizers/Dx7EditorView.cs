/*
 * A UI Toolkit element that edits one DX7 voice held in a Dx7EditorState and reports every
 * accepted change through StateChanged. Build throws away all children and recreates the toolbar,
 * name fields, algorithm diagram and one box per control group from the current State. Each
 * control writes through Set into State.Set, and Refresh then pushes the whole voice back onto
 * every control without notifying and repaints the envelope pictures. Relayout rebuilds the
 * diagram only when the algorithm number changes. Selecting, resetting, customizing and replacing
 * the state (Init, a starter, an opened .syx) all run Build and then Changed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Crosstales.FB;
using Pages.Admin;
using Veldetro.Core.Synths.Dx7;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Synthesizers
{
    /// The personal DX7 editor, which arranges its controls itself: the algorithm's six operators
    /// drawn in position with their carriers marked, each envelope under a picture of itself.
    public class Dx7EditorView : VisualElement
    {
        /// <summary>
        /// Swapped wholesale by Replace; listeners receive the new instance through StateChanged,
        /// so they should not keep the old one.
        /// </summary>
        public Dx7EditorState State { get; private set; }
        /// <summary>
        /// Not raised when State.Set rejects a value, because Set returns before Changed.
        /// </summary>
        public event System.Action<Dx7EditorState> StateChanged;

        /// <summary>
        /// One entry per parameter control: either Slider with its Readout, or Choice with the
        /// other two null; Refresh walks this list to put the voice back on screen.
        /// </summary>
        readonly List<(Dx7Parameter Parameter, BaseField<int> Slider, DropdownField Choice, Label Readout)> _controls = new();
        /// <summary>
        /// Keyed by operator number; only groups with an operator above zero get a frequency
        /// readout.
        /// </summary>
        readonly Dictionary<int, Label> _frequencies = new();
        /// <summary>
        /// Keyed by the group's Operator, so the pitch envelope's picture sits under whatever
        /// operator number its group carries.
        /// </summary>
        readonly Dictionary<int, VisualElement> _envelopes = new();
        VisualElement _diagram;
        Label _algorithmTitle, _problem;
        IReadOnlyList<Dx7OperatorNode> _layout = System.Array.Empty<Dx7OperatorNode>();
        /// <summary>
        /// -1 matches no algorithm number, so the next Relayout always lays the diagram out; Build
        /// sets it back to -1 because it creates a fresh, empty diagram element.
        /// </summary>
        int _layoutFor = -1;
        Button _reset;
        /// <summary>
        /// When false, the Init and Open .syx buttons and the read-only customize row are left out.
        /// </summary>
        readonly bool _allowReplace;

        // Colours the theme does not define. Ink is the line colour.
        static readonly Color Ink = new Color32(0x26, 0x24, 0x34, 0xff);
        static readonly Color Brand = new Color32(0x71, 0x37, 0x6f, 0xff);
        static readonly Color BrandPale = new Color32(0xf0, 0xe5, 0xef, 0xff);

        /// <summary>
        /// Pixel width and height of an operator box in the diagram; X, Y and the diagram size all
        /// derive from it.
        /// </summary>
        const int NodeSize = 28;
        const int Gap = 16;

        // The pitch envelope has no operator, so no readout, and is drawn with its emphasis
        // instead. The group is found by name rather than by a magic operator number.
        const string PitchEnvelope = "Pitch envelope";

        public Dx7EditorView(Dx7EditorState state, bool allowReplace = true)
        {
            State = state;
            _allowReplace = allowReplace;
            name = "dx7-editor";
            AddToClassList("dx7-editor");

            // Build ends in Refresh, so the controls, readouts and diagram are filled before the
            // element is shown.
            Build();
        }

        /// Rebuild everything: after loading, resetting, selecting or customizing a voice.
        void Build()
        {
            // The lists and dictionaries are cleared along with the children because they point at
            // the elements being discarded.
            Clear();
            _controls.Clear();
            _frequencies.Clear();
            _envelopes.Clear();

            var bar = Row();
            if (!State.ReadOnly)
            {
                // Index 0 is "Init" and the starters follow; the initial index -1 leaves nothing
                // selected, and the index is passed unchanged to Dx7EditorState.Create, as the
                // Init button passes 0.
                var starters = new DropdownField("Start from",
                    new[] { "Init" }.Concat(Dx7Voices.Starters.Select(v => v.Name)).ToList(), -1);
                starters.RegisterValueChangedCallback(_ =>
                {
                    // Guards the -1 index, so Create is only called for a real pick.
                    if (starters.index >= 0) Replace(Dx7EditorState.Create(starters.index));
                });
                bar.Add(starters);
            }
            // Shown numbered from 1, while the dropdown's index is the zero-based slot passed to
            // State.Select.
            var voices = new DropdownField("Voice",
                State.Cartridge.Select((v, i) => $"{i + 1}. {v.Name}").ToList(), State.Selected);
            voices.RegisterValueChangedCallback(_ =>
            {
                State.Select(voices.index);
                // A new voice changes every value, so the whole view is rebuilt rather than
                // refreshed.
                Build();
                Changed();
            });
            bar.Add(voices);
            if (_allowReplace)
            {
                bar.Add(Action("Init", () => Replace(Dx7EditorState.Create(0))));
                var openSyx = Action("Open .syx", OpenFile);
                openSyx.name = "dx7-open-syx";
                bar.Add(openSyx);
            }
            var exportVoice = Action("Export voice", () => Export(false));
            exportVoice.name = "dx7-export-voice";
            bar.Add(exportVoice);
            bar.Add(Action("Export cartridge", () => Export(true)));
            _reset = Action("Reset", () => { State.Reset(); Build(); Changed(); });
            // Enabled only while the state is dirty; Refresh keeps this in step after each edit.
            _reset.SetEnabled(State.Dirty);
            bar.Add(_reset);
            Add(bar);

            // A read-only state without _allowReplace gets neither the customize row nor the name
            // field.
            if (State.ReadOnly && _allowReplace)
            {
                // A catalogue voice cannot be changed in place, but the sound is here to be worked
                // on: with a name of their own it stops being part of the set and becomes the
                // learner's.
                var customise = Row();
                customise.Add(Text("This sound is read-only. Rename and customize it to make your own copy."));
                var copyName = new TextField("Name your copy") { maxLength = 128 };
                customise.Add(copyName);
                customise.Add(Action("Rename and customize", () =>
                {
                    // Customize returns a message on failure, shown without rebuilding; on success
                    // the view is rebuilt, since the state is no longer read-only. _problem is
                    // assigned further down, before any click can arrive.
                    if (State.Customize(copyName.value) is { } problem) _problem.text = problem;
                    else { Build(); Changed(); }
                }));
                Add(customise);
            }
            else if (!State.ReadOnly)
            {
                // This local shadows the element's own name property inside this block.
                var name = new TextField("Voice name") { maxLength = 10, value = State.Voice.Name };
                name.RegisterValueChangedCallback(e =>
                {
                    // A null from SetVoiceName clears the message; Changed is raised either way.
                    _problem.text = State.SetVoiceName(e.newValue) ?? "";
                    Changed();
                });
                Add(name);
            }

            _problem = Text("");
            _problem.AddToClassList("dx7-problem");
            Add(_problem);

            _algorithmTitle = Heading("");
            Add(_algorithmTitle);
            _diagram = new VisualElement { name = "dx7-diagram" };
            _diagram.generateVisualContent += DrawAlgorithm;
            Add(_diagram);
            // Forces Refresh's Relayout to populate the new diagram element.
            _layoutFor = -1;

            var grid = Row();
            foreach (var group in Dx7EditorState.Groups)
            {
                grid.Add(Group(group));
            }
            Add(grid);

            Refresh();
        }

        VisualElement Group(Dx7ControlGroup group)
        {
            var box = new VisualElement
            {
                name = "dx7-group",
                style = { width = 280, marginRight = Gap, marginBottom = Gap },
            };
            box.Add(Heading(group.Title));

            // Groups without an operator above zero get no frequency readout.
            if (group.Operator > 0)
            {
                var frequency = Text("");
                _frequencies[group.Operator] = frequency;
                box.Add(frequency);
            }
            // The pitch envelope has no operator, and so no readout of its own, but it gets the
            // envelope's picture in place of that readout.
            if (group.Operator > 0 || group.Title == PitchEnvelope)
            {
                // Copied to a local so the draw callback captures this group's operator.
                int op = group.Operator;
                var envelope = new VisualElement { style = { height = 40 } };
                envelope.generateVisualContent += ctx => DrawEnvelope(ctx, envelope, op);
                _envelopes[op] = envelope;
                box.Add(envelope);
            }
            foreach (var parameter in group.Parameters)
            {
                // Operator parameters lose their first four characters, so every such label needs
                // at least four.
                string label = parameter.Operator == 0 ? parameter.Label : parameter.Label[4..];
                int current = State.Voice.Get(parameter);
                var choices = Dx7EditorState.Choices(parameter);
                // Dots in the id become dashes, so an id "a.b" names the element "dx7-a-b".
                string element = "dx7-" + parameter.Id.Replace('.', '-');
                // With choices the value is used as a list index, so it must lie from 0 to the
                // choice count minus 1.
                if (choices is not null)
                {
                    var choice = new DropdownField(label, choices.ToList(), current) { name = element };
                    choice.RegisterValueChangedCallback(_ => Set(parameter, choice.index));
                    choice.SetEnabled(!State.ReadOnly);
                    box.Add(choice);
                    _controls.Add((parameter, null, choice, null));
                }
                else
                {
                    var row = new VisualElement
                    {
                        style = { flexDirection = FlexDirection.Row, alignItems = Align.Center },
                    };
                    // The slider runs from 0 to the parameter's Max.
                    var slider = new SliderInt(label, 0, parameter.Max, SliderDirection.Horizontal)
                    {
                        name = element,
                        value = current,
                    };
                    slider.style.flexGrow = 1;
                    var readout = new Label(Dx7EditorState.Format(parameter, current))
                    {
                        style = { width = 40, unityTextAlign = TextAnchor.MiddleRight },
                    };
                    slider.RegisterValueChangedCallback(e => Set(parameter, e.newValue));
                    slider.SetEnabled(!State.ReadOnly);
                    row.Add(slider);
                    row.Add(readout);
                    box.Add(row);
                    _controls.Add((parameter, slider, null, readout));
                }
            }
            return box;
        }

        // ---- State -------------------------------------------------------------------------

        void Set(Dx7Parameter parameter, int value)
        {
            // A rejected value leaves the controls as they are and raises no event.
            if (!State.Set(parameter.Id, value)) return;
            Refresh();
            Changed();
        }

        /// Put the voice back on the controls, the readouts and the pictures.
        void Refresh()
        {
            // SetValueWithoutNotify keeps Refresh from firing the callbacks that would call Set
            // again.
            foreach (var (parameter, slider, choice, readout) in _controls)
            {
                int value = State.Voice.Get(parameter);
                slider?.SetValueWithoutNotify(value);
                // The stored value picks the choice by position, the same index Set stored.
                if (choice is not null) choice.SetValueWithoutNotify(choice.choices[value]);
                if (readout is not null) readout.text = Dx7EditorState.Format(parameter, value);
            }
            foreach (var (op, frequency) in _frequencies)
            {
                frequency.text = "Frequency " + Dx7EditorState.Frequency(State.Voice, op);
            }
            foreach (var (_, envelope) in _envelopes)
            {
                envelope.MarkDirtyRepaint();
            }
            // Null only if Refresh ran before Build had made the button.
            if (_reset is not null) _reset.SetEnabled(State.Dirty);
            Relayout();
        }

        /// Lay the diagram out again when the algorithm changes. Everything else a control can do
        /// would not move a box, and a diagram that moved them all would read as a mistake.
        void Relayout()
        {
            // The voice value at 134 is what Dx7Algorithms.Get is given as the algorithm number.
            int number = State.Voice[134];
            if (number == _layoutFor)
            {
                // Same algorithm: the boxes stay put and only the lines are redrawn.
                _diagram.MarkDirtyRepaint();
                return;
            }
            _layoutFor = number;
            var algorithm = Dx7Algorithms.Get(number);
            _algorithmTitle.text = "Algorithm " + algorithm.Number;
            _layout = Dx7EditorState.Layout(algorithm);
            int rows = _layout.Max(n => n.Row) + 1, columns = _layout.Max(n => n.Column) + 1;
            // Three columns give 32 + 3 × 44 = 164 pixels; four rows give 16 + 4 × 44 + 12 = 204,
            // the 12 leaving room for the carrier tails.
            _diagram.style.width = 32 + columns * (NodeSize + 16);
            _diagram.style.height = Gap + rows * (NodeSize + Gap) + 12;
            // Old operator boxes are removed before the new layout's are added.
            _diagram.Clear();
            foreach (var node in _layout)
            {
                // Left is X minus half a box, so the box is centred on X; top is Y.
                var box = new Label(node.Operator.ToString())
                {
                    style =
                    {
                        position = Position.Absolute,
                        left = X(node) - NodeSize / 2, top = Y(node),
                        width = NodeSize, height = NodeSize,
                        unityTextAlign = TextAnchor.MiddleCenter,
                        borderTopWidth = 1.5f, borderBottomWidth = 1.5f,
                        borderLeftWidth = 1.5f, borderRightWidth = 1.5f,
                        borderTopLeftRadius = 4, borderTopRightRadius = 4,
                        borderBottomLeftRadius = 4, borderBottomRightRadius = 4,
                        // Colours the theme does not define, so the label is drawn whatever it is laid over.
                        color = Ink,
                        borderTopColor = node.IsCarrier ? (StyleColor)Brand : Ink,
                        borderBottomColor = node.IsCarrier ? (StyleColor)Brand : Ink,
                        borderLeftColor = node.IsCarrier ? (StyleColor)Brand : Ink,
                        borderRightColor = node.IsCarrier ? (StyleColor)Brand : Ink,
                        backgroundColor = node.IsCarrier ? (StyleColor)BrandPale : Color.white,
                    },
                };
                box.AddToClassList(node.IsCarrier ? "dx7-carrier" : "dx7-modulator");
                _diagram.Add(box);
            }
            _diagram.MarkDirtyRepaint();
        }

        /// <summary>
        /// Recomputed on each use from _layout; Max throws on an empty layout, which DrawAlgorithm
        /// guards against.
        /// </summary>
        int Rows => _layout.Max(n => n.Row) + 1;

        /// <summary>
        /// Column centre: column 0 at 30, column 1 at 74.
        /// </summary>
        float X(Dx7OperatorNode n) => 30 + n.Column * (NodeSize + 16);

        /// <summary>
        /// Top of the box, counted from the bottom: with 4 rows, row 0 is at 16 + 3 × 44 = 148 and
        /// row 3 at 16, so row 0 is drawn lowest.
        /// </summary>
        float Y(Dx7OperatorNode n) => Gap + (Rows - 1 - n.Row) * (NodeSize + Gap);

        /// <summary>
        /// First throws if the operator is not in the layout, so every operator an algorithm names
        /// must have a node.
        /// </summary>
        Dx7OperatorNode Node(int op) => _layout.First(n => n.Operator == op);

        /// Lines drawn by hand, because UI Toolkit has no lines and no arrows of its own.
        void DrawAlgorithm(MeshGenerationContext ctx)
        {
            if (_layout.Count == 0) return; // nothing has been laid out yet
            // The algorithm is read again from the voice rather than kept from Relayout.
            var algorithm = Dx7Algorithms.Get(State.Voice[134]);
            var painter = ctx.painter2D;
            painter.lineWidth = 1.5f;
            painter.strokeColor = Ink;
            // Modulation edges, from each operator to the one it modulates.
            painter.BeginPath();
            foreach (var (source, target) in algorithm.Modulations)
            {
                var from = Node(source);
                var to = Node(target);
                // From the bottom centre of the modulating box to the top centre of its target.
                painter.MoveTo(new Vector2(X(from), Y(from) + NodeSize));
                painter.LineTo(new Vector2(X(to), Y(to)));
            }
            // Carrier edges, down to the note.
            foreach (var carrier in _layout.Where(n => n.IsCarrier))
            {
                // A 12 pixel stub under each carrier, inside the height Relayout reserved.
                painter.MoveTo(new Vector2(X(carrier), Y(carrier) + NodeSize));
                painter.LineTo(new Vector2(X(carrier), Y(carrier) + NodeSize + 12));
            }
            painter.Stroke();
            // Feedback is drawn apart, in the accent colour: it comes back into an operator it
            // modulates, which nothing else drawn here does, and the eye should know.
            var from2 = Node(algorithm.Feedback.From);
            var to2 = Node(algorithm.Feedback.To);
            painter.strokeColor = Brand;
            painter.BeginPath();
            painter.MoveTo(new Vector2(X(from2) + NodeSize / 2, Y(from2) + NodeSize / 2));
            painter.LineTo(new Vector2(X(from2) + NodeSize / 2 + 10, Y(from2) + NodeSize / 2));
            painter.LineTo(new Vector2(X(from2) + NodeSize / 2 + 10, Y(to2) - 6));
            painter.LineTo(new Vector2(X(to2), Y(to2) - 6));
            painter.LineTo(new Vector2(X(to2), Y(to2)));
            painter.Stroke();
        }

        /// An envelope plotted from its own stages, as the voice's shape gives them.
        void DrawEnvelope(MeshGenerationContext ctx, VisualElement box, int op)
        {
            var rect = box.contentRect;
            // The content rect has no width before layout, so nothing is drawn until then.
            if (rect.width <= 0) return;
            var painter = ctx.painter2D;
            painter.lineWidth = 1.5f;
            painter.strokeColor = Brand;
            painter.BeginPath();
            bool first = true;
            foreach (var (x, y) in Dx7EditorState.EnvelopeShape(State.Voice, op))
            {
                // x scales across the width; y is flipped, so y = 0 lands on the bottom edge and y
                // = 1 two pixels below the top.
                var point = new Vector2((float)(x * rect.width), (float)(rect.height - y * (rect.height - 2)));
                if (first) painter.MoveTo(point); else painter.LineTo(point);
                first = false;
            }
            painter.Stroke();
        }

        // ---- Files -------------------------------------------------------------------------

        void Replace(Dx7EditorState state)
        {
            State = state;
            // Build before Changed, so listeners see the new state already on screen.
            Build();
            Changed();
        }

        void Changed() => StateChanged?.Invoke(State);

        void OpenFile()
        {
            // Failures to open are shown in the editor's message line.
            PickFile(Opened, message => _problem.text = message);
        }

        /// System file chooser for a DX7 voice file.
        public static void PickFile(System.Action<string, byte[]> opened, System.Action<string> problem)
        {
            // Devices without a file chooser get a message instead of a dialog.
            if (!FileBrowser.Instance.canOpenFile)
            {
                problem("Opening files is not available on this device.");
                return;
            }
            string path = FileBrowser.Instance.OpenSingleFile(
                "Open a DX7 voice file", "", "", new[] { ".syx".TrimStart('.') });
            // An empty path, or a file that has gone, ends quietly with no message.
            if (string.IsNullOrEmpty(path)) return;
            var file = new FileInfo(path);
            if (!file.Exists) return;
            // Files over 1,048,576 bytes are refused before any reading.
            if (file.Length > 1024 * 1024)
            {
                problem("A DX7 file is at most 1 MiB.");
                return;
            }
            // Only the file's name, not its full path, is passed on with the bytes.
            opened(file.Name, File.ReadAllBytes(path));
        }

        void Opened(string fileName, byte[] bytes)
        {
            // A null state comes with a problem message and leaves the current state in place.
            var state = Dx7EditorState.OpenFile(bytes, fileName, out string problem);
            if (state is null)
            {
                _problem.text = problem ?? "";
                return;
            }
            Replace(state);
        }

        void Export(bool cartridge)
        {
            // Exports either the whole cartridge or only the selected voice.
            byte[] bytes = cartridge ? State.ExportCartridge() : State.ExportVoice();
            if (!FileDownload.SaveBytes(State.ExportFileName(cartridge), bytes, "application/octet-stream"))
            {
                // When saving is supported but SaveBytes returns false, the message is cleared
                // rather than set.
                _problem.text = FileDownload.CanSaveBytes ? "" : "Saving files is not available on this device.";
            }
        }

        // ---- Small builders ----------------------------------------------------------------

        static VisualElement Row() => new()
        {
            style = { flexDirection = FlexDirection.Row, flexWrap = Wrap.Wrap, alignItems = Align.Center },
        };

        static Label Heading(string text) { var label = new Label(text); label.AddToClassList("h4"); return label; }

        static Label Text(string text)
        {
            var label = new Label(text);
            label.AddToClassList("body");
            // Normal white-space lets long messages wrap instead of running off the row.
            label.style.whiteSpace = WhiteSpace.Normal;
            return label;
        }

        static Button Action(string text, System.Action onClick)
        {
            var button = new Button(onClick) { text = text };
            button.AddToClassList("btn");
            return button;
        }
    }
}
