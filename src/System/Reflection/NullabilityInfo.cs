/*
 * Holds nullability details for a type: read and write states that only the assembly can change,
 * plus nested element and generic-argument details built the same way.
 */
namespace System.Reflection;

public sealed class NullabilityInfo
{
    internal NullabilityInfo(Type type, NullabilityState readState, NullabilityState writeState, NullabilityInfo elementType, NullabilityInfo[] typeArguments)
    {
        Type = type;
        ReadState = readState;
        WriteState = writeState;
        ElementType = elementType;
        GenericTypeArguments = typeArguments;
    }

    public Type Type { get; }

    public NullabilityState ReadState { get; internal set; }

    public NullabilityState WriteState { get; internal set; }

    public NullabilityInfo? ElementType { get; }

    public NullabilityInfo[] GenericTypeArguments { get; }
}
