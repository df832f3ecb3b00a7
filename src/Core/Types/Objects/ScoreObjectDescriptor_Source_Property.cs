/*
 * Reads and writes the Score.Source ScoreSource reference as a nullable, settable descriptor
 * flagged as ignored for output. Unlike SourceId, it carries no authorize attribute.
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
   public class ScoreObjectDescriptor_Source_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_Source_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "Source",
                 selectionName: "source",
                 type: typeof( ScoreSource ),
                 defaultValue: null,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: true )
      {
         IsOutputIgnored = true;
         IsSettable = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.Source;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A value that is not a ScoreSource is stored as null rather than rejected.
         t_this.Source = ( val as ScoreSource );
      }
   }
}
