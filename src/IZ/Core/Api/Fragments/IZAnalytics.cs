/*
 * Declares the reporting calls an app's analytics must accept from the framework and screens. The
 * calls about login, user properties, traffic status, custom events and points return a ZTask,
 * while search, screen view, engagement, collection consent and content selection return nothing.
 */
using System.Collections.Generic;
using IZ.Core.Auth;
using IZ.Core.Observability.Analytics;
using IZ.Core.Utils;

namespace IZ.Core.Api.Fragments
{
    /// <summary>The app's analytics as the framework and screens report to it.</summary>
    public interface IZAnalytics
    {
        ZTask LoginBegin(string method);

        ZTask SetUserProperties(IZIdentity identity, Dictionary<string, object> properties);

        ZTask SetTrafficStatus(AnalyticsTrafficStatus status);

        void Search(string term);

        void ScreenView(string title, string screenClass);

        void UserEngagement();

        void SetOptionalCollection(bool allowed);

        ZTask SendEvent(string name, IEventParams pars);

        void SelectContent(string contentType, string itemId);

        ZTask EarnPoints(long value, int skill);
    }
}
