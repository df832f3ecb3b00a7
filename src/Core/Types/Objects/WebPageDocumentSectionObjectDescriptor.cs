using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;

using Veldetro.Core.WebPages;
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Defines the object descriptor for the type WebPageDocumentSection.
    /// To use this:
    ///
    /// 1) Create the object WebPageDocumentSection
    /// 2) Create and load the object descriptor WebPageDocumentSectionObjectDescriptor
    /// 3) Adding the object descriptor to the type map
    ///
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the descriptor</param>
        public WebPageDocumentSectionObjectDescriptor( IZTypeMap typeMap ) : base( typeMap, "WebPageDocumentSection", "WebPageDocumentSectionInput",
                        typeof( WebPageDocumentSection ), false, false, (byte) 0 )
        {
            // There are twenty own fields followed by the five inherited ones. Diagram, Video and
            // Product load after their id fields.
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_SectionId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Slug_Property( typeMap ));
            // Order is the only value-typed field shown. Its default is 0, and its setter maps
            // null to 0.
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Order_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Heading_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Body_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Classes_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_FlagVal_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_PreviewImageFileId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_PreviewImageFileVersionId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_PreviewImageAlt_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_DiagramId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_VideoId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_VideoAssetId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_PosterAssetId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_CaptionsAssetId_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Actions_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Diagram_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Video_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Product_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Extensions_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Uuid_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_EventProperties_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_EventTags_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Log_Property( typeMap ));
            LoadProperty( new WebPageDocumentSectionObjectDescriptor_Context_Property( typeMap ));
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the SectionId
    /// contributed from WebPageDocumentSection
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor_SectionId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentSectionObjectDescriptor_SectionId_Property(IZTypeMap typeMap ) : base( typeMap, "SectionId", "sectionId", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // SectionId is set through RequireReference and is treated as a required string.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the SectionId
        /// </summary>
        /// <returns>SectionId for the WebPageDocumentSection</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).SectionId;
        }

        /// <summary>
        /// Set the value for the SectionId
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).SectionId = ZTypeDescriptor.RequireReference<string>( val, "SectionId");
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Slug
    /// contributed from WebPageDocumentSection
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor_Slug_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentSectionObjectDescriptor_Slug_Property(IZTypeMap typeMap ) : base( typeMap, "Slug", "slug", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // Slug is likewise required through RequireReference.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Slug
        /// </summary>
        /// <returns>Slug for the WebPageDocumentSection</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Slug;
        }

        /// <summary>
        /// Set the value for the Slug
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Slug = ZTypeDescriptor.RequireReference<string>( val, "Slug");
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Order
    /// contributed from WebPageDocumentSection
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor_Order_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentSectionObjectDescriptor_Order_Property(IZTypeMap typeMap ) : base( typeMap, "Order", "order", typeof( int ), 0, new HashSet< string >(), null, false )
        {
            // The setter unboxes with (int), so a boxed long or other numeric type throws
            // InvalidCastException rather than converting. For example, a boxed 3L fails, while a
            // boxed 3 or null (stored as 0) works.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Order
        /// </summary>
        /// <returns>Order for the WebPageDocumentSection</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Order;
        }

        /// <summary>
        /// Set the value for the Order
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Order = (int) ( val ?? (object) 0 );
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Heading
    /// contributed from WebPageDocumentSection
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor_Heading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentSectionObjectDescriptor_Heading_Property(IZTypeMap typeMap ) : base( typeMap, "Heading", "heading", typeof( string ), null, new HashSet< string >(), null, true )
        {
            // Heading is set with "as string", so a null or non-string value clears it instead of
            // throwing.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Heading
        /// </summary>
        /// <returns>Heading for the WebPageDocumentSection</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Heading;
        }

        /// <summary>
        /// Set the value for the Heading
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Heading = val as string;
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Body
    /// contributed from WebPageDocumentSection
    /// </summary>
    public class WebPageDocumentSectionObjectDescriptor_Body_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentSectionObjectDescriptor_Body_Property(IZTypeMap typeMap ) : base( typeMap, "Body", "body", typeof( string ), null, new HashSet< string >(), null, true )
        {
            // Body follows the same nullable rule as Heading: a null or non-string value is stored
            // as null.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Body
        /// </summary>
        /// <returns>Body for the WebPageDocumentSection</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Body;
        }

        /// <summary>
        /// Set the value for the Body
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentSection ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentSection", o.GetType() ) ) ).Body = val as string;
        }
    }
}
