/*
 * Menu item flags: requires WebGL, or admin only.
 */
using System;

namespace Veldetro.Core.Sitemap {
  [Flags]
  public enum TuneSiteMenuFlags {
    None = 0,
    RequiresWebGl = 1 << 0,
    AdminOnly = 1 << 1,
  }
}
