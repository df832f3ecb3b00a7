/*
 * Serializable record of an image's ETag, Last-Modified and fetch time.
 */
using System;

namespace Lib.UI
{
  [Serializable] public class UnityImageMeta
  {
    public string etag { get; set; }
    public string lastModified { get; set; }
    public long fetchedUnix { get; set; }
  }
}
