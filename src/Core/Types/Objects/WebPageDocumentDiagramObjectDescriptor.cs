    /*
     * Describes WebPageDocumentDiagram to the type map: the constructor registers one property
     * descriptor per member, and each descriptor casts the target to WebPageDocumentDiagram before
     * reading or writing one member. Most of its members are strings, split into a required one
     * set through RequireReference (Title) and optional ones set with an as-cast (DiagramId,
     * Caption, Key, Notes). KeySig is a ushort with a zero fallback, and Styles is a list of
     * strings. The shared Uuid, EventProperties, EventTags, Log and Context members are registered
     * after the diagram-specific ones.
     */
    using System;
    using System.Collections.Generic;
    using IZ.Core.Api;
    using IZ.Core.Api.Types;
    using IZ.Core.Data.Attributes;
    using IZ.Core.Observability.Logging;
    using IZ.Core.Contexts;

    #nullable disable
namespace Veldetro.Core.Types.Objects
{
    public class WebPageDocumentDiagramObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Apart from the name pair and the described type, the base arguments match those of the
        /// challenge descriptor.
        /// </summary>
        public WebPageDocumentDiagramObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "WebPageDocumentDiagram", "WebPageDocumentDiagramInput", typeof (global::Veldetro.Core.WebPages.WebPageDocumentDiagram), false, false, (byte)0)
        {
            // DiagramId through Notes are registered first, then the five shared members. A member
            // is registered by this descriptor only if it gets a LoadProperty call here.
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_DiagramId_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Title_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Caption_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Key_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_KeySig_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Styles_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Notes_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new WebPageDocumentDiagramObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_DiagramId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// DiagramId passes true as the final base argument and its setter accepts null, so, unlike
        /// ChallengeId in the challenge descriptor, it can be left unset.
        /// </summary>
        public WebPageDocumentDiagramObjectDescriptor_DiagramId_Property(IZTypeMap typeMap) : base(typeMap, "DiagramId", "diagramId", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).DiagramId;
        }
        /// <summary>
        /// The as-cast stores a string as given. Null, or any non-string value such as a boxed 42,
        /// becomes null without throwing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).DiagramId = val as System.String;
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Title_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Title_Property(IZTypeMap typeMap) : base(typeMap, "Title", "title", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Title;
        }
        /// <summary>
        /// Title is the only string member here set through RequireReference, which matches the
        /// false final argument in its base call.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Title = ZTypeDescriptor.RequireReference<System.String>(val, "Title");
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Caption_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Caption_Property(IZTypeMap typeMap) : base(typeMap, "Caption", "caption", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Caption;
        }
        /// <summary>
        /// Caption, Key and Notes share DiagramId's nullable pattern: a true final argument and an
        /// as-cast setter.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Caption = val as System.String;
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Key_Property : ZPropertyDescriptor
    {
        public WebPageDocumentDiagramObjectDescriptor_Key_Property(IZTypeMap typeMap) : base(typeMap, "Key", "key", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Key;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Key = val as System.String;
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_KeySig_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The fifth base argument is a ushort zero, which matches the fallback the setter uses for
        /// null.
        /// </summary>
        public WebPageDocumentDiagramObjectDescriptor_KeySig_Property(IZTypeMap typeMap) : base(typeMap, "KeySig", "keySig", typeof (System.UInt16), (ushort)0, new System.Collections.Generic.HashSet<string>(){}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // KeySig comes back boxed as a ushort, so a caller that unboxes it as int gets an
            // InvalidCastException.
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).KeySig;
        }
        /// <summary>
        /// The fallback is cast to ushort so that the ?? yields a boxed ushort even for null. An
        /// uncast 0 would box as int and fail the unboxing. Null gives 0, a boxed ushort 12 gives
        /// 12, and a boxed int 12 throws InvalidCastException because unboxing needs the exact
        /// type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).KeySig = (ushort)(val ?? (ushort)0);
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Styles_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Styles gets the same one-element set containing null as the book's Editions member;
        /// these two are the only list-typed members in these descriptors.
        /// </summary>
        public WebPageDocumentDiagramObjectDescriptor_Styles_Property(IZTypeMap typeMap) : base(typeMap, "Styles", "styles", typeof (System.Collections.Generic.List<System.String>), null, new System.Collections.Generic.HashSet<string>(){null}, null, false)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Styles;
        }
        /// <summary>
        /// Styles goes through RequireReference with its member name, and the resulting list is
        /// assigned to the diagram's Styles member.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Styles = ZTypeDescriptor.RequireReference<System.Collections.Generic.List<System.String>>(val, "Styles");
        }
    }
    public class WebPageDocumentDiagramObjectDescriptor_Notes_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Notes is the last diagram-specific member registered before the shared ones.
        /// </summary>
        public WebPageDocumentDiagramObjectDescriptor_Notes_Property(IZTypeMap typeMap) : base(typeMap, "Notes", "notes", typeof (System.String), null, new System.Collections.Generic.HashSet<string>(){}, null, true)
        {
            this.IsSettable = true;
        }
        public override object GetValue(object o)
        {
            return (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Notes;
        }
        public override void SetValue(object o, object val)
        {
            (o as global::Veldetro.Core.WebPages.WebPageDocumentDiagram ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentDiagram", o.GetType()))).Notes = val as System.String;
        }
    }
}
