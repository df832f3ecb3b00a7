/*
 * Exposes Score.SourceId as a nullable string descriptor that appears only in the "Full" selection
 * set. It carries an ApiAuthorizeAttribute built from ZPolicy.None and ZUserRole.Admin, the same
 * pairing used for FileId and File.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Sources;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_SourceId_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_SourceId_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "SourceId",
                 selectionName: "sourceId",
                 type: typeof( string ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    "Full"
                 } ),
                 authorize: new ApiAuthorizeAttribute( ZPolicy.None,
                                                       ZUserRole.Admin ),
                 isNullable: true )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.SourceId;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Any non-string value is stored as null.
         t_this.SourceId = ( val as string );
      }
   }
}
