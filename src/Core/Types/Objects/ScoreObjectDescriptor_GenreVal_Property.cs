/*
 * Exposes Score.GenreVal as a non-nullable ulong descriptor that defaults to 0UL and is settable
 * and inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_GenreVal_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_GenreVal_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "GenreVal",
                 selectionName: "genreVal",
                 type: typeof( ulong ),
                 defaultValue: 0UL,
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
         return t_this.GenreVal;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null maps to 0UL, matching the declared default. The unboxing cast needs an exact
         // ulong, so a boxed int 5 throws InvalidCastException, while 5UL is stored as 5.
         t_this.GenreVal = ( ulong )( val ?? 0UL );
      }
   }
}
