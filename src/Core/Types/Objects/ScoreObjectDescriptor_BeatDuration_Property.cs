/*
 * Reads Score.BeatDuration as a long descriptor with a default of 0L. There is no SetValue
 * override and IsSettable stays unset, so the descriptor offers no write path.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_BeatDuration_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_BeatDuration_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "BeatDuration",
                 selectionName: "beatDuration",
                 type: typeof( long ),
                 defaultValue: 0L,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         // Both the input and the output flags mark this value as ignored.
         IsInputIgnored = true;
         IsOutputIgnored = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.BeatDuration;
      }
   }
}
