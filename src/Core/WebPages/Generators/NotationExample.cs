using System;
using System.Linq;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.WebPages.Generators {
	/// <summary>
	/// One rendered example on a glossary page. A visual example carries
	/// a Configure callback that sets up a NotationExampleScore; a
	/// text-only one carries the teaching reason instead of a picture.
	/// </summary>
	public sealed class NotationExample {
		public string Slug { get; }
		public string Caption { get; }
		public string ImageTitle { get; }
		public string TextOnlyReason { get; }

		/// <summary>
		/// A null reason means visual. An empty or blank reason is neither and fails the check
		/// below.
		/// </summary>
		public bool IsVisual => TextOnlyReason == null;

		internal Action<NotationExampleScore> Configure { get; }

		internal NotationExample(string slug, string caption, string textOnlyReason = null, Action<NotationExampleScore> configure = null) {
			Slug = slug;
			Caption = caption;
			// The title lookup throws for a slug missing from the glossary terms, so an unknown
			// slug fails at construction.
			ImageTitle = TitleOf(slug) + " (Notation Glossary)";
			TextOnlyReason = textOnlyReason;
			Configure = configure;

			// A null caption throws here before the length check.
			if (caption.Length > 160) {
				throw new ArgumentException(slug + ": caption is " + caption.Length + " chars, max " + 160);
			}

			if (IsVisual && configure == null) {
				throw new ArgumentException(slug + ": visual example needs a score");
			}

			if (!IsVisual && string.IsNullOrWhiteSpace(textOnlyReason)) {
				throw new ArgumentException(slug + ": text-only example needs a teaching reason");
			}
		}

		/// <summary>
		/// The page id and the spotting slug both derive from the slug, so renaming a slug moves
		/// both.
		/// </summary>
		public string PageId => "about/music-notation/" + Slug;
		public string HowToSpotSlug => "how-to-spot-" + Slug;

		public static string TitleOf(string slug) {
			var term = NotationGlossaryGenerator.Terms.FirstOrDefault(t => t.Slug == slug);

			if (term == null) {
				throw new ArgumentException("Unknown glossary slug " + slug);
			}

			return term.Title;
		}

		public Score BuildScore(IZContext context) {
			if (Configure == null) {
				throw new InvalidOperationException(Slug + " is text-only");
			}

			var builder = new NotationExampleScore();
			Configure(builder);

			return builder.Build(context, Slug, TitleOf(Slug));
		}

		// 0 for a single-staff example, null for a grand staff or a
		// text-only example.
		public uint? StaffIdx {
			// Each read runs Configure on a fresh builder, so Configure must tolerate being called
			// more than once.
			get {
				if (!IsVisual) {
					return default;
				}

				var builder = new NotationExampleScore();
				Configure(builder);

				return builder.StaffIdx;
			}
		}
	}
}
