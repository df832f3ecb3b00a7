/*
 * Exposes Score.UserId as a nullable string descriptor that appears only in the "Full" selection
 * set and is settable and inherited, with no authorize attribute.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_UserId_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_UserId_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "UserId",
                 selectionName: "userId",
                 type: typeof( string ),
                 defaultValue: null,
                 selectionSets: new( new[]
                 {
                    "Full"
                 } ),
                 authorize: null,
                 isNullable: true )
      {
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.UserId;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A non-string value is stored as null, which clears the user id.
         t_this.UserId = ( val as string );
      }
   }
}
