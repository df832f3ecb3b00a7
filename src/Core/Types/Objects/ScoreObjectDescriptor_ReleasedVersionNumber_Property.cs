/*
 * Reads and writes Score.ReleasedVersionNumber as a nullable uint descriptor that is settable and
 * not inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_ReleasedVersionNumber_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_ReleasedVersionNumber_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "ReleasedVersionNumber",
                 selectionName: "releasedVersionNumber",
                 type: typeof( uint? ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.ReleasedVersionNumber;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // The as cast keeps only a boxed uint, so a boxed int 2 becomes null, while 2U is stored
         // as 2. Null clears the version number.
         t_this.ReleasedVersionNumber = ( val as uint? );
      }
   }
}
