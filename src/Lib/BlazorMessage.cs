/*
 * Carries the message sent to the page: a Topic and, in the generic subclass, a typed Data
 * payload, each serialized through SerializeObject.
 */
using IZ.Core.Json;
using IZ.Core.Observability;

namespace Lib
{
    public class BlazorMessage : IGetLogged
    {
        public string Topic { get; set; }

        public virtual string Serialize() => this.SerializeObject();
    }

    public class BlazorMessage<T> : BlazorMessage
    {
        public T Data { get; set; }

        public override string Serialize() => this.SerializeObject();
    }
}
