/*
 * Exposes Score.PageId as a nullable string descriptor listed in the null, "Score", "Lite" and
 * "Full" selection sets, the same four as ArrangementKind. It is settable while also carrying the
 * input-ignored flag.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_PageId_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_PageId_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "PageId",
                 selectionName: "pageId",
                 type: typeof( string ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    null,
                    "Score",
                    "Lite",
                    "Full"
                 } ),
                 authorize: null,
                 isNullable: true )
      {
         IsInputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.PageId;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a string is stored as null, which clears the id without raising an
         // error.
         t_this.PageId = ( val as string );
      }
   }
}
