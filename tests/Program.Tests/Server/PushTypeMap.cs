using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Notifications;
using Veldetro.Core.Types.Methods.Mutations;
using Veldetro.Core.Types.Methods.Queries;
using Veldetro.Core.Types.Objects;

namespace Program.Tests.Server
{
    /// <summary>The browser-push part of TuneTypeMap, built the same way.</summary>
    public class PushTypeMap : IZTypeMap
    {
        public Dictionary<string, ZTypeDescriptor> ApiTypes { get; } = new Dictionary<string, ZTypeDescriptor>();

        public Dictionary<Type, Dictionary<Type, Dictionary<string, ZMethodDescriptor>>> ApiMethods { get; }

        public Dictionary<string, ZObjectDescriptor> ApiObjects { get; }

        public PushTypeMap()
        {
            ApiMethods = new Dictionary<Type, Dictionary<Type, Dictionary<string, ZMethodDescriptor>>>
            {
                [typeof(ZQueryBase)] = new Dictionary<Type, Dictionary<string, ZMethodDescriptor>>
                {
                    [typeof(BrowserPushQuery)] = new Dictionary<string, ZMethodDescriptor> { ["browserPushStatus"] = new BrowserPushStatusQueryDescriptor(this) },
                },
                [typeof(ZMutationBase)] = new Dictionary<Type, Dictionary<string, ZMethodDescriptor>>
                {
                    [typeof(BrowserPushMutation)] = new Dictionary<string, ZMethodDescriptor>
                    {
                        ["subscribePush"] = new SubscribePushMutationDescriptor(this),
                        ["unsubscribePush"] = new UnsubscribePushMutationDescriptor(this),
                    },
                },
            };
            ApiObjects = new Dictionary<string, ZObjectDescriptor>
            {
                ["BrowserPushStatus"] = new BrowserPushStatusObjectDescriptor(this),
                ["BrowserPushRegistration"] = new BrowserPushRegistrationObjectDescriptor(this),
            };
        }
    }
}
