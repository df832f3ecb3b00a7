using IZ.Core.Auth;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Users {
    /// <summary>
    /// A plan a listener can hold — one page, one declaration, no component variants.
    /// <para>
    /// Free and Student are not separate pages but the same subscription page
    /// shown with a plan: IsCurrent marks which of the page's own buttons is greyed.
    /// </para>
    /// </summary>
    public sealed class SubscriptionPlan {
        /// <summary>The plan's key, as <see cref="SubscriptionPlans.Get"/> looks it up.</summary>
        public string Id { get; }
        /// <summary>The plan's display name.</summary>
        public string Name { get; }
        /// <summary>
        /// Plain text except where an entry carries markup, such as the student plan's &lt;sup&gt;
        /// tag, which is rendered as it is.
        /// </summary>
        public IReadOnlyList<string> Features { get; }
        /// <summary>Non-empty for paid plans.</summary>
        public string Price { get; }
        /// <summary>
        /// The role the plan grants. Null marks the free tier.
        /// </summary>
        public ZUserRole? Role { get; }

        /// <summary>
        /// The features array is stored without copying.
        /// </summary>
        public SubscriptionPlan(string id, string name, string[] features, string price, ZUserRole? role) {
            Id = id;
            Name = name;
            Features = features;
            Price = price;
            Role = role;
        }

        /// <summary>
        /// The free tier is current for any role below Subscriber; a paid plan is
        /// current for exactly its own role.
        /// </summary>
        public bool IsCurrent(ZUserRole? role) =>
            role != null ? Role == null ? role < ZUserRole.Subscriber : Role == role : false;
    }

    public static class SubscriptionPlans {
        /// <summary>
        /// Single throws both for an unknown id and for a duplicate one, so ids in All must be
        /// unique.
        /// </summary>
        public static SubscriptionPlan Get(string id) => All.Single(plan => plan.Id == id);

        /// <summary>
        /// Site-relative path of the page about subscriptions.
        /// </summary>
        public const string LearnMorePath = "about/subscriptions";

        /// <summary>
        /// Free comes first and has an empty Price and null Role, which is how it is marked as the
        /// free tier.
        /// </summary>
        public static IReadOnlyList<SubscriptionPlan> All { get; } = new[] {
            new SubscriptionPlan("free", "Free",
                new[] { "30 min per week play time", "No sheet music" }, "", null),
            new SubscriptionPlan("student", "Student",
                new[] { "Unlimited play time", "Full sheet music <sup>Beta</sup>" },
                "$15 per month", ZUserRole.Subscriber),
        };
    }
}
