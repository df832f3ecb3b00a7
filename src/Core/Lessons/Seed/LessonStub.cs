using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Files;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Seed;

namespace Veldetro.Core.Lessons.Seed
{
	/// <summary>Lesson declared by the _lesson.json in its web page asset dir.</summary>
	public class LessonStub : DataStubId<Lesson>
	{
		#region Seed (declared by the lesson's json) -----------------------------

		public WebPageContentStub		WebPage			{ get; set; }
		public DataFileContent			CoverImage		{ get; set; }
		public string					Title			{ get; set; }
		public List<LessonStepStub>		Steps			{ get; private set; } = new List<LessonStepStub>();

		#endregion


		#region Constructors -----------------------------------------------------

		private LessonMeta Meta { get; set; }

		/// <summary>The parsed lesson json.</summary>
		internal LessonMeta Profile => Meta;

		/// <summary>Every web page this lesson covers: the lesson page plus each step.</summary>
		public List<WebPageContentStub> AllPages =>
			new List<WebPageContentStub> { WebPage }.Union( Steps.Select( s => s.WebPage )).ToList();

		public LessonStub( IZContext context, string id, WebPageContentStub webPage ) : base( id )
		{
			if( webPage != null ) WebPage = webPage;
			// The lesson json is optional here, while each step's json is required.
			Meta = LoadMetaData<LessonMeta>( context, GetLessonJsonFp( context ), optional: true );
			// Only absolute steps are created here.
			foreach( var stepId in Meta.StepIds.Where( IsAbsoluteStep ))
			{
				Steps.Add( new LessonStepStub( context, StepItemId( id, stepId ), this,
											   TuneLib.WebPageSeed.FindPage( stepId )));
			}
			CoverImage = DataFileContent.ReadFromMarkdownDir( context, $"lessons/{id}", "_cover.png" );
		}

		/// <summary>True if the lesson json declares this relative step.</summary>
		public bool DeclaresRelativeStep( string slug ) => !IsAbsoluteStep( slug ) && Meta.StepIds.Contains( slug );

		/// <summary>
		/// Takes already-parsed meta and builds no steps and no cover, so callers fill those in.
		/// </summary>
		public LessonStub( string id, WebPageContentStub webPage, LessonMeta meta ) : base( id )
		{
			WebPage = webPage;
			Meta    = meta;
		}

		#endregion


		#region Create DataModel from Stub ---------------------------------------

		protected override async Task UpdateDataModel( IZContext context, Lesson data, bool isInsert )
		{
			data.OnboardingGoals	= Meta.Goals;
			data.OnboardingLevels	= Meta.Levels;
			data.OnboardingGenres	= Meta.Genres;
			data.OnboardingPriority	= Meta.Priority;

			// Database-owned (admin-authored) lesson pages keep their own content; the
			// files don't override them.
			if( data.WebPageContent != null && WebPageRevision.IsManaged( data.WebPageContent ))
			{
				ZContexts.Debug( context.Log, "[LESSON] {id} page is database-owned; the lesson files do not write it", data.Id );
				return;
			}

			// Reached only when the page is not database-owned, so a managed page keeps its id,
			// title, steps and cover.
			data.WebPageContentId	= WebPage.ItemId;
			data.Title				= Title ?? WebPage.Title;

			// Order steps
			var newSteps = new List<LessonStep>();
			var remainingSteps = Steps.ToList();
			foreach( var stepId in Meta.StepIds )
			{
				var fullStepId = StepItemId( data.Id, stepId );
				var idx = remainingSteps.FindIndex( s => s.ItemId == fullStepId );
				// Each declared step id must match exactly one remaining stub; a step listed twice
				// fails on its second use because the first match was removed.
				if( idx < 0 ) throw new SystemException( $"Lesson {data.Id}/_lesson.json contains invalid step {fullStepId}; available steps: {string.Join( ", ", remainingSteps.Select( s => s.ItemId ))}" );

				var current = await remainingSteps[idx].Upsert( context, data.Steps.FirstOrDefault( s => s.Id == fullStepId ));
				// Order follows the json list, so the first declared step gets 0 and the third
				// gets 2, whatever order the stubs were built in.
				current.Order = newSteps.Count;
				newSteps.Add( current );
				// Removing the matched stub keeps the error message listing only the steps not yet
				// placed.
				remainingSteps.RemoveAt( idx );
			}

			// Keep steps that are still referenced.
			LessonsSeed.KeepReferencedSteps( data.Steps, newSteps, TuneLib.LessonsSeed.ReferencedChallengeIds );
			data.Steps = newSteps;

			// A lesson without a _cover.png clears any stored cover file.
			data.CoverImageFile = CoverImage == null ? null : await TuneLib.FileSeed.UpdateFile( context, CoverImage, DataFileAccess.PublicRead );
			data.CompletePageContentId = Meta.Complete;
		}

		#endregion


		#region Helpers ----------------------------------------------------------

		/// <summary>A step id containing '/' is absolute; its item id replaces each '/'
		///  with '-'. Other step ids are relative to the lesson.</summary>
		public static bool IsAbsoluteStep( string stepId ) => stepId.Contains( '/' );

		/// <summary>
		/// A lesson "intro" with step "rhythm/clap" gives "intro/rhythm-clap"; step "warmup" gives
		/// "intro/warmup".
		/// </summary>
		public static string StepItemId( string lessonId, string stepId )
			=> $"{lessonId}/{(IsAbsoluteStep( stepId ) ? stepId.Replace( '/', '-' ) : stepId)}";

		private string GetLessonJsonFp( IZContext context ) =>
			Path.Combine( WebPage.GetWebPageAssetDir( context ), "_lesson.json" );

		#endregion
	}
}
