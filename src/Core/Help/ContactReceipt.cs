/*
 * Holds one settable string, Id, and nothing else.
 */
namespace Veldetro.Core.Help
{
    public class ContactReceipt
    {
        public string Id { get; set; }
    }
}
