/*
 * Registers MarketingConsentRule under one name used for both name arguments, passes true as the
 * second flag, and loads no property or method descriptors.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Notifications;

namespace Veldetro.Core.Types.Objects
{
	public class MarketingConsentRuleObjectDescriptor : ZObjectDescriptor
	{
		public MarketingConsentRuleObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap,
			"MarketingConsentRule",
			"MarketingConsentRule",
			typeof(MarketingConsentRule),
			false,
			true,
			0)
		{
		}
	}
}
