/*
 * Exposes Score.SongId as a nullable string descriptor that is settable, not inherited, and absent
 * from every selection set.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_SongId_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_SongId_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "SongId",
                 selectionName: "songId",
                 type: typeof( string ),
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
         return t_this.SongId;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Any non-string value is stored as null rather than converted.
         t_this.SongId = ( val as string );
      }
   }
}
