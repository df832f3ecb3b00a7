/*
 * Reads and writes Score.Classification as a non-nullable SongClassification descriptor that is
 * settable and inherited, with no declared default value.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Classification_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Classification_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Classification",
                 selectionName: "classification",
                 type: typeof( SongClassification ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Classification;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null falls back to SongClassification.Music. Any other value is unboxed to
         // SongClassification, so a boxed string throws InvalidCastException rather than being
         // parsed.
         t_this.Classification = ( SongClassification )( val ?? SongClassification.Music );
      }
   }
}
