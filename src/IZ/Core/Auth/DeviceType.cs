namespace IZ.Core.Auth
{
    /// <summary>
    /// The kind of device an install runs on.
    /// </summary>
    public enum DeviceType
    {
        Unknown,
        Desktop,
        Mobile,
        Handheld,
        Android,
        iOS,
        IPhone,
        Browser,
    }
}
