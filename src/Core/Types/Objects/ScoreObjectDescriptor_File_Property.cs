/*
 * Exposes the Score.File DataFile reference as a nullable, settable descriptor with no
 * selection-set entries. It carries the same ApiAuthorizeAttribute (ZPolicy.None, ZUserRole.Admin)
 * as the FileId descriptor.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Auth;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_File_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_File_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "File",
                 selectionName: "file",
                 type: typeof( DataFile ),
                 defaultValue: null,
                 selectionSets: new(),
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
         return t_this.File;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a DataFile is stored as null, which clears Score.File without any
         // error.
         t_this.File = ( val as DataFile );
      }
   }
}
