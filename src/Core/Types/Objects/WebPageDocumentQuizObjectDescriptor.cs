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
    /// Defines the object descriptor for the type WebPageDocumentQuiz.
    /// To use this:
    ///
    /// 1) Create the object WebPageDocumentQuiz
    /// 2) Create and load the object descriptor WebPageDocumentQuizObjectDescriptor
    /// 3) Adding the object descriptor to the type map
    ///
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the descriptor</param>
        public WebPageDocumentQuizObjectDescriptor( IZTypeMap typeMap ) : base( typeMap, "WebPageDocumentQuiz", "WebPageDocumentQuizInput",
                        typeof( WebPageDocumentQuiz ), false, false, (byte) 0 )
        {
            // The properties are loaded in this order: the record's own fields first, then the
            // inherited bookkeeping fields. Keep to this order when adding fields, in case
            // consumers list properties in load order.
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_QuizId_Property( typeMap ));
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_Title_Property( typeMap ));
            // The Questions field refers to WebPageDocumentQuestion, so that type also needs a
            // descriptor in the same type map for nested values to be described.
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_Questions_Property( typeMap ));
            // Uuid, EventProperties, EventTags, Log and Context are loaded for every record type
            // in these files, each with a class of its own per type.
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_Uuid_Property( typeMap ));
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_EventProperties_Property( typeMap ));
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_EventTags_Property( typeMap ));
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_Log_Property( typeMap ));
            LoadProperty( new WebPageDocumentQuizObjectDescriptor_Context_Property( typeMap ));
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the QuizId
    /// contributed from WebPageDocumentQuiz
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_QuizId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuizObjectDescriptor_QuizId_Property(IZTypeMap typeMap ) : base( typeMap, "QuizId", "quizId", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // QuizId is settable but, unlike Title, is set through RequireReference, so it is
            // treated as a required string.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the QuizId
        /// </summary>
        /// <returns>QuizId for the WebPageDocumentQuiz</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).QuizId;
        }

        /// <summary>
        /// Set the value for the QuizId
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).QuizId = ZTypeDescriptor.RequireReference<string>( val, "QuizId");
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Title
    /// contributed from WebPageDocumentQuiz
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuizObjectDescriptor_Title_Property(IZTypeMap typeMap ) : base( typeMap, "Title", "title", typeof( string ), null, new HashSet< string >(), null, true )
        {
            // The last base argument is true here and on the section's Heading and Body, and false
            // on every other field. These are also the only string fields whose setter uses "as
            // string", so a null or non-string value is stored as null and does not throw.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Title
        /// </summary>
        /// <returns>Title for the WebPageDocumentQuiz</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Title;
        }

        /// <summary>
        /// Set the value for the Title
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Title = val as string;
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Questions
    /// contributed from WebPageDocumentQuiz
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_Questions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuizObjectDescriptor_Questions_Property(IZTypeMap typeMap ) : base( typeMap, "Questions", "questions", typeof( List<WebPageDocumentQuestion> ), null, new HashSet< string >( new string[] { null }), null, false )
        {
            // Questions is a required list reference. It passes the same set holding one null
            // entry that Answers does.
            IsSettable = true;
        }

        /// <summary>
        /// Get the value for the Questions
        /// </summary>
        /// <returns>Questions for the WebPageDocumentQuiz</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Questions;
        }

        /// <summary>
        /// Set the value for the Questions
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Questions = ZTypeDescriptor.RequireReference<List<WebPageDocumentQuestion>>( val, "Questions");
        }
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuiz.Uuid
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuizObjectDescriptor_Uuid_Property( IZTypeMap typeMap ) : base( typeMap, "Uuid", "uuid", typeof( string ), null, new HashSet< string >(), null, false )
        {
            // The inherited bookkeeping fields that follow are hidden and read-only through the
            // descriptor, the same as on the question record.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuiz.Uuid
        /// </summary>
        /// <returns>Uuid for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Uuid;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuiz.EventProperties
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuizObjectDescriptor_EventProperties_Property( IZTypeMap typeMap ) : base( typeMap, "EventProperties", "eventProperties", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // EventProperties is exposed only to code that reads it through GetValue, never
            // through input or output.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuiz.EventProperties
        /// </summary>
        /// <returns>EventProperties for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).EventProperties;
        }       
    }

    /// <summary>
    /// Defines a property descriptor for the first class property WebPageDocumentQuiz.EventTags
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>        
        public WebPageDocumentQuizObjectDescriptor_EventTags_Property( IZTypeMap typeMap ) : base( typeMap, "EventTags", "eventTags", typeof( Dictionary< string, object>), null, new HashSet< string >(), null, false )
        {
            // EventTags carries the same hidden, read-only flags.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value of the first class property WebPageDocumentQuiz.EventTags
        /// </summary>
        /// <returns>EventTags for the given object</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).EventTags;
        }       
    }

    /// <summary>
    /// Defines an object property descriptor for the Log
    /// contributed from WebPageDocumentQuiz
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuizObjectDescriptor_Log_Property(IZTypeMap typeMap ) : base( typeMap, "Log", "log", typeof( IZLogger ), null, new HashSet< string >(), null, false )
        {
            // Log has no setter override, so only GetValue is supplied for it.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Log
        /// </summary>
        /// <returns>Log for the WebPageDocumentQuiz</returns>
        public override object GetValue(object o)
        {
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Log;
        }
    }

    /// <summary>
    /// Defines an object property descriptor for the Context
    /// contributed from WebPageDocumentQuiz
    /// </summary>
    public class WebPageDocumentQuizObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="typeMap">Name of the type map to use with the property</param>
        public WebPageDocumentQuizObjectDescriptor_Context_Property(IZTypeMap typeMap ) : base( typeMap, "Context", "context", typeof( IZContext ), null, new HashSet< string >(), null, false )
        {
            // Context is hidden from input and output but settable, so it can be assigned when the
            // record is attached to a context.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        /// <summary>
        /// Get the value for the Context
        /// </summary>
        /// <returns>Context for the WebPageDocumentQuiz</returns>
        public override object GetValue(object o)
        {
            // A non-quiz object throws with its runtime type in the message. A null object fails
            // earlier, inside o.GetType().
            return ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Context;
        }

        /// <summary>
        /// Set the value for the Context
        /// </summary>
        public override void SetValue(object o, object val )
        {
            ( ( o as WebPageDocumentQuiz ) ?? throw new NullReferenceException( string.Format( "{0} is not a WebPageDocumentQuiz", o.GetType() ) ) ).Context = ZTypeDescriptor.RequireReference<IZContext>( val, "Context");
        }
    }
}
