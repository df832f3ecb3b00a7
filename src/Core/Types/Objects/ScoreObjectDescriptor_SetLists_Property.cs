/*
 * Exposes the Score.SetLists list of UserSetList as a non-nullable, settable descriptor with no
 * selection-set entries and no inheritance flag.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users.Songs;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_SetLists_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_SetLists_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "SetLists",
                 selectionName: "setLists",
                 type: typeof( List<UserSetList> ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.SetLists;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // The value goes through ZTypeDescriptor.RequireReference with the name "SetLists"
         // instead of an as cast. Score.SetLists is assigned that call's result typed as
         // List<UserSetList>.
         t_this.SetLists = ZTypeDescriptor.RequireReference<List<UserSetList>>( val, "SetLists" );
      }
   }
}
