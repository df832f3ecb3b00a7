/*
 * Renders one graded attempt into a score widget: the percent label, pass and fail icons, an
 * outcome background class on the center element, and an extra-notes label. The constructor looks
 * up the elements and assigns the attempt. RenderData then fills them in, or shows placeholders
 * when the attempt has no notes.
 */
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Behaviours;
using Lib.UI;
using Veldetro.Core.Grading.Graded;
using UnityEngine.UIElements;

namespace Components.Skills
{
	public class AttemptScoreController : TuneUiItemController<GradedAttempt>
	{
		private readonly Label _percent;
		private readonly VisualElement _passIcon;
		private readonly VisualElement _failIcon;
		private readonly VisualElement _center;
		private readonly Label _percentIcon;
		private readonly Label _extraLabel;

		private const string levelUpClass = "successDarkBk";
		private const string levelDownClass = "errorDarkBk";
		private const string noChangeClass = "grayDarkerBk";

		public AttemptScoreController(
			IZContext context, VisualElement root,
			GradedAttempt attempt = null) : base(context, root)
		{
			_passIcon = Q<VisualElement>("passIcon");
			_failIcon = Q<VisualElement>("failIcon");
			_center = Q<VisualElement>("center");
			_percent = Q<Label>("percent");
			_percentIcon = Q<Label>("percentIcon");
			_extraLabel = Q<Label>("extraLabel");
			ItemData = attempt;
		}

		/// <summary>
		/// A level up wins over a level down if both flags are set. When neither is set, the gray
		/// class is returned.
		/// </summary>
		public static string OutcomeClass(GradedAttempt attempt)
		{
			if ( attempt.IsLevelUp ) return levelUpClass;
			if ( attempt.IsLevelDown ) return levelDownClass;
			return noChangeClass;
		}

		public override void RenderData()
		{
			// Nothing is drawn until an attempt is assigned, so the constructor's null default
			// leaves the elements as laid out.
			if ( ItemData == null ) return;
			base.RenderData();
			// With zero notes, a dash replaces the percent, all icons are hidden and the extra
			// label is cleared. The center's outcome class keeps whatever the last attempt set.
			if ( Item.NoteCount == 0 )
			{
				_percent.text = "—";
				_percentIcon.SetDisplayVisible(false);
				_passIcon.SetDisplayVisible(false);
				_failIcon.SetDisplayVisible(false);
				_extraLabel.text = "";
				return;
			}

			_percent.text = Item.Score.BipPct(0).ToString();
			// The percent sign is hidden only for fractions above 0.995, e.g. 0.996 hides it while
			// 0.995 keeps it.
			_percentIcon.SetDisplayVisible(Item.Score.ToFraction() <= 0.995);
			// The chosen class is passed together with all three outcome classes, the same set
			// OutcomeClass picks from.
			_center.SetActiveClass(
				OutcomeClass(Item),
				levelUpClass, levelDownClass, noChangeClass);
			_passIcon.SetDisplayVisible(Item.IsLevelUp);
			_failIcon.SetDisplayVisible(Item.IsLevelDown);

			// A positive count shows with a superscript suffix, e.g. 3 gives "3 <sup>ex.</sup>";
			// zero or less empties the label.
			_extraLabel.text = Item.NotesExtra > 0 ? $"{Item.NotesExtra} <sup>ex.</sup>" : string.Empty;
		}
	}
}
