/*
 * Exposes Score.FileId as a nullable string descriptor that appears only in the "Full" selection
 * set. It carries an ApiAuthorizeAttribute built from ZPolicy.None and ZUserRole.Admin, and its
 * get and set go straight to Score.FileId.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_FileId_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_FileId_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "FileId",
                 selectionName: "fileId",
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
         return t_this.FileId;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Any non-string value is stored as null rather than rejected.
         t_this.FileId = ( val as string );
      }
   }
}
