/*
 * Exposes the Score.Parts list of ScorePart as a non-nullable, settable descriptor. It appears in
 * the null, "Score" and "Lite" selection sets but not in "Full".
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Parts_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Parts_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Parts",
                 selectionName: "parts",
                 type: typeof( List<ScorePart> ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    null,
                    "Score",
                    "Lite"
                 } ),
                 authorize: null,
                 isNullable: false )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Parts;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Unlike the nullable reference descriptors, the value is not cast with as. It is passed
         // with the name "Parts" to ZTypeDescriptor.RequireReference, and Score.Parts receives
         // whatever that call returns.
         t_this.Parts = ZTypeDescriptor.RequireReference<List<ScorePart>>( val, "Parts" );
      }
   }
}
