/*
 * Reads and writes Score.License as a non-nullable License descriptor that is settable and
 * inherited, with no declared default value.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_License_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_License_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "License",
                 selectionName: "license",
                 type: typeof( License ),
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
         return t_this.License;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null falls back to License.Unknown. Any other value must unbox to License, so a boxed
         // string throws InvalidCastException instead of being matched by name.
         t_this.License = ( License )( val ?? License.Unknown );
      }
   }
}
