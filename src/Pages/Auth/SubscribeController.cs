/*
 * Builds subscription plan cards. The subscribe page creates one card controller per known plan,
 * each bound to an element named after the plan id. A card fills in the name, the features and an
 * optional price. Its select button is disabled when the plan matches the current user's role.
 * Selecting a plan requests a checkout from the API and opens the result as a web page.
 * SubscriptionController adds nothing to its base.
 */
using System;
using System.Collections.Generic;
using Pages;
using IZ.Core.Api;
using Cysharp.Threading.Tasks;
using System.Linq;
using Lib.Behaviours;
using Lib.UI;
using UnityEngine.UIElements;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using Veldetro.Core.Auth;
using Veldetro.Core.Sitemap.Auths;
using Veldetro.Core.Users;

namespace Pages.Auth
{
    public class SubscribeController : AuthScreenSubPageController<SubscribeAuthPage>
    {
        private readonly List<SubscriptionPlanController> _plans = new();

        public SubscribeController(AuthScreen screen, VisualElement root) : base(screen, root)
        {
            foreach (var plan in SubscriptionPlans.All) {
                // For a plan id "x" the card element is "xPlan".
                _plans.Add(new(Context, Q<VisualElement>($"{plan.Id}Plan"), plan.Id));
            }
        }

        public override void Dispose()
        {
            // The base is disposed before the plan cards it created.
            base.Dispose();
            foreach (var plan in _plans)
            {
                plan.Dispose();
            }
        }
    }

    public class SubscriptionController : AuthScreenSubPageController<SubscriptionAuthPage>
    {
        public SubscriptionController(AuthScreen screen, VisualElement root) : base(screen, root) { }
    }

    public class SubscriptionPlanController : TuneUiController
    {
        private readonly string _planName;
        private readonly VisualElement _planBk;

        public SubscriptionPlanController(IZContext context, VisualElement root, string planName) : base(context, root)
        {
            _planName = planName;
            _planBk = Q<VisualElement>("planBk");

            var plan = SubscriptionPlans.Get(planName);
            Q<Label>("planName").text = plan.Name;
            // Features are joined with <br> tags, one per line.
            Q<Label>("planFeatures").text = string.Join("<br>", plan.Features);
            // The price label is optional, so a missing one is skipped.
            var planCost = root.Q<Label>("planCost");
            if (planCost != null) planCost.text = plan.Price;
            var btn = Q<Button>("selectPlanBtn");
            // With no current user, a null role is passed.
            if (plan.IsCurrent(Tune.Me.CurrentUser?.Role))
            {
                btn.text = "(Current Plan)";
                btn.SetEnabled(false);
            }
            else
            {
                btn.SetEnabled(true);
            }

            // The callback is registered even when the button is disabled.
            AddButtonCallback(btn, OnClickedSelectPlan);
            AddButtonCallback(Q<Button>("learnMoreBtn"), OnClickedLearnMore);
        }

        private void OnClickedSelectPlan()
        {
            SelectPlan().Forget();
        }

        private async UniTask SelectPlan()
        {
            try
            {
                var checkout = await Context.BeginRequest<AuthMutation>()
                    .SubscriptionCheckout(_planName)
                    .Execute();
                Tune.Navigator.OpenWebPage(checkout);
            }
            catch (Exception e)
            {
                Log.Warning(e, "[PAY] checkout for {plan} failed", _planName);
                OnApiException(e);
            }
        }

        private void OnClickedLearnMore()
        {
            // The Substring result is "subscriptions".
            Navigator.OpenAboutPage("about/subscriptions".Substring("about/".Length));
        }
    }
}
