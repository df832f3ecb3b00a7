using System.Collections.Generic;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// One published arrangement of a song and its presentation on the public song page:
    /// which fragment plays it, its loadable section and PIANO part when it has one.
    ///
    /// A variant without a <see cref="PlayableSection"/> still earns its pill as a
    /// documented, downloadable arrangement.
    /// </summary>
    public sealed class WebPageArrangementVariant
    {
        public Score Score { get; }
        public ScoreArrangementKind Kind { get; }
        public string Label { get; }
        public SkillLevel? SkillLevel { get; }

        /// <summary>The song-page fragment that selects this pill (the section's <see cref="WebPageSection.Slug"/>, or <c>arrangement-{Id}</c>).</summary>
        public string Fragment { get; }

        /// <summary>The section the piano-sheet player loads for this arrangement; null for documentation-only ones.</summary>
        public WebPageSection PlayableSection { get; }

        /// <summary>The piano voice the sheet renders; null when the score has no PIANO part.</summary>
        public ScorePart PianoPart { get; }

        /// <summary>The route that plays this arrangement (<c>"/{sectionId}!"</c>); null for documentation-only ones.</summary>
        public string PlayPath { get; }

        /// <summary>The playable section's linked downloads; empty for documentation-only arrangements.</summary>
        public List<WebPageAction> Actions { get; }

        public WebPageArrangementVariant(Score score, WebPageSection playableSection, ScorePart pianoPart)
        {
            Score = score;
            // Kind, label and skill level are copied from the score once; later changes to the
            // score are not reflected.
            Kind = score.ArrangementKind;
            Label = ScoreArrangementKinds.DisplayLabel(score.ArrangementKind);
            SkillLevel = score.SkillLevel;
            PlayableSection = playableSection;
            PianoPart = pianoPart;
            // A playable section supplies its slug; otherwise the fragment falls back to the score
            // id so every pill is still addressable.
            Fragment = playableSection != null ? playableSection.Slug : "arrangement-" + score.Id;
            // The trailing "!" marks the play route; null means the arrangement is
            // documentation-only.
            PlayPath = playableSection == null ? null : "/" + playableSection.Id + "!";
            // Never null, so callers can enumerate actions without a check.
            Actions = playableSection?.GetOrderedActions() ?? new List<WebPageAction>();
        }
    }

    /// <summary>
    /// The selected presentation for a song page: the eligible variants in their printed order and which
    /// one the page loads. A single eligible score yields no toggle.
    /// </summary>
    public sealed class WebPageArrangementSelection
    {
        public IReadOnlyList<WebPageArrangementVariant> Variants { get; }
        public WebPageArrangementVariant Selected { get; }

        /// <summary>Whether the page shows the pill bar at all.</summary>
        public bool ShowsToggle => Variants.Count > 1;

        /// <summary>Whether more pills were eligible than the bar shows: the bar offers an overflow.</summary>
        public bool Overflow { get; }

        /// <summary>
        /// The list is kept as given, not copied, and selected is not checked to be in it.
        /// </summary>
        public WebPageArrangementSelection(IReadOnlyList<WebPageArrangementVariant> variants, WebPageArrangementVariant selected, bool overflow)
        {
            Variants = variants;
            Selected = selected;
            Overflow = overflow;
        }
    }
}
