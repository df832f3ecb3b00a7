/*
 * Reads and writes Score.SkillLevel as a nullable SkillLevel descriptor that is settable and not
 * inherited.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_SkillLevel_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_SkillLevel_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "SkillLevel",
                 selectionName: "skillLevel",
                 type: typeof( SkillLevel? ),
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
         return t_this.SkillLevel;
      }

      public override void SetValue( object o, object val )
      {
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         // A boxed SkillLevel is kept and null clears the level. A value of an unrelated type,
         // such as a level name passed as a string, is stored as null.
         t_this.SkillLevel = ( val as SkillLevel? );
      }
   }
}
