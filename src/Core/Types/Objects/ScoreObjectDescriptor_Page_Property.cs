/*
 * Reads and writes the Score.Page WebPageContent reference through a nullable descriptor. Unlike
 * PageId, it appears in the "Score" and "Full" selection sets but not in "Lite" or the null set.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Page_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Page_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Page",
                 selectionName: "page",
                 type: typeof( WebPageContent ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    "Score",
                    "Full"
                 } ),
                 authorize: null,
                 isNullable: true )
      {
         // The input-ignored flag is set alongside IsSettable, so SetValue below stays available
         // even though input is flagged as ignored.
         IsInputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Page;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Any value that is not a WebPageContent is stored as null.
         t_this.Page = ( val as WebPageContent );
      }
   }
}
