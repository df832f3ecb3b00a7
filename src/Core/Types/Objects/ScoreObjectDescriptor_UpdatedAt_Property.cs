/*
 * Reads and writes Score.UpdatedAt as a nullable DateTime descriptor that is settable and not
 * inherited, mirroring GeneratedAt.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_UpdatedAt_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "UpdatedAt",
                 selectionName: "updatedAt",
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
         return t_this.UpdatedAt;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null clears the timestamp and a boxed DateTime is kept. A string such as a formatted
         // date is not parsed and also becomes null.
         t_this.UpdatedAt = ( val as DateTime? );
      }
   }
}
