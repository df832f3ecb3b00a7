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
    /// Defines an object property descriptor for the Answers
    /// contributed from WebPageDocumentQuestion
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Answers_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuestionObjectDescriptor_Answers_Property(IZTypeMap typeMap ) : base( typeMap, "Answers", "answers", typeof( List<WebPageDocumentAnswer> ), null, new HashSet< string >( new string[] { null }), null, false )
        {
            // The setter goes through RequireReference, so this list is handled as a required
            // reference, unlike the nullable Title and Heading setters that assign with "as". The
            // constructor also passes a set holding a single null entry, as Questions does, where
            // every scalar field passes an empty set.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Answers
        /// </summary>
        /// <returns>Answers for the WebPageDocumentQuestion</returns>
        public override object GetValue(object o)
        {
            // A null record fails on o.GetType() while the message is built, before the throw, so
            // the caller gets a plain NullReferenceException with no type name. A record of the
            // wrong type throws with that type named.
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Answers;
        }

        /// <summary>
        /// Set the value for the Answers
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Answers = ZTypeDescriptor.RequireReference<List<WebPageDocumentAnswer>>( val, "Answers");
        }
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuestion.Uuid
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuestionObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base( typeMap, "Uuid", "uuid", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // The Uuid, EventProperties, EventTags and Log descriptors are hidden from input and
            // output and supply no setter. They can be read through GetValue but are never written
            // through the descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // These bookkeeping fields are flagged as inherited, which sets them apart from fields
            // declared on the record itself such as Answers.
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuestion.Uuid
        /// </summary>
        /// <returns>Uuid for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Uuid;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuestion.EventProperties
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuestionObjectDescriptor_EventProperties_Property( IZTypeMap typeMap ) : base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // The same flags as on Uuid: the field is readable here but hidden from input and
            // output, and the descriptor offers no way to write it.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuestion.EventProperties
        /// </summary>
        /// <returns>EventProperties for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).EventProperties;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuestion.EventTags
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuestionObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base( typeMap, "EventTags", "eventTags", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // This field is declared like EventProperties, as a string-to-object dictionary with
            // no default, and is handled the same way.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuestion.EventTags
        /// </summary>
        /// <returns>EventTags for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).EventTags;
        }       
    }

    /// <summary>
    /// Defines an object property descriptor for the Log
    /// contributed from WebPageDocumentQuestion
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuestionObjectDescriptor_Log_Property(IZTypeMap typeMap ) : base( typeMap, "Log", "log", typeof( IZLogger ), null, new HashSet< string >(), null, false )
        {
            // The logger stays out of serialised input and output and is read-only through this
            // descriptor.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Log
        /// </summary>
        /// <returns>Log for the WebPageDocumentQuestion</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Log;
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Context
    /// contributed from WebPageDocumentQuestion
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuestionObjectDescriptor_Context_Property(IZTypeMap typeMap ) : base( typeMap, "Context", "context", typeof( IZContext ), null, new HashSet< string >(), null, false )
        {
            // Context is the only hidden field that is also settable. It can be attached to a
            // record through the descriptor even though it never appears in input or output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // The setter requires an IZContext reference, and a value of any other type is
            // rejected by RequireReference rather than silently dropped.
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Context
        /// </summary>
        /// <returns>Context for the WebPageDocumentQuestion</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Context;
        }

        /// <summary>
        /// Set the value for the Context
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuestion ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuestion", o.GetType() ) ) ).Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context");
        }
    }
}
