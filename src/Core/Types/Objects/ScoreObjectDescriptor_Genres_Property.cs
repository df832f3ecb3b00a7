/*
 * Reads and writes Score.Genres as a non-nullable MusicGenre descriptor that is settable and
 * inherited, yet flagged as ignored for both input and output.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Sounds;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Genres_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Genres_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Genres",
                 selectionName: "genres",
                 type: typeof( MusicGenre ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Genres;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null becomes MusicGenre.Unknown. Any other value is unboxed straight to MusicGenre with
         // no range check and stored as it arrives.
         t_this.Genres = ( MusicGenre )( val ?? MusicGenre.Unknown );
      }
   }
}
