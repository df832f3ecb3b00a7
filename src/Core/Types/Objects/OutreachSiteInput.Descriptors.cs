/*
 * Registers OutreachSiteInput as a non-scalar object type with the input name
 * OutreachSiteInputInput. Its constructor loads sixteen property descriptors that share one
 * typeMap. The Domain descriptor reads and writes the Domain string after casting the untyped
 * object to OutreachSiteInput, and it routes written values through RequireReference.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;

namespace Veldetro.Core.Types.Objects
{

    /// <summary>
    /// The input name appends Input to a type name that already ends in Input, giving
    /// OutreachSiteInputInput.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor : ZObjectDescriptor
    {
        public OutreachSiteInputObjectDescriptor(IZTypeMap typeMap) : base(
            typeMap
            , name: "OutreachSiteInput"
            , inputName: "OutreachSiteInputInput"
            , type: typeof(Veldetro.Core.Analytics.OutreachSiteInput)
            , isInterface: false
            , isScalar: false
            , typeCode: 0b0)
        {
            // The site fields are registered first, then the Uuid, EventProperties, EventTags, Log
            // and Context group that the other object descriptors in this namespace also end with.
            LoadProperty(new OutreachSiteInputObjectDescriptor_Domain_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Url_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_ContactUrl_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_ContactEmail_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Authority_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Offer_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Evaluation_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Risk_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_DraftSubject_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_DraftBody_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new OutreachSiteInputObjectDescriptor_Context_Property(typeMap));
        }
    }

    #region Properties

    /// <summary>
    /// Domain is settable, passes false as the last base argument and an empty sixth-argument set.
    /// </summary>
    public class OutreachSiteInputObjectDescriptor_Domain_Property : ZPropertyDescriptor
    {
        public OutreachSiteInputObjectDescriptor_Domain_Property(IZTypeMap typeMap) : base(
            typeMap
            , "Domain"
            , "domain"
            , typeof(string)
            , null
            , new HashSet<string>(){}
            , null
            , false)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            // A wrong-typed object throws NullReferenceException naming its runtime type and
            // OutreachSiteInput. A null o throws from o.GetType().
            var target = (o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException($"{o.GetType()} is not a OutreachSiteInput");
            return target.Domain;
        }

        public override void SetValue(object o, object val)
        {
            var target = (o as Veldetro.Core.Analytics.OutreachSiteInput) ?? throw new NullReferenceException($"{o.GetType()} is not a OutreachSiteInput");
            // Domain is written only after RequireReference<string> returns for the value under
            // the name "Domain".
            target.Domain = ZTypeDescriptor.RequireReference<string>(val,"Domain");
        }
    }

    #endregion
}
