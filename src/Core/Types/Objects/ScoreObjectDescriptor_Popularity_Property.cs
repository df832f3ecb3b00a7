/*
 * Reads and writes Score.Popularity as a nullable short descriptor that is settable and not
 * inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Popularity_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Popularity_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Popularity",
                 selectionName: "popularity",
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
         return t_this.Popularity;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Only a boxed short survives the as cast, so a boxed int 40 is stored as null, while
         // (short)40 is stored as 40.
         t_this.Popularity = ( val as short? );
      }
   }
}
