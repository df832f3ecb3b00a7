/*
 * Defines accessor descriptors that let a type map read, write and call members of WebPageContent
 * and WebPageDocumentAction through plain virtual calls instead of reflection. Each property class
 * hands its base constructor a member name, a camel-case API name, a CLR type and a default value,
 * then sets flags such as IsSettable, IsInputIgnored, IsOutputIgnored and IsInherited in its own
 * constructor body, after the base constructor has run. GetValue, SetValue and Invoke cast the
 * incoming object to the expected class and then touch a single member.
 * WebPageDocumentActionObjectDescriptor builds one property descriptor per member and registers
 * each through LoadProperty. The descriptors keep no state between calls beyond what the base
 * class holds from the typeMap passed in.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Data.Attributes;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Navigation;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Files;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;
using Veldetro.Core.WebPages;

#nullable disable
namespace Veldetro.Core.Types.Objects
{
  /// <summary>
  /// Exposes WebPageContent.Sections as a settable list, with child and cascade-delete settings
  /// attached so the type map can treat each WebPageSection as owned by its page.
  /// </summary>
  public class WebPageContentObjectDescriptor_Sections_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// The string set holds only null, unlike the Scores descriptor below, whose set also carries
    /// "Lite". The trailing false matches the other members in this file whose setters go through
    /// RequireReference rather than an as cast.
    /// </summary>
    public WebPageContentObjectDescriptor_Sections_Property(IZTypeMap typeMap)
      : base(typeMap, "Sections", "sections", typeof (List<WebPageSection>), (object) null, new HashSet<string>()
      {
        (string) null
      }, (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
      // ChildPropertyName is a plain string and is not checked at compile time, so renaming the
      // matching member breaks this link without a build error. Note that Scores uses "Page" here,
      // not "WebPage".
      this.ChildPropertyName = "WebPage";
      this.ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
    }

    /// <summary>
    /// Every accessor in this file uses the same cast-or-throw pattern. A target of the wrong type
    /// gives a NullReferenceException whose message names the actual type. A null target also ends
    /// in NullReferenceException, but it is raised by o.GetType() before the message is built.
    /// </summary>
    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Sections;
    }

    /// <summary>
    /// The value goes through ZTypeDescriptor.RequireReference with the member name, so how a null
    /// or mistyped val is handled is decided there and not by an as cast.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Sections = ZTypeDescriptor.RequireReference<List<WebPageSection>>(val, "Sections");
    }
  }

  /// <summary>
  /// Same shape as the Sections descriptor, but the string set also carries "Lite", the same set
  /// that GetScores uses. That keeps the property and the query method listed together for the same
  /// entries.
  /// </summary>
  public class WebPageContentObjectDescriptor_Scores_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Scores_Property(IZTypeMap typeMap)
      : base(typeMap, "Scores", "scores", typeof (List<Score>), (object) null, new HashSet<string>()
      {
        (string) null,
        "Lite"
      }, (IApiAuthorize) null, false)
    {
      // IsSettable has to be set here because the base constructor is not passed it. Without it
      // the SetValue override below would sit beside a property marked read-only.
      this.IsSettable = true;
      this.ChildPropertyName = "Page";
      this.ChildDeleteBehavior = ApiDeleteBehavior.Cascade;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Scores;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Scores = ZTypeDescriptor.RequireReference<List<Score>>(val, "Scores");
    }
  }

  /// <summary>
  /// The trailing true here goes with a setter that uses an as cast, the same pairing seen on
  /// ScorePart, Artist and the document action's Preview and FileId.
  /// </summary>
  public class WebPageContentObjectDescriptor_Score_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Score_Property(IZTypeMap typeMap)
      : base(typeMap, "Score", "score", typeof (Score), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Score;
    }

    /// <summary>
    /// An as cast never throws: a null val, or a val that is not a Score, both store null on the
    /// page.
    /// </summary>
    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Score = val as Score;
    }
  }

  /// <summary>
  /// Mirrors the Score descriptor for the ScorePart member. Its string set is empty and its setter
  /// turns a mistyped value into null.
  /// </summary>
  public class WebPageContentObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_ScorePart_Property(IZTypeMap typeMap)
      : base(typeMap, "ScorePart", "scorePart", typeof (ScorePart), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).ScorePart;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).ScorePart = val as ScorePart;
    }
  }

  /// <summary>
  /// Artist follows the same nullable pattern as Score. A value of any other type is stored as null
  /// instead of being rejected.
  /// </summary>
  public class WebPageContentObjectDescriptor_Artist_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Artist_Property(IZTypeMap typeMap)
      : base(typeMap, "Artist", "artist", typeof (Artist), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Artist;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Artist = val as Artist;
    }
  }

  /// <summary>
  /// Read-only: there is no SetValue override and IsSettable stays unset. The property is also
  /// flagged to be ignored on both input and output, so it can only be read through GetValue.
  /// </summary>
  public class WebPageContentObjectDescriptor_CanonicalPath_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_CanonicalPath_Property(IZTypeMap typeMap)
      : base(typeMap, "CanonicalPath", "canonicalPath", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).CanonicalPath;
    }
  }

  public class WebPageContentObjectDescriptor_IsIndexable_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// The default is a boxed false, matching the bool type. GetValue boxes the live bool on every
    /// call.
    /// </summary>
    public WebPageContentObjectDescriptor_IsIndexable_Property(IZTypeMap typeMap)
      : base(typeMap, "IsIndexable", "isIndexable", typeof (bool), (object) false, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).IsIndexable;
    }
  }

  public class WebPageContentObjectDescriptor_SitemapImage_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// Declared with the interface type ISitemapImage, so the descriptor reports the interface and
    /// not whatever concrete class the page returns.
    /// </summary>
    public WebPageContentObjectDescriptor_SitemapImage_Property(
      IZTypeMap typeMap)
      : base(typeMap, "SitemapImage", "sitemapImage", typeof (ISitemapImage), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).SitemapImage;
    }
  }

  public class WebPageContentObjectDescriptor_LastModified_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// Typed DateTime?. When the page has no date, boxing the empty nullable in GetValue yields a
    /// null reference, which fits the null default.
    /// </summary>
    public WebPageContentObjectDescriptor_LastModified_Property(
      IZTypeMap typeMap)
      : base(typeMap, "LastModified", "lastModified", typeof (DateTime?), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).LastModified;
    }
  }

  /// <summary>
  /// Unlike most string members of WebPageContent here, LanguageSwitch is settable and not flagged
  /// as ignored on input or output.
  /// </summary>
  public class WebPageContentObjectDescriptor_LanguageSwitch_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_LanguageSwitch_Property(
      IZTypeMap typeMap)
      : base(typeMap, "LanguageSwitch", "languageSwitch", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).LanguageSwitch;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).LanguageSwitch = ZTypeDescriptor.RequireReference<string>(val, "LanguageSwitch");
    }
  }

  public class WebPageContentObjectDescriptor_Markdown_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Markdown_Property(IZTypeMap typeMap)
      : base(typeMap, "Markdown", "markdown", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      // Markdown is readable only through GetValue. It has no setter and is ignored on both input
      // and output.
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Markdown;
    }
  }

  /// <summary>
  /// The first of seven members (KeyId, ItemId, Uuid, EventProperties, EventTags, Log, Context)
  /// flagged IsInherited. Among these, only KeyId passes true as the trailing flag.
  /// </summary>
  public class WebPageContentObjectDescriptor_KeyId_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
      : base(typeMap, "KeyId", "keyId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).KeyId;
    }
  }

  public class WebPageContentObjectDescriptor_ItemId_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
      : base(typeMap, "ItemId", "itemId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).ItemId;
    }
  }

  public class WebPageContentObjectDescriptor_Uuid_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
      : base(typeMap, "Uuid", "uuid", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Uuid;
    }
  }

  /// <summary>
  /// The declared type is Dictionary&lt;string, object&gt;, so the type map sees the concrete
  /// dictionary type and not an interface. EventTags below uses the same type.
  /// </summary>
  public class WebPageContentObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_EventProperties_Property(
      IZTypeMap typeMap)
      : base(typeMap, "EventProperties", "eventProperties", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).EventProperties;
    }
  }

  public class WebPageContentObjectDescriptor_EventTags_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
      : base(typeMap, "EventTags", "eventTags", typeof (Dictionary<string, object>), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).EventTags;
    }
  }

  /// <summary>
  /// Exposes the page's IZLogger to the type map for reading only. It is excluded from input and
  /// output.
  /// </summary>
  public class WebPageContentObjectDescriptor_Log_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Log_Property(IZTypeMap typeMap)
      : base(typeMap, "Log", "log", typeof (IZLogger), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Log;
    }
  }

  /// <summary>
  /// The only inherited member here that is settable while still ignored on input and output, so
  /// its value can be assigned only through SetValue.
  /// </summary>
  public class WebPageContentObjectDescriptor_Context_Property : ZPropertyDescriptor
  {
    public WebPageContentObjectDescriptor_Context_Property(IZTypeMap typeMap)
      : base(typeMap, "Context", "context", typeof (IZContext), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsInputIgnored = true;
      this.IsOutputIgnored = true;
      this.IsSettable = true;
      this.IsInherited = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Context;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
    }
  }

  /// <summary>
  /// Registers GetPreviewImageFile as a parameterless query that returns DataFile. The trailing
  /// true matches the nullable-style members above.
  /// </summary>
  public class WebPageContentObjectDescriptor_GetPreviewImageFile_Method : ZMethodDescriptor
  {
    public WebPageContentObjectDescriptor_GetPreviewImageFile_Method(
      IZTypeMap typeMap)
      : base(typeMap, "GetPreviewImageFile", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (DataFile), new HashSet<string>()
      {
        (string) null
      }, (IApiAuthorize) null, true)
    {
    }

    /// <summary>
    /// The context and args parameters are never read. Invoke only casts the target and forwards to
    /// the page's own method, so any extra arguments are dropped silently.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).GetPreviewImageFile();
    }
  }

  /// <summary>
  /// Query descriptor for GetRelationships, declared to return WebPageRelated[]. Its parameter list
  /// is empty, so callers supply no arguments.
  /// </summary>
  public class WebPageContentObjectDescriptor_GetRelationships_Method : ZMethodDescriptor
  {
    public WebPageContentObjectDescriptor_GetRelationships_Method(
      IZTypeMap typeMap)
      : base(typeMap, "GetRelationships", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (WebPageRelated[]), new HashSet<string>()
      {
        (string) null
      }, (IApiAuthorize) null, false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).GetRelationships();
    }
  }

  public class WebPageContentObjectDescriptor_GetSections_Method : ZMethodDescriptor
  {
    public WebPageContentObjectDescriptor_GetSections_Method(
      IZTypeMap typeMap)
      : base(typeMap, "GetSections", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (WebPageSection[]), new HashSet<string>()
      {
        (string) null
      }, (IApiAuthorize) null, false)
    {
    }

    /// <summary>
    /// Forwards to GetSections. The declared array return type differs from the
    /// List&lt;WebPageSection&gt; used by the Sections property.
    /// </summary>
    public override object Invoke(IZContext context, object o, params object[] args)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).GetSections();
    }
  }

  public class WebPageContentObjectDescriptor_GetScores_Method : ZMethodDescriptor
  {
    /// <summary>
    /// Carries the same { null, "Lite" } string set as the Scores property, so both forms of the
    /// score data are listed for the same entries.
    /// </summary>
    public WebPageContentObjectDescriptor_GetScores_Method(IZTypeMap typeMap)
      : base(typeMap, "GetScores", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof (Score[]), new HashSet<string>()
      {
        (string) null,
        "Lite"
      }, (IApiAuthorize) null, false)
    {
    }

    public override object Invoke(IZContext context, object o, params object[] args)
    {
      return (object) (o as WebPageContent ?? throw new NullReferenceException(string.Format("{0} is not a WebPageContent", (object) o.GetType()))).GetScores();
    }
  }

  /// <summary>
  /// Top-level descriptor for WebPageDocumentAction. It builds one property descriptor per member
  /// and adds each to itself.
  /// </summary>
  public class WebPageDocumentActionObjectDescriptor : ZObjectDescriptor
  {
    /// <summary>
    /// Passes both an output name, WebPageDocumentAction, and an input name,
    /// WebPageDocumentActionInput, along with the CLR type. The two false flags and the zero byte
    /// go to the base class as given.
    /// </summary>
    public WebPageDocumentActionObjectDescriptor(IZTypeMap typeMap)
      : base(typeMap, "WebPageDocumentAction", "WebPageDocumentActionInput", typeof (WebPageDocumentAction), false, false, (byte) 0)
    {
      // Registers 17 property descriptors, each built with the same typeMap. A member missing from
      // this list is unknown to this descriptor even if its property class exists.
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_ActionId_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Order_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Title_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Url_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_ActionType_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Preview_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_FlagVal_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_CoinCost_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_FileId_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_FileVersionId_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_DesignId_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_PageCount_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Uuid_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_EventProperties_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_EventTags_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Log_Property(typeMap));
      this.LoadProperty((ZPropertyDescriptor) new WebPageDocumentActionObjectDescriptor_Context_Property(typeMap));
    }
  }

  public class WebPageDocumentActionObjectDescriptor_ActionId_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// ActionId follows the RequireReference setter pattern with a false trailing flag, like Title
    /// and Url.
    /// </summary>
    public WebPageDocumentActionObjectDescriptor_ActionId_Property(
      IZTypeMap typeMap)
      : base(typeMap, "ActionId", "actionId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).ActionId;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).ActionId = ZTypeDescriptor.RequireReference<string>(val, "ActionId");
    }
  }

  public class WebPageDocumentActionObjectDescriptor_Order_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_Order_Property(
      IZTypeMap typeMap)
      : base(typeMap, "Order", "order", typeof (int), (object) 0, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Order;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Order = (int) (val ?? (object) 0);
    }
  }

  public class WebPageDocumentActionObjectDescriptor_Title_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_Title_Property(
      IZTypeMap typeMap)
      : base(typeMap, "Title", "title", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Title;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Title = ZTypeDescriptor.RequireReference<string>(val, "Title");
    }
  }

  public class WebPageDocumentActionObjectDescriptor_Url_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_Url_Property(
      IZTypeMap typeMap)
      : base(typeMap, "Url", "url", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Url;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Url = ZTypeDescriptor.RequireReference<string>(val, "Url");
    }
  }

  public class WebPageDocumentActionObjectDescriptor_ActionType_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_ActionType_Property(
      IZTypeMap typeMap)
      : base(typeMap, "ActionType", "actionType", typeof (WebPageActionType), (object) null, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).ActionType;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).ActionType = (WebPageActionType) (val ?? (object) WebPageActionType.Unknown);
    }
  }

  public class WebPageDocumentActionObjectDescriptor_Preview_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_Preview_Property(
      IZTypeMap typeMap)
      : base(typeMap, "Preview", "preview", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Preview;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).Preview = val as string;
    }
  }

  public class WebPageDocumentActionObjectDescriptor_FlagVal_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// The default is 0U, a boxed uint, so the default object has the same runtime type the setter
    /// unboxes to.
    /// </summary>
    public WebPageDocumentActionObjectDescriptor_FlagVal_Property(
      IZTypeMap typeMap)
      : base(typeMap, "FlagVal", "flagVal", typeof (uint), (object) 0U, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).FlagVal;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).FlagVal = (uint) (val ?? (object) 0U);
    }
  }

  public class WebPageDocumentActionObjectDescriptor_CoinCost_Property : ZPropertyDescriptor
  {
    /// <summary>
    /// The default is passed as (ushort) 0 so that the boxed default is a ushort and not an int.
    /// </summary>
    public WebPageDocumentActionObjectDescriptor_CoinCost_Property(
      IZTypeMap typeMap)
      : base(typeMap, "CoinCost", "coinCost", typeof (ushort), (object) (ushort) 0, new HashSet<string>(), (IApiAuthorize) null, false)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).CoinCost;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).CoinCost = (ushort) (val ?? (object) (ushort) 0);
    }
  }

  public class WebPageDocumentActionObjectDescriptor_FileId_Property : ZPropertyDescriptor
  {
    public WebPageDocumentActionObjectDescriptor_FileId_Property(
      IZTypeMap typeMap)
      : base(typeMap, "FileId", "fileId", typeof (string), (object) null, new HashSet<string>(), (IApiAuthorize) null, true)
    {
      this.IsSettable = true;
    }

    public override object GetValue(object o)
    {
      return (object) (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).FileId;
    }

    public override void SetValue(object o, object val)
    {
      (o as WebPageDocumentAction ?? throw new NullReferenceException(string.Format("{0} is not a WebPageDocumentAction", (object) o.GetType()))).FileId = val as string;
    }
  }
}
