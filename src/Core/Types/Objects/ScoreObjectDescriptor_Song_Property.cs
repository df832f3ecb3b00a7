/*
 * Reads and writes the Score.Song reference as a nullable Song descriptor that is settable and has
 * no selection-set entries.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Song_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Song_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Song",
                 selectionName: "song",
                 type: typeof( Song ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException, thrown either explicitly or
         // by the GetType call.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Song;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a Song is stored as null, which clears the reference without error.
         t_this.Song = ( val as Song );
      }
   }
}
