/*
 * Exposes Score.AttributionLine as a read-only, nullable string descriptor. Only GetValue is
 * overridden and IsSettable is never set, while the input-ignored, output-ignored and inherited
 * flags are all turned on.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_AttributionLine_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_AttributionLine_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "AttributionLine",
                 selectionName: "attributionLine",
                 type: typeof( string ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         IsInputIgnored = true;
         IsOutputIgnored = true;
         IsInherited = true;
      }

      public override object GetValue( object o )
      {
         // A target that is not a Score, null included, ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.AttributionLine;
      }
   }
}
