using System;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib;
using Lib.Behaviours;
using Veldetro.Core.Sitemap;
using Veldetro.Core.Sitemap.Home;
using UnityEngine;
using UnityEngine.UIElements;

namespace Pages.Home
{
    /// <summary>
    ///     The signed-out home page: a full-height hero with a picture behind a card holding the title and the
    ///     button, and the marketing copy below it.
    /// </summary>
    public class HomeMarketingController : TuneUiController
    {
        /// <summary>
        ///     The panel width below which the card (and its button) stop being set beside the image and come down
        ///     onto it. A phone is about 430 points wide.
        /// </summary>
        internal const float StackCardBelowWidth = 720f;

        /// <summary>
        /// This constant is not used by any code in this file.
        /// </summary>
        private const float PhoneReferenceScale = 0.595f;

        /// <summary>
        ///     The card's inset from each screen edge, in panel points.
        /// </summary>
        private const float PhoneCardInset = 26.890755f;

        /// <summary>The card's widest width on a phone, in panel points.</summary>
        private const float PhoneCardMaxWidth = 705.8823f;

        private readonly VisualElement _hero;
        private readonly VisualElement _card;
        private readonly Button _cta;
        private readonly IVisualElementScheduledItem _ctaGeometry;
        private ScrollView _scroll;
        private bool _relayoutPending;

        /// <summary>How far a length may be off before it is written again. See <see cref="Moved" />.</summary>
        private const float LayoutTolerance = 0.5f;

        public HomeMarketingController(IZContext context, VisualElement root) : base(context, root)
        {
            Root.Clear();
            Root.style.width = Length.Percent(100f);

            // The hero: a full-bleed slot with the page's picture filling it, a scrim for the copy, and the
            // card on top.
            _hero = new VisualElement
            {
                name = "hero"
            };
            _hero.style.position = Position.Relative;
            _hero.style.width = Length.Percent(100f);
            _hero.style.flexShrink = 0f;
            // Overflow is hidden so the cropped poster and the shifted card cannot spill outside
            // the hero.
            _hero.style.overflow = Overflow.Hidden;
            _hero.style.backgroundColor = Color.black;
            Root.Add(_hero);

            Image poster = new()
            {
                name = "poster",

                // Fill the slot the way the page's object-fit: cover does.
                scaleMode = ScaleMode.ScaleAndCrop
            };
            poster.style.position = Position.Absolute;
            poster.style.left = poster.style.right = poster.style.top = poster.style.bottom = 0f;
            // The poster and scrim ignore picking so clicks pass through to the card.
            poster.pickingMode = PickingMode.Ignore;
            _hero.Add(poster);

            // The page's own video is kept on the hero; its poster frame is loaded as the picture.
            var url = Context.App.Url.TrimEnd('/');
            // The video URL is stored as userData; this class only loads the poster frame.
            _hero.userData = $"{url}/videos/piano-player.mp4";
            SetCachedImage(poster, $"{url}/videos/piano-player.jpg").Forget();

            VisualElement scrim = new()
            {
                name = "scrim",
                pickingMode = PickingMode.Ignore
            };
            scrim.style.position = Position.Absolute;
            scrim.style.left = scrim.style.right = scrim.style.top = scrim.style.bottom = 0f;
            scrim.style.backgroundColor = new Color(0f, 0f, 0f, 0.5f);
            _hero.Add(scrim);

            _card = new VisualElement
            {
                name = "heroCard"
            };
            _card.AddToClassList("card");
            _card.style.position = Position.Absolute;
            _card.style.left = Length.Percent(50f);
            _card.style.paddingTop = _card.style.paddingBottom = 16f;
            _card.style.paddingLeft = _card.style.paddingRight = 20f;
            _hero.Add(_card);

            var title = Heading("Play with Passion", "h3", "title");
            // An auto height with no shrink keeps the wrapped title from being squeezed inside the
            // card.
            title.style.height = StyleKeyword.Auto;
            title.style.flexShrink = 0f;
            _card.Add(title);
            _card.Add(Heading("Stop Using Mechanical Piano Apps", "h4", "subtitle"));

            var lead = new Label("Chordzy teaches you to play like a human.\nYou'll learn songs by ear, and develop expressive articulation.")
            {
                name = "lead"
            };
            lead.style.whiteSpace = WhiteSpace.Normal;
            lead.style.unityTextAlign = TextAnchor.UpperCenter;
            lead.style.marginTop = 12f;
            _card.Add(lead);

            _cta = new Button { name = "lessonsBtn" };
            _cta.text = "Start Learning Piano".ToUpperInvariant();
            _cta.AddToClassList("btnTxt");
            _cta.AddToClassList("primaryMedBk");
            _cta.AddToClassList("btnBodyFont");
            _cta.style.marginTop = 12f;
            _cta.style.alignSelf = Align.Center;
            AddButtonCallback(_cta, OpenLessons);
            _card.Add(_cta);

            VisualElement article = new()
            {
                name = "article"
            };
            article.AddToClassList("card");
            article.style.marginTop = 16f;
            article.style.marginBottom = 24f;
            article.style.paddingTop = article.style.paddingBottom = 16f;
            article.style.paddingLeft = article.style.paddingRight = 20f;
            article.style.width = Length.Percent(100f);
            article.style.flexShrink = 0f;
            article.Add(Body(
                "Most piano apps teach you to hit the right key at the right moment. That gets you through a song. It also makes you sound like a typewriter.\n\n" +
                "Chordzy teaches the other half, which is playing like a person. You learn songs by ear first, and the sheet music catches up with you. Real tutors are expensive and most apps are poor teachers, so Chordzy gives you the kind of feedback a tutor would.\n\n" +
                "Plug a MIDI keyboard into your computer and Chordzy grades every note you play against the music on screen. At the start, you mostly want to know what is correct. Once you play well, it grades the finer things too, like dynamics and swing.\n\n" +
                "A first session is short. You pick a song, and Chordzy cuts it into small chunks. You play each hand on its own, then both hands together, and then you build up speed.\n\n" +
                "If you have never played, start with [Adult Beginner Piano](/lessons/adult-beginner-piano). It is a free course built around one song, Twinkle, Twinkle, Little Star, played on your own piano.\n\n" +
                "If you already play, the [free sheet music](/sheet-music) runs from [easy piano songs for beginners](/sheet-music/easy-piano-songs-for-beginners) to [Beethoven](/sheet-music/ludwig-van-beethoven). [Music theory](/sheet-music/music-theory) covers the scales and triad chords of every major and minor key, and the [exercises](/exercises) drill them on your keyboard.\n\n" +
                "The [free tools](/tools) run in the browser with nothing to install: a [metronome](/tools/metronome), a [virtual piano](/tools/virtual-piano), a [chord finder](/tools/chord-finder) and the [circle of fifths](/tools/circle-of-fifths). You can also try [sight reading practice](/exercises/sight-reading) without an instrument.\n\n" +
                "You do not need an account to start. The [desktop app](/install) adds [jams](/jam), where you play with a friend over the internet. The ideas behind all of it are in [educational theory](/about/educational-theory)."));
            Root.Add(article);

            // The hero's height comes from the viewport of the enclosing ScrollView. Without a
            // ScrollView, the hero is never resized.
            _scroll = Root.GetFirstAncestorOfType<ScrollView>();
            _scroll?.contentViewport.RegisterCallback<GeometryChangedEvent>(OnGeometry);
            // Root is watched as well because Place measures the card from Root's width.
            Root.RegisterCallback<GeometryChangedEvent>(OnGeometry);

            // The button's minimum height follows the panel height, checked every 16ms.
            _ctaGeometry = Root.schedule.Execute(ApplyCtaMinimum).Every(16);
        }

        /// <summary>
        ///     Folds the geometry changes of one pass into a single relayout on the next scheduler run.
        /// </summary>
        private void OnGeometry(GeometryChangedEvent evt)
        {
            // Geometry events can arrive several times in one layout pass; the flag lets only the
            // first one schedule work, and the scheduled callback clears it so the next pass can
            // schedule again.
            if (_relayoutPending) return;
            _relayoutPending = true;
            Root.schedule.Execute(() =>
            {
                _relayoutPending = false;
                // The button minimum runs first, then the hero height, then the card, all in one
                // callback so they share the same measured sizes.
                ApplyCtaMinimum();
                Fit();
                Place();
            });
        }

        /// <summary>The write is what reruns the layout, so one that changes nothing must be skipped or it loops.</summary>
        private static bool Moved(StyleLength current, float next) =>
            current.keyword != StyleKeyword.Undefined || current.value.unit != LengthUnit.Pixel ||
            Mathf.Abs(current.value.value - next) > LayoutTolerance;

        /// <summary>
        ///     Gives the button the minimum height the panel height asks for, writing it only on a change.
        /// </summary>
        private void ApplyCtaMinimum()
        {
            // With no panel yet, the height passed on is zero.
            float panelHeight = Root.panel == null ? 0f : Root.panel.visualTree.layout.height;
            var height = HomeMarketing.CtaMinimumPanelHeight(panelHeight, Screen.height);
            // Setting the same minimum again would cause another layout pass, so it is written
            // only when the value differs. A null result leaves the current minimum as it is.
            if (height.HasValue && _cta.style.minHeight.value.value != height.Value) _cta.style.minHeight = height.Value;
        }

        /// <summary>
        ///     Makes the hero as tall as the scroll view's viewport, once that has a height.
        /// </summary>
        private void Fit()
        {
            var viewport = _scroll?.contentViewport.layout.height ?? 0f;
            // Before the first layout the viewport height is zero or NaN; writing that would
            // collapse the hero, so it is skipped until a real height exists.
            if (viewport > 0 && !float.IsNaN(viewport) && Moved(_hero.style.height, viewport)) _hero.style.height = viewport;
        }

        private void Place()
        {
            // Measured off the panel, and left alone before there is a layout.
            var panelWidth = Root.layout.width;
            // A zero or NaN width means there is no layout yet; the card is left where it is
            // rather than placed from a bad width.
            if (panelWidth <= 0 || float.IsNaN(panelWidth)) return;
            var stacked = panelWidth < StackCardBelowWidth;

            // On a narrow panel the button spans the card; beside the image it keeps its own width.
            _cta.style.width = stacked ? Length.Percent(100f) : StyleKeyword.Auto;
            _cta.style.alignSelf = stacked ? Align.Stretch : Align.Center;
            // When stacked, the margins are cleared to Undefined so the 100% width is not pushed
            // off-centre. Otherwise they are set to Null so the stylesheet margins apply.
            _cta.style.marginLeft = stacked ? StyleKeyword.Undefined : StyleKeyword.Null;
            _cta.style.marginRight = stacked ? StyleKeyword.Undefined : StyleKeyword.Null;
            if (stacked)
            {
                _card.style.top = Length.Percent(55f);
                // The card fills the width minus an inset on each side, up to a cap. For example,
                // a 430-point panel gives 430 - 2 × 26.89 ≈ 376.2 points, and a 700-point panel
                // gives about 646.2. At 720 and above the card sits beside the image instead.
                var width = Mathf.Min(panelWidth - 2f * PhoneCardInset, PhoneCardMaxWidth);
                // The width goes through Moved because this write changes geometry, and repeating
                // it would trigger another relayout and loop.
                if (Moved(_card.style.width, width)) _card.style.width = width;
                _card.style.maxWidth = StyleKeyword.None;
                // Left 50% plus a -50% shift centres the card horizontally, and the -50% vertical
                // shift centres it on the 55% line.
                _card.style.translate = new Translate(Length.Percent(-50f), Length.Percent(-50f));
            }
            else
            {
                _card.style.top = Length.Percent(20f);
                _card.style.width = StyleKeyword.Auto;
                _card.style.maxWidth = Length.Percent(50f);
                // Beside the image only the horizontal shift is kept, so the card's top edge sits
                // at 20% of the hero.
                _card.style.translate = new Translate(Length.Percent(-50f), 0f);
            }
        }

        /// <summary>The markdown's paragraphs, split at blank lines.</summary>
        private VisualElement Body(string markdown)
        {
            var body = new VisualElement
            {
                name = "body"
            };
            body.style.width = Length.Percent(100f);
            body.style.flexShrink = 0f;
            // Blank lines separate paragraphs. RemoveEmptyEntries drops empty pieces created by
            // runs of more than two newlines.
            foreach (var part in markdown.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                body.Add(Paragraph(part.Trim()));
            return body;
        }

        /// <summary>
        ///     A paragraph with <c>[text](path)</c> links, one label per word: UI Toolkit wraps a row of
        ///     children by width, so the words flow onto the next line as text would.
        /// </summary>
        private VisualElement Paragraph(string markdown)
        {
            var paragraph = new VisualElement
            {
                name = "paragraph"
            };
            paragraph.style.flexDirection = FlexDirection.Row;
            paragraph.style.flexWrap = Wrap.Wrap;
            paragraph.style.width = Length.Percent(100f);
            paragraph.style.flexShrink = 0f;
            paragraph.style.marginBottom = 16f;
            var start = 0;
            while (start < markdown.Length)
            {
                var open = markdown.IndexOf('[', start);
                // Each index depends on the one before it, so a -1 falls through the chain. A link
                // needs "(" straight after "]"; if anything comes between them, the rest is
                // treated as plain text.
                var close = open < 0 ? -1 : markdown.IndexOf(']', open + 1);
                var sep = close < 0 ? -1 : markdown.IndexOf('(', close + 1);
                var end = sep != close + 1 ? -1 : markdown.IndexOf(')', sep + 1);
                // An unmatched or unclosed bracket ends the parse, and the rest of the paragraph
                // becomes plain words.
                if (open < 0 || end < 0)
                {
                    AddWords(paragraph, markdown[start..], "");
                    break;
                }
                if (open > start) AddWords(paragraph, markdown[start..open], "");
                // The link text becomes link labels that all point to the path inside the
                // parentheses.
                AddWords(paragraph, markdown[(open + 1)..close], markdown[(sep + 1)..end]);
                start = end + 1;
            }
            return paragraph;
        }

        private void AddWords(VisualElement row, string text, string href)
        {
            // Punctuation straight after a link is joined to the link's last word, so no line starts with it.
            if (href.Length == 0 && row.childCount > 0 && text.Length > 0 && IsPunctuation(text[0]))
            {
                var count = 0;
                while (count < text.Length && IsPunctuation(text[count])) count++;
                // The cast holds because this method only ever adds Labels to the row.
                var last = (Label)row[row.childCount - 1];
                last.text += text[..count];
                // If the text was only punctuation, the split below gives no words and nothing
                // more is added.
                text = text[count..];
            }

            foreach (var part in text.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var word = new Label(part);
                // Each word stays on one line, and the row's flexWrap moves whole words to the
                // next line.
                word.style.whiteSpace = WhiteSpace.NoWrap;
                word.style.flexShrink = 0f;
                word.style.marginRight = 6f;
                word.style.marginBottom = 2f;
                if (href.Length > 0)
                {
                    word.AddToClassList("link");
                    // The path is copied into a local so each click handler keeps its own path.
                    var path = href;
                    word.RegisterCallback<ClickEvent>(_ => OpenPath(path));
                }
                row.Add(word);
            }
        }

        private static bool IsPunctuation(char c) => c == '.' || c == ',' || c == ';' || c == ':' || c == '?' || c == '!';

        private static Label Heading(string text, string size, string part)
        {
            var heading = new Label(text)
            {
                name = part
            };
            heading.AddToClassList(size);
            heading.AddToClassList(part);
            heading.style.whiteSpace = WhiteSpace.Normal;
            heading.style.unityTextAlign = TextAnchor.UpperCenter;
            return heading;
        }

        public override void Dispose()
        {
            // The polling timer keeps firing after disposal unless it is paused.
            _ctaGeometry.Pause();
            // These unregister calls must use the same handlers that were registered in the
            // constructor.
            _scroll?.contentViewport.UnregisterCallback<GeometryChangedEvent>(OnGeometry);
            Root.UnregisterCallback<GeometryChangedEvent>(OnGeometry);
            base.Dispose();
        }

        private void OpenLessons()
        {
            // Sitemap paths are looked up without their leading slash. If no link is found,
            // nothing happens.
            var link = TuneDeepLink.FromPath(Context, "/start".TrimStart('/'));
            if (link != null) Navigator.OpenDeepLink(link);
        }

        private void OpenPath(string path)
        {
            // Absolute URLs open outside the app; site paths open as deeplinks.
            if (path.StartsWith("http")) { BlazorBridge.OpenExternalUrl(path); return; }
            var link = TuneDeepLink.FromPath(Context, path.TrimStart('/'));
            if (link != null) Navigator.OpenDeepLink(link);
        }
    }
}
