/*
 * Reads and writes the Score.User TuneUser reference as a nullable descriptor that is settable and
 * inherited, with no selection-set entries.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_User_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_User_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "User",
                 selectionName: "user",
                 type: typeof( TuneUser ),
                 defaultValue: null,
                 selectionSets: new(),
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
         return t_this.User;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a TuneUser is stored as null, clearing the reference without error.
         t_this.User = ( val as TuneUser );
      }
   }
}
