/*
 * Builds a lesson step seed from the step json in its web page's asset dir, or from an already
 * parsed meta, and writes it into a LessonStep record. Construction creates a quiz stub when the
 * meta has a quiz, plus one challenge stub per declared challenge. UpdateDataModel upserts each
 * challenge, then replaces the stored challenge list and upserts the quiz.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Lessons.Seed
{
	/// <summary>Lesson step declared by the _lesson_step.json in its web page asset dir.</summary>
	public class LessonStepStub : DataStubId<LessonStep>
	{
		#region Seed (declared by the step's json) -------------------------------

		public LessonStepMeta			Meta			{ get; private set; }
		public LessonStub				Lesson			{ get; private set; }
		public WebPageContentStub		WebPage			{ get; set; }
		public QuizStub					Quiz			{ get; set; }
		public List<LessonChallengeStub>	Challenges	{ get; set; } = new List<LessonChallengeStub>();

		/// <summary>Optional position of the step in its lesson.</summary>
		public int?						Order		{ get; set; }

		#endregion


		public LessonStepStub( IZContext context, string id, LessonStub lesson, WebPageContentStub webPage ) : base( id )
		{
			// WebPage must be assigned before the json is loaded, because GetLessonJsonFp reads
			// its asset dir.
			WebPage = webPage;
			Lesson = lesson;
			// Read from Json file
			Meta				= LoadMetaData<LessonStepMeta>( context, GetLessonJsonFp( context ), optional: false );
			Quiz				= Meta.Quiz == null ? null : new QuizStub( this, Meta.Quiz );
			// Each challenge gets its json position as its index, so the first listed challenge
			// gets 0.
			for( var i = 0; i < Meta.Challenges.Count; i++ )
			{
				Challenges.Add( new LessonChallengeStub( this, Meta.Challenges[ i ], i ));
			}
		}

		/// <summary>
		/// Reads no file; the given meta is used as the step's json.
		/// </summary>
		public LessonStepStub( string id, LessonStub lesson, WebPageContentStub webPage, LessonStepMeta meta ) : base( id )
		{
			WebPage = webPage;
			Lesson = lesson;
			Meta = meta;
			Quiz = meta.Quiz == null ? null : new QuizStub( this, meta.Quiz );
			for( var i = 0; i < Meta.Challenges.Count; i++ )
			{
				Challenges.Add( new LessonChallengeStub( this, Meta.Challenges[ i ], i ));
			}
		}

		#region Create DataModel from Stub

		protected override async Task UpdateDataModel( IZContext context, LessonStep dbData, bool isInsert )
		{
			dbData.WebPageContentId = WebPage.ItemId;
			var newChallenges = new List<LessonChallenge>();
			// Each challenge is upserted against the stored challenge with the same item id, or
			// against null when none matches.
			foreach( var challenge in Challenges )
				newChallenges.Add( await challenge.Upsert( context, dbData.Challenges.FirstOrDefault( s => s.Id == challenge.ItemId )));
			// Keep challenges that are still referenced.
			LessonsSeed.KeepReferencedChallenges( dbData.Challenges, newChallenges, TuneLib.LessonsSeed.ReferencedChallengeIds );
			// The old list is passed to KeepReferencedChallenges above before being replaced here.
			dbData.Challenges = newChallenges;
			dbData.ChallengeRequirement = Meta.ChallengeRequirement;
			dbData.Quiz = Quiz == null ? null : await Quiz.Upsert( context,  dbData.Quiz );
			// When Order is unset, the stored order is left unchanged.
			if( Order.HasValue ) dbData.Order = Order.Value;
		}
		#endregion

		#region Helpers

		private string GetLessonJsonFp( IZContext context ) =>
			Path.Combine( WebPage.GetWebPageAssetDir( context ), "_lesson_step.json" );

		#endregion
	}
}
