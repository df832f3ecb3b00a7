/*
 * Maps DownloadSignupResult for the IZ type map under the names "DownloadSignupResult" and
 * "DownloadSignupResultInput". The object descriptor registers thirteen property descriptors and
 * one method descriptor, GetOffer. The SendElapsedMilliseconds descriptor reads and writes a
 * nullable Double on an instance cast from object.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;

using Veldetro.Core.Auth;
using IZ.Core.Observability.Logging;
using IZ.Core.Data.Attributes;
using System.Text.Json;

namespace Veldetro.Core.Types.Objects
{
  public class DownloadSignupResultObjectDescriptor : ZObjectDescriptor
  {
    public DownloadSignupResultObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "DownloadSignupResult", "DownloadSignupResultInput", typeof(DownloadSignupResult), false, false, (byte)0)
    {
      LoadProperty(new DownloadSignupResultObjectDescriptor_SendElapsedMilliseconds_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_Attempt_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_RequestId_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_Offer_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_TermsVersion_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_State_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_SendOutcome_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_SenderLabel_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_SenderAddress_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_CooldownSeconds_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_Email_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_PageId_Property(typeMap));
      LoadProperty(new DownloadSignupResultObjectDescriptor_ActionId_Property(typeMap));
      // GetOffer is loaded through LoadMethod after all properties, separately from the Offer
      // property registered above.
      LoadMethod(new DownloadSignupResultObjectDescriptor_GetOffer_Method(typeMap));
    }
  }


  public class DownloadSignupResultObjectDescriptor_SendElapsedMilliseconds_Property : IZ.Core.Api.Types.ZPropertyDescriptor
  {
    /// <summary>
    /// Settable and flagged IsOutputIgnored but not IsInputIgnored. The last base argument is true,
    /// as for the other nullable descriptors in these files.
    /// </summary>
    public DownloadSignupResultObjectDescriptor_SendElapsedMilliseconds_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SendElapsedMilliseconds", "sendElapsedMilliseconds", typeof(Double?), null, new HashSet<String>(), null, true)
    {
      IsOutputIgnored = true;
      IsSettable = true;
    } 
    public override object? GetValue(object o) 
    {
      // A non-DownloadSignupResult argument throws NullReferenceException naming its runtime type.
      // A null argument throws from o.GetType().
      return (o as DownloadSignupResult ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupResult", o.GetType()))).SendElapsedMilliseconds;
    }

    /// <summary>
    /// The as-cast keeps a boxed Double, and turns null or any other type into null instead of
    /// converting it. For example, a boxed Int32 such as 250 becomes null.
    /// </summary>
    public override void SetValue(object o, object? val) 
    {
      (o as DownloadSignupResult ?? throw new NullReferenceException(String.Format("{0} is not a DownloadSignupResult", o.GetType()))).SendElapsedMilliseconds = val as Double?;
    }

  }
}
