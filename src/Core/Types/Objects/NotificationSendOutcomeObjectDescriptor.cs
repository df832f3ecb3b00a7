/*
 * Registers NotificationSendOutcome with the type map, using that one name for both name arguments
 * and passing the flags false then true, without loading any property descriptors.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Notifications;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Spans;

namespace Veldetro.Core.Types.Objects
{
    public class NotificationSendOutcomeObjectDescriptor: ZObjectDescriptor
    {
        public NotificationSendOutcomeObjectDescriptor(IZTypeMap typeMap):base(typeMap,  "NotificationSendOutcome", "NotificationSendOutcome", typeof(Veldetro.Core.Notifications.NotificationSendOutcome), false, true)
        {
        }
    }
}
