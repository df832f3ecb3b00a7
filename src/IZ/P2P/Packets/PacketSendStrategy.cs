namespace IZ.P2P.Packets
{
    /// <summary>
    /// How a packet travels. The numbers are those of LiteNetLib's DeliveryMethod, which sockets
    /// cast these to.
    /// </summary>
    public enum PacketSendStrategy : byte
    {
        ReliableUnordered = 0,
        Sequenced = 1,
        ReliableOrdered = 2,
        ReliableSequenced = 3,
        Unreliable = 4,
    }
}
