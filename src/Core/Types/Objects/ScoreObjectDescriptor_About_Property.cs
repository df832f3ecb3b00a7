/*
 * Exposes a Score's About text as a nullable string descriptor that is settable and inherited.
 * GetValue and SetValue cast the untyped target to Score and read or write Score.About directly.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_About_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_About_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "About",
                 selectionName: "about",
                 type: typeof( string ),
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
         // A target that is not a Score throws NullReferenceException naming its runtime type. A
         // null target also ends in NullReferenceException, raised by the GetType call that builds
         // the message.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.About;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // The as cast turns any non-string value into null rather than throwing.
         t_this.About = ( val as string );
      }
   }
}
