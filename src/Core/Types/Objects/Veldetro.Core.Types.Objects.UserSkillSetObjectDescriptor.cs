/*
 * Exposes two query methods of UserSkillSet to the IZ API. Each descriptor passes its method name,
 * ApiExecutionType.Query, its parameter list and its CLR return type to the base constructor.
 * Invoke casts the target object and forwards the call.
 */
namespace Veldetro.Core.Types.Objects;

public class UserSkillSetObjectDescriptor_GetKeys_Method : IZ.Core.Api.Types.ZMethodDescriptor
{
    public UserSkillSetObjectDescriptor_GetKeys_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetKeys", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>(), typeof(Veldetro.Core.Skills.Levels.UserSkillKey[]), new System.Collections.Generic.HashSet<string?>() { null }, default, default) 
    {
    }

    public override object? Invoke(IZ.Core.Contexts.IZContext context, object o, params object?[]? args)
    {
        // A non-UserSkillSong target throws NullReferenceException naming its type. A null target
        // also throws NullReferenceException, because o.GetType() runs while the message is being
        // built.
        return (o as Veldetro.Core.Skills.Levels.UserSkillSet ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSet")).GetKeys();
    }
}

public class UserSkillSetObjectDescriptor_GetSongs_Method : IZ.Core.Api.Types.ZMethodDescriptor
{
    public UserSkillSetObjectDescriptor_GetSongs_Method(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "GetSongs", IZ.Core.Api.ApiExecutionType.Query, new System.Collections.Generic.List<IZ.Core.Api.Types.ZParameterDescriptor>() { new IZ.Core.Api.Types.ZParameterDescriptor(typeMap, "playableIndex", typeof(long?), default, false, false, true) }, typeof(Veldetro.Core.Skills.Levels.UserSkillSong[]), new System.Collections.Generic.HashSet<string?>() { null }, default, default) 
    {
    }

    public override object? Invoke(IZ.Core.Contexts.IZContext context, object o, params object?[]? args)
    {
        // args must be non-null and hold at least one element. `as long?` turns a boxed long into
        // its value and anything else, such as null or a boxed int, into null, so GetSongs then
        // gets null.
        return (o as Veldetro.Core.Skills.Levels.UserSkillSet ?? throw new System.NullReferenceException($"{ o.GetType() } is not a UserSkillSet")).GetSongs(args[0] as long?);
    }
}
