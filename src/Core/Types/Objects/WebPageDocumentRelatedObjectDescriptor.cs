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
    /// Defines the object descriptor for the type WebPageDocumentRelated.
    /// To use this:
    ///
    /// 1) Create the object WebPageDocumentRelated
    /// 2) Create and load the object descriptor WebPageDocumentRelatedObjectDescriptor
    /// 3) Adding the object descriptor to the type map
    ///
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the descriptor</param>
        public WebPageDocumentRelatedObjectDescriptor( IZTypeMap typeMap ) : base( typeMap, "WebPageDocumentRelated", "WebPageDocumentRelatedInput",
                        typeof( WebPageDocumentRelated ), false, false, (byte) 0 )
        {
            // This record exposes only Heading and OtherId as its own fields, followed by the
            // shared inherited fields.
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_Heading_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_OtherId_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_Uuid_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_EventProperties_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_EventTags_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_Log_Property( typeMap ));
            LoadProperty( new WebPageDocumentRelatedObjectDescriptor_Context_Property( typeMap ));
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Heading
    /// contributed from WebPageDocumentRelated
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_Heading_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentRelatedObjectDescriptor_Heading_Property(IZTypeMap typeMap ) : base( typeMap, "Heading", "heading", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // Heading here is set through RequireReference, unlike the section's Heading, which
            // assigns with "as string" and accepts null.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Heading
        /// </summary>
        /// <returns>Heading for the WebPageDocumentRelated</returns>
        public override object GetValue(object o)
        {
            // The getter casts with "as" and throws when the object is not this type, so a
            // descriptor must be used only with records of its own type.
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Heading;
        }

        /// <summary>
        /// Set the value for the Heading
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Heading = ZTypeDescriptor.RequireReference<string>( val, "Heading");
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the OtherId
    /// contributed from WebPageDocumentRelated
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_OtherId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentRelatedObjectDescriptor_OtherId_Property(IZTypeMap typeMap ) : base( typeMap, "OtherId", "otherId", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // OtherId is a settable string set through RequireReference in the same way as
            // Heading.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the OtherId
        /// </summary>
        /// <returns>OtherId for the WebPageDocumentRelated</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).OtherId;
        }

        /// <summary>
        /// Set the value for the OtherId
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).OtherId = ZTypeDescriptor.RequireReference<string>( val, "OtherId");
        }
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentRelated.Uuid
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentRelatedObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base( typeMap, "Uuid", "uuid", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // Uuid is hidden and read-only here, as on the other record types.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentRelated.Uuid
        /// </summary>
        /// <returns>Uuid for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Uuid;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentRelated.EventProperties
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentRelatedObjectDescriptor_EventProperties_Property( IZTypeMap typeMap ) : base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // EventProperties is hidden from input and output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentRelated.EventProperties
        /// </summary>
        /// <returns>EventProperties for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).EventProperties;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentRelated.EventTags
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentRelatedObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base( typeMap, "EventTags", "eventTags", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // EventTags is hidden from input and output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentRelated.EventTags
        /// </summary>
        /// <returns>EventTags for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).EventTags;
        }       
    }

    /// <summary>
    /// Defines an object property descriptor for the Log
    /// contributed from WebPageDocumentRelated
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentRelatedObjectDescriptor_Log_Property(IZTypeMap typeMap ) : base( typeMap, "Log", "log", typeof( IZLogger ), null, new HashSet< string >(), null, false )
        {
            // The logger has no setter and is hidden.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Log
        /// </summary>
        /// <returns>Log for the WebPageDocumentRelated</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Log;
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Context
    /// contributed from WebPageDocumentRelated
    /// </summary>
    public class WebPageDocumentRelatedObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentRelatedObjectDescriptor_Context_Property(IZTypeMap typeMap ) : base( typeMap, "Context", "context", typeof( IZContext ), null, new HashSet< string >(), null, false )
        {
            // Context is the only writable hidden field on this record.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Context
        /// </summary>
        /// <returns>Context for the WebPageDocumentRelated</returns>
        public override object GetValue(object o)
        {
            // Reading Context goes through the same type check as every other getter.
            return ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Context;
        }

        /// <summary>
        /// Set the value for the Context
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentRelated ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentRelated", o.GetType() ) ) ).Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context");
        }
    }
}
