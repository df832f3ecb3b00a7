/*
 * Describes WebPages.WebPageDocumentLesson to the IZ type map under the names
 * WebPageDocumentLesson and WebPageDocumentLessonInput, loading nine property descriptors from the
 * shared type map. Four are the lesson's own settable members: LessonId and Complete as strings,
 * StepIds as a List<string>, and Steps as a List<WebPageDocumentLessonStep>, whose elements
 * WebPageDocumentLessonStepObjectDescriptor describes. The other five (Uuid, EventProperties,
 * EventTags, Log, Context) are marked inherited and ignored for input and output, and only Context
 * is settable. Every accessor casts the boxed object to the lesson type and throws on a mismatch.
 * Every setter here stores the value that ZTypeDescriptor.RequireReference returns.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Each construction of this descriptor allocates a fresh instance of all nine property
    /// descriptors; none of them is shared with another object descriptor.
    /// </summary>
    public class WebPageDocumentLessonObjectDescriptor : ZObjectDescriptor
    {
        public WebPageDocumentLessonObjectDescriptor(IZTypeMap typeMap)
                   : base(typeMap, "WebPageDocumentLesson", "WebPageDocumentLessonInput", typeof(Veldetro.Core.WebPages.WebPageDocumentLesson), false, false, (byte)0x00)
        {
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_LessonId_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_Complete_Property(typeMap));
            // StepIds and Steps load as two separate properties. Nothing in this descriptor keeps
            // the id list and the step list consistent with each other, so a caller can set one
            // without the other.
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_StepIds_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_Steps_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageDocumentLessonObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_LessonId_Property : ZPropertyDescriptor
    {
        public WebPageDocumentLessonObjectDescriptor_LessonId_Property(IZTypeMap typeMap)
            : base(typeMap, "LessonId", "lessonId", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            // LessonId keeps the base ignore and inherited flags and only turns on IsSettable,
            // making it readable and writable through the type map.
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            // A wrong type makes the as-cast yield null and triggers the throw. A null o throws
            // earlier, from o.GetType() inside the message.
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.LessonId;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            obj.LessonId = ZTypeDescriptor.RequireReference<string>(val, "LessonId");
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_Complete_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Complete is declared with typeof(string), and both accessors treat it as a string, going
        /// through RequireReference&lt;string&gt; just like LessonId.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_Complete_Property(IZTypeMap typeMap)
            : base(typeMap, "Complete", "complete", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.Complete;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            obj.Complete = ZTypeDescriptor.RequireReference<string>(val, "Complete");
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_StepIds_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// StepIds passes a HashSet holding one null entry, where the scalar string properties pass
        /// an empty set. Steps, and the list and object properties of the lesson step descriptor,
        /// pass the same one-null set.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_StepIds_Property(IZTypeMap typeMap)
            : base(typeMap, "StepIds", "stepIds", typeof(List<string>), default(object), new HashSet<string>() { null }, default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.StepIds;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            // Setting StepIds swaps in whatever list RequireReference returns. Its entries are not
            // checked against the Steps list or against each other, so duplicates pass through.
            obj.StepIds = ZTypeDescriptor.RequireReference<List<string>>(val, "StepIds");
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_Steps_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Steps is typed as a list of WebPageDocumentLessonStep, so each element's members are the
        /// ones WebPageDocumentLessonStepObjectDescriptor loads.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_Steps_Property(IZTypeMap typeMap)
            : base(typeMap, "Steps", "steps", typeof(List<Veldetro.Core.WebPages.WebPageDocumentLessonStep>), default(object), new HashSet<string>() { null }, default(IApiAuthorize), false)
        {
            IsSettable = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.Steps;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            // The step list is replaced as a whole by the RequireReference result. This setter
            // does no per-element work, such as sorting by Order or matching StepIds.
            obj.Steps = ZTypeDescriptor.RequireReference<List<Veldetro.Core.WebPages.WebPageDocumentLessonStep>>(val, "Steps");
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid has no SetValue override and IsSettable keeps its base value, so it can only be
        /// read here and is ignored for input and output.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.Uuid;
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties returns the lesson's Dictionary&lt;string, object&gt; member as the
        /// property gives it, with no write path in this descriptor.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.EventProperties;
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// EventTags has the same dictionary type and flags as EventProperties.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.EventTags;
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Log is typed as IZLogger and can only be read through this descriptor.
        /// </summary>
        public WebPageDocumentLessonObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.Log;
        }
    }
    public class WebPageDocumentLessonObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public WebPageDocumentLessonObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), default(object), new HashSet<string>(), default(IApiAuthorize), false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Context is the one inherited, ignored member of the lesson that is settable, which
            // matches its SetValue override.
            IsSettable = true;
            IsInherited = true;
        }
        
        public override object GetValue(object o) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            return obj.Context;
        }
        
        public override void SetValue(object o, object val) {
            var obj = o as WebPages.WebPageDocumentLesson ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentLesson");
            // The new context is the value RequireReference<IZContext> returns for the incoming
            // object and the name "Context".
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
}
