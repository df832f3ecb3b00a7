/*
 * Registers the WebPageVideo type with the IZ type system. The constructor passes the names
 * WebPageVideo and WebPageVideoInput and the CLR type to ZObjectDescriptor, then loads one
 * property descriptor per member. Each descriptor is built with the same IZTypeMap the object
 * descriptor receives, so all of them share one map.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using Veldetro.Core.WebPages.Videos;

namespace Veldetro.Core.Types.Objects
{
      /// <summary>
      /// Assembled entirely in its constructor; it declares no fields or overrides of its own.
      /// </summary>
      public class WebPageVideoObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The false, false and zero-byte arguments go to the base constructor unchanged.
        /// LoadProperty is then called nineteen times, once per descriptor, in the order listed.
        /// </summary>
        public WebPageVideoObjectDescriptor(IZTypeMap typeMap)
          : base(typeMap, "WebPageVideo", "WebPageVideoInput", typeof (WebPageVideo), false, false, (byte) 0)
        {
          // Each descriptor is cast up to ZPropertyDescriptor before loading.
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Id_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Url_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_PosterUrl_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_CaptionsUrl_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_DurationSeconds_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Width_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Height_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_UploadedAt_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_ContentHash_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_YouTubeId_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_TipsJson_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_IsoDuration_Property(typeMap));
          // From KeyId onward, the member names match the inherited group on WebPageSection:
          // KeyId, ItemId, Uuid, EventProperties, EventTags, Log and Context.
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_KeyId_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_ItemId_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Uuid_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_EventProperties_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_EventTags_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Log_Property(typeMap));
          this.LoadProperty((ZPropertyDescriptor) new WebPageVideoObjectDescriptor_Context_Property(typeMap));
        }
    }

}
