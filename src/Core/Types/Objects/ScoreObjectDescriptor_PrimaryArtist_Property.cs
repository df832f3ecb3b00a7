/*
 * Reads Score.PrimaryArtist as a nullable Artist descriptor. Only GetValue is overridden and
 * IsSettable is never set, so the descriptor offers no write path.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_PrimaryArtist_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_PrimaryArtist_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "PrimaryArtist",
                 selectionName: "primaryArtist",
                 type: typeof( Artist ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         // The value is flagged as ignored for both input and output.
         IsInputIgnored = true;
         IsOutputIgnored = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.PrimaryArtist;
      }
   }
}
