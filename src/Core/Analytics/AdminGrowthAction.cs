/*
 * Plain data shapes for the growth and outreach admin tools: backlog actions from the growth
 * planner, experiment cards, a dashboard of headline figures plus Markdown, and outreach candidate
 * sites. All five classes derive from TransientObject and hold no logic beyond property defaults
 * and one ToString. ApiDocs attributes carry the descriptions a client reads, and nullable dates
 * separate rows that have not reached a step from rows that have. The Id and State strings are
 * what a tool uses to find a row and move it along.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Analytics
{
/// <summary>
/// One action from the growth planner's backlog — a single operator lever,
/// as a row a tool can read and set the state field on.
/// </summary>
public class AdminGrowthAction : TransientObject
{
    public string Id { get; set; }

    [ApiDocs("Monday of the ISO week the planner proposed this in")]
    public DateTime Week { get; set; }

    public string ActionClass { get; set; }

    /// <summary>
    /// Held as a plain string rather than an enum, so this type accepts any state value.
    /// </summary>
    public string State { get; set; }

    public string CanonicalEvidence { get; set; }

    public string SystemReason { get; set; }

    [ApiDocs("The page or keyword this acts on, whichever the class targets")]
    public string Target { get; set; }

    [ApiDocs("The page this acts on, when it acts on one. Separate from Keyword so a row can name both without re-parsing Target")]
    public string PageId { get; set; }

    [ApiDocs("The keyword this targets, when it targets one")]
    public string Keyword { get; set; }

    [ApiDocs("When the planner (or seeder) wrote this row — the queue is newest first")]
    public DateTime CreatedAt { get; set; }

    public string Summary { get; set; }
    public string Rationale { get; set; }
    /// <summary>
    /// The metric named here and PredictedDelta travel together; the delta is a double with no unit
    /// or range checked here.
    /// </summary>
    public string PredictedMetric { get; set; }
    public double PredictedDelta { get; set; }
    /// <summary>
    /// Rank is a bare int, with no ordering enforced by this class.
    /// </summary>
    public int Rank { get; set; }

    public string DecidedBy { get; set; }

    public string DecisionReason { get; set; }

    [ApiDocs("When the change reached the site — the start of the 28/56-day outcome clock. Null while an approved action is still waiting to be carried out")]
    public DateTime? ShippedAt { get; set; }

    [ApiDocs("True when the nightly crawl settles this class itself, so the page offers no button")]
    public bool VerifiedByCrawl { get; set; }

    [ApiDocs("For a TitleExperiment only: the day our own crawl first served variant 1 of this page's sequential test, which is when its first period began. Null when the test has not started — and on every other class, which has no experiment row")]
    public DateTime? ExperimentStartedAt { get; set; }
}

/// <summary>
/// The cards queue's row shape, and the Accept body's binding.
/// </summary>
public class AdminGrowthCard : TransientObject
{
    public string Id { get; set; }
    public DateTime Week { get; set; }
    public int Rank { get; set; }
    public string Leak { get; set; }
    public string Hypothesis { get; set; }
    public string Change { get; set; }
    public string Metric { get; set; }
    public double ExpectedLift { get; set; }
    public string Effort { get; set; }
    public string Risk { get; set; }
    public string Surface { get; set; }
    /// <summary>
    /// WithdrawnAt and WithdrawReason are a pair; the date is nullable so a card still in play can
    /// leave both unset.
    /// </summary>
    public DateTime? WithdrawnAt { get; set; }
    public string WithdrawReason { get; set; }
    /// <summary>
    /// Identifies an experiment that conflicts with this card, along with that experiment's state
    /// as it stood when the row was built.
    /// </summary>
    public string ConflictingExperimentId { get; set; }
    public string ConflictingExperimentState { get; set; }
    /// <summary>
    /// Nullable, so a card that has not been accepted can carry no acceptance time.
    /// </summary>
    public DateTime? AcceptedAt { get; set; }
    public string AcceptedBy { get; set; }
    public string ExperimentId { get; set; }

    [ApiDocs("The accepted experiment's current state, also loaded by the history list. Null on unaccepted cards.")]
    public string ExperimentState { get; set; }

    [ApiDocs("Named when concurrent analysis cannot measure this metric. The row stays Draft.")]
    public string MissingCapability { get; set; }

    /// <summary>
    /// Free when the list was read, so another Accept can claim the same key before this card's
    /// Accept arrives.
    /// </summary>
    [ApiDocs(
        "The experiment key the Accept field starts with: valid, and held by no experiment "
        + "when the list was read. Null once the card is accepted.")]
    public string SuggestedKey { get; set; }

    [ApiDocs(
        "The variants the Accept field starts with, control first. Null once the card is accepted.")]
    public List<string> SuggestedVariants { get; set; }
}

/// <summary>
/// The growth dashboard a client renders: headline figures plus a Markdown report.
/// </summary>
public class AdminGrowthDashboard : TransientObject
{
    /// <summary>
    /// Starts as an empty list rather than null, so a dashboard with no figures still serializes a
    /// list.
    /// </summary>
    [ApiFormat()]
    public List<AdminGrowthHeadline> Headlines { get; set; } = new();

    /// <summary>
    /// Defaults to empty text, so a dashboard with no report body carries "" instead of null.
    /// </summary>
    public string Markdown { get; set; } = "";
}

public class AdminGrowthHeadline : TransientObject
{
    /// <summary>
    /// Every headline field defaults to "", so an unset field renders as blank text, not null.
    /// </summary>
    public string Title { get; set; } = "";
    public string Value { get; set; } = "";
    public string Sample { get; set; } = "";
    public string Comparison { get; set; } = "";
}

/// <summary>
/// One candidate the outreach planner found and may have drafted for,
/// advanced through outreach by the state field.
/// </summary>
public class AdminOutreachSite : TransientObject
{
    [ApiDocs("Lower-case host, no scheme, no leading www.")]
    public string Domain { get; set; }

    public string Url { get; set; }
    public string Kind { get; set; }
    public string ContactUrl { get; set; }
    public string ContactEmail { get; set; }
    public int Authority { get; set; }
    public string Offer { get; set; }
    public string Evaluation { get; set; }

    /// <summary>
    /// Why this site was marked unsuitable.
    /// </summary>
    public string Risk { get; set; }

    /// <summary>
    /// The drafted email, held for the operator's approval.
    /// </summary>
    public string DraftSubject { get; set; }

    public string DraftBody { get; set; }

    public string State { get; set; }

    public string Note { get; set; }

    /// <summary>
    /// Nullable, unlike CreatedAt, which falls back to DateTime.MinValue when never set.
    /// </summary>
    public DateTime? StateChangedAt { get; set; }

    public DateTime CreatedAt { get; set; }

    /// <summary>
    /// Renders as "&lt;domain kind state /&gt;"; a null field interpolates as nothing, leaving only
    /// the spaces.
    /// </summary>
    public override string ToString() => $"<{ Domain } { Kind } { State } />";
}
}
