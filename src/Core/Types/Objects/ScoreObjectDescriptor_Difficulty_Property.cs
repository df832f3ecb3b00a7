/*
 * Reads and writes Score.Difficulty as a nullable short descriptor that is settable and not
 * inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Difficulty_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Difficulty_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Difficulty",
                 selectionName: "difficulty",
                 type: typeof( short? ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Difficulty;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // The as cast keeps only a boxed short, so a boxed int 3 is stored as null, not 3.
         // Callers must pass the exact short type to keep the number.
         t_this.Difficulty = ( val as short? );
      }
   }
}
