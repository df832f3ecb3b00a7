/*
 * Reads Score.IsCatalogueManaged as a bool descriptor that defaults to false. There is no SetValue
 * override and IsSettable stays unset, so the descriptor has no write path.
 */
using System;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
   public class ScoreObjectDescriptor_IsCatalogueManaged_Property : ZPropertyDescriptor
   {
      public ScoreObjectDescriptor_IsCatalogueManaged_Property( IZTypeMap typeMap )
         : base( typeMap: typeMap,
                 name: "IsCatalogueManaged",
                 selectionName: "isCatalogueManaged",
                 type: typeof( bool ),
                 defaultValue: false,
                 selectionSets: new(),
                 authorize: null,
                 isNullable: false )
      {
         // The value is flagged as ignored for both input and output.
         IsInputIgnored = true;
         IsOutputIgnored = true;
      }

      public override object GetValue( object o )
      {
         // A non-Score or null target ends in NullReferenceException.
         var t_this = o as Score ?? throw new NullReferenceException( $"{o.GetType()} is not a Score" );
         return t_this.IsCatalogueManaged;
      }
   }
}
