using System.Collections.Generic;

namespace IZ.Core.Api.Types
{
    /// <summary>
    /// A navigation property of an object and the keys that join it: the object's own keys
    /// against the related object's keys.
    /// </summary>
    public class ZirPropertyRelation
    {
        public string PropertyName { get; }

        public List<string> Keys { get; }

        public List<string> RelatedKeys { get; }

        public bool IsParent { get; }

        public ZirPropertyRelation(string propertyName, List<string> keys, List<string> relatedKeys, bool isParent)
        {
            PropertyName = propertyName;
            Keys = keys;
            RelatedKeys = relatedKeys;
            IsParent = isParent;
        }
    }
}
