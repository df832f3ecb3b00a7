/*
 * Links a Score to its Credits object through a nullable, settable descriptor that appears only in
 * the "Full" selection set. Reads and writes go straight to Score.Credits.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Credits_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Credits_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Credits",
                 selectionName: "credits",
                 type: typeof( Credits ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    "Full"
                 } ),
                 authorize: null,
                 isNullable: true )
      {
         IsSettable = true;
         // Sets ChildPropertyName to "Score" and ChildDeleteBehavior to ApiDeleteBehavior.Cascade.
         // Neither value is read anywhere in this class.
         ChildPropertyName = "Score";
         ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
      }

      public override object GetValue( object o )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Credits;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a Credits instance replaces the current Credits with null instead
         // of throwing.
         t_this.Credits = ( val as Credits );
      }
   }
}
