/*
 * Exposes Score.CreatedAt as a non-nullable DateTime descriptor that is settable but not
 * inherited. Its declared default is null, even though the property type is a value type.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_CreatedAt_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "CreatedAt",
                 selectionName: "createdAt",
                 type: typeof( DateTime ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.CreatedAt;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null becomes default(DateTime), which is DateTime.MinValue, so clearing the value
         // stores that minimum. A value boxed as any other type, such as a date string, makes the
         // unboxing cast throw InvalidCastException.
         t_this.CreatedAt = ( DateTime )( val ?? default( DateTime ) );
      }
   }
}
