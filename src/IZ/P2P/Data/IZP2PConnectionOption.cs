namespace IZ.P2P.Data
{
    /// <summary>
    /// One address a member listens on for one content type.
    /// </summary>
    public interface IZP2PConnectionOption
    {
        string ContentType { get; }

        string IpAddress { get; }

        ushort PortNumber { get; }

        ZP2PAccessibility Accessibility { get; }
    }
}
