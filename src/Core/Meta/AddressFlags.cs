/*
 * Bit flags on an address: whether lookup loaded or failed, plus region and network-type markers.
 */
using System;

namespace Veldetro.Core.Meta {
  [Flags]
  public enum AddressFlags {
    Loaded = 1 << 0,
    Failed = 1 << 1,
    Eu = 1 << 2,
    Hosting = 1 << 3,
    Proxy = 1 << 4,
    Relay = 1 << 5,
    Tor = 1 << 6,
    Vpn = 1 << 7,
  }
}
