/*
 * Reads and writes Score.GeneratedAt as a nullable DateTime descriptor that is settable and not
 * inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_GeneratedAt_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_GeneratedAt_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "GeneratedAt",
                 selectionName: "generatedAt",
                 type: typeof( DateTime? ),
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
         return t_this.GeneratedAt;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null clears the timestamp and a boxed DateTime is kept as it is. Any other type, such
         // as a date string, also becomes null, because the as cast does no parsing.
         t_this.GeneratedAt = ( val as DateTime? );
      }
   }
}
