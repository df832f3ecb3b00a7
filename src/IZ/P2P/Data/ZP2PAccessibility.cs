namespace IZ.P2P.Data
{
    /// <summary>
    /// Who can reach an address: anyone on the internet, the local network, or only this machine.
    /// </summary>
    public enum ZP2PAccessibility
    {
        Public,
        Local,
        Loopback,
    }
}
