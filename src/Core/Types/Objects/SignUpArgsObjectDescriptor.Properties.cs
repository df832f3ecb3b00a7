/*
 * Describes four members of IZ.Core.Auth.Args.SignUpArgs (EventProperties, EventTags, Log and
 * Context) to the Z type map. Each member gets one ZPropertyDescriptor subclass, which passes a
 * Pascal-case name, a camel-case name and the member's CLR type to the base constructor. Every
 * descriptor here sets IsInputIgnored, IsOutputIgnored and IsInherited. GetValue on each one
 * checks that the target is a SignUpArgs and returns the member. Only the Context descriptor also
 * marks itself settable and overrides SetValue.
 */
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// EventProperties is typed as Dictionary&lt;string, object&gt; and passes default for its
    /// default-value argument; it overrides GetValue only.
    /// </summary>
    public class SignUpArgsObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SignUpArgsObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        /// <summary>
        /// A target that is not a SignUpArgs makes the as-cast yield null, so the throw expression
        /// raises NullReferenceException naming the target's runtime type; a null target also ends
        /// in NullReferenceException.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.SignUpArgs ?? throw new System.NullReferenceException($"{o.GetType()} is not a SignUpArgs")).EventProperties;
        }

    }

    public class SignUpArgsObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SignUpArgsObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.SignUpArgs ?? throw new System.NullReferenceException($"{o.GetType()} is not a SignUpArgs")).EventTags;
        }

    }

    /// <summary>
    /// Log is typed as the IZLogger interface and, like the two dictionary members above, overrides
    /// GetValue only.
    /// </summary>
    public class SignUpArgsObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SignUpArgsObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.SignUpArgs ?? throw new System.NullReferenceException($"{o.GetType()} is not a SignUpArgs")).Log;
        }

    }

    /// <summary>
    /// Context is the only settable member in this file: IsSettable is turned on and SetValue is
    /// overridden.
    /// </summary>
    public class SignUpArgsObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public SignUpArgsObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new System.Collections.Generic.HashSet<string>(), default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        

        public override object GetValue(object o)
        {
            return (o as IZ.Core.Auth.Args.SignUpArgs ?? throw new System.NullReferenceException($"{o.GetType()} is not a SignUpArgs")).Context;
        }

        /// <summary>
        /// Casts the target exactly as GetValue does, then passes val and the name "Context" to
        /// ZTypeDescriptor.RequireReference&lt;IZContext&gt;, so any check or error reporting for
        /// val happens there before the assignment.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as IZ.Core.Auth.Args.SignUpArgs ?? throw new System.NullReferenceException($"{o.GetType()} is not a SignUpArgs")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

}
