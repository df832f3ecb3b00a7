/*
 * Exposes Score.Title as a non-nullable string descriptor that is settable and inherited, with no
 * declared default value.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_Title_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Title_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Title",
                 selectionName: "title",
                 type: typeof( string ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         IsSettable = true;
         IsInherited = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Title;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // Unlike the nullable string descriptors, the value is not cast with as. It is handed to
         // ZTypeDescriptor.RequireReference with the name "Title", and Score.Title is assigned
         // that result.
         t_this.Title = ZTypeDescriptor.RequireReference<string>( val, "Title" );
      }
   }
}
