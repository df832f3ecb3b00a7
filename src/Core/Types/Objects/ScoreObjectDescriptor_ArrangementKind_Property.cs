/*
 * Maps Score.ArrangementKind to a non-nullable ScoreArrangementKind descriptor. It is listed in
 * the null, "Score", "Lite" and "Full" selection sets, and it is settable while also carrying the
 * input-ignored flag.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_ArrangementKind_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_ArrangementKind_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "ArrangementKind",
                 selectionName: "arrangementKind",
                 type: typeof( ScoreArrangementKind ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    null,
                    "Score",
                    "Lite",
                    "Full"
                 } ),
                 authorize: null,
                 isNullable: false )
      {
         IsInputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // Any non-Score target ends in NullReferenceException, including a null one, whose
         // GetType call fails while the message is built.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.ArrangementKind;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Null becomes ScoreArrangementKind.Unspecified. Otherwise val is unboxed directly, so a
         // boxed string such as "Full" makes the cast throw InvalidCastException instead of being
         // parsed.
         t_this.ArrangementKind = ( ScoreArrangementKind )( val ?? ScoreArrangementKind.Unspecified );
      }
   }
}
