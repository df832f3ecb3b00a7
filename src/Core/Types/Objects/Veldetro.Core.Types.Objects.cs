namespace Veldetro.Core.Types.Objects {
    using Veldetro.Core.Analytics;
    
    #region AdminTitleApplyResult
    /// <summary>
    /// Describes only the Context member of AdminTitleApplyResult. It is hidden from both input and
    /// output, but it stays settable so the API layer can still assign a context to the result
    /// object.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor_Context_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleApplyResultObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
      
      /// <summary>
      /// The "as" cast turns a wrong type into null, and the ?? then throws with the actual type in
      /// the message. If o itself is null, the o.GetType() call inside that message is what throws.
      /// </summary>
      public override object GetValue(object o) {
         return ((o as AdminTitleApplyResult) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleApplyResult")).Context;
      }
      
      /// <summary>
      /// RequireReference receives the property name "Context", so any failure it reports can name
      /// the field that was being set.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AdminTitleApplyResult) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleApplyResult")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
      }
   }
    // Repeats what AdminTitleApplyResultObjectDescriptor.cs declares in full; that copy is built.
#if DUPLICATE
    /// <summary>
    /// Passes default(string) where AdminTitleExperiment passes an input type name, so this result
    /// type gets no input name. Context is its only registered member.
    /// </summary>
    public class AdminTitleApplyResultObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        public AdminTitleApplyResultObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminTitleApplyResult", default(string), typeof(AdminTitleApplyResult), false, false, ((byte)(0))) {
            LoadProperty(new AdminTitleApplyResultObjectDescriptor_Context_Property(typeMap));
        }
    }
#endif
    #endregion

    #region AdminTitleExperiment
    /// <summary>
    /// Every AdminTitleExperiment getter and setter below uses the same guard: the target must be
    /// an AdminTitleExperiment, otherwise a NullReferenceException names the type that was actually
    /// received.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Key_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Key_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Key", "key", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Key;
      }
      
      /// <summary>
      /// RequireReference receives both the value and the name "Key", so each reference-typed field
      /// can report itself by name.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Key = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Key");
      }
   }
    public class AdminTitleExperimentObjectDescriptor_PageId_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_PageId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "PageId", "pageId", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).PageId;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).PageId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "PageId");
      }
   }
    public class AdminTitleExperimentObjectDescriptor_State_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_State_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "State", "state", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).State;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).State = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "State");
      }
   }
    /// <summary>
    /// Variants is stored as the List&lt;string&gt; handed in, through RequireReference, so the
    /// caller and the object may end up holding the same list.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Variants_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Variants_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Variants", "variants", typeof(System.Collections.Generic.List<string>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Variants;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Variants = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "Variants");
      }
   }
    /// <summary>
    /// Value-typed field whose default is default(int), which is 0.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_SequentialDays_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_SequentialDays_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SequentialDays", "sequentialDays", typeof(int), default(int), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).SequentialDays;
      }
      
      /// <summary>
      /// A null value falls back to 0 instead of failing. Any non-null value must be a boxed int
      /// exactly, because unboxing a boxed long or short to int throws InvalidCastException.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).SequentialDays = ((int)(val ?? ((object)(0))));
      }
   }
    /// <summary>
    /// The last constructor argument is true here and false on the other fields. This is the only
    /// nullable value type in the class.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_StartedAt_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_StartedAt_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "StartedAt", "startedAt", typeof(System.Nullable<System.DateTime>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), true) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).StartedAt;
      }
      
      /// <summary>
      /// "as Nullable&lt;DateTime&gt;" never throws. Null stays null, and a value of any other
      /// type, such as a date string, also becomes null silently.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).StartedAt = (val as System.Nullable<System.DateTime>);
      }
   }
    /// <summary>
    /// The default value is given as a literal false, not default(object), so it matches the bool
    /// type of the field.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Created_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Created_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Created", "created", typeof(bool), false, new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Created;
      }
      
      /// <summary>
      /// A null value becomes false. Any non-null value must be a boxed bool, otherwise the
      /// unboxing throws InvalidCastException.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Created = ((bool)(val ?? ((object)(false))));
      }
   }
    /// <summary>
    /// Uuid has no SetValue and is not marked settable. It can be read through the descriptor but
    /// never written, and it is hidden from input and output.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Uuid_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Uuid;
      }
   }
    /// <summary>
    /// Read-only and hidden from input and output, like Uuid. The getter returns the dictionary
    /// held by the object.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_EventProperties_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).EventProperties;
      }
   }
    /// <summary>
    /// Same read-only, hidden pattern as EventProperties.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_EventTags_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).EventTags;
      }
   }
    /// <summary>
    /// The logger is exposed only as a read-only, hidden member, so it is never written to or read
    /// from API payloads.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Log_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Log;
      }
   }
    /// <summary>
    /// Context is the one hidden member that stays settable, so the layer can inject a context even
    /// though clients never see it.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor_Context_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AdminTitleExperimentObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Context;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AdminTitleExperiment) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AdminTitleExperiment")).Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
      }
   }
    /// <summary>
    /// Second name argument "AdminTitleExperimentInput" is the input type name. Each LoadProperty
    /// call registers one member descriptor built with the same typeMap.
    /// </summary>
    public class AdminTitleExperimentObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        /// <summary>
        /// The two false flags and byte 0 match AdminTitleApplyResult. Only the enum descriptors
        /// below pass true for the second flag.
        /// </summary>
        public AdminTitleExperimentObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AdminTitleExperiment", "AdminTitleExperimentInput", typeof(AdminTitleExperiment), false, false, ((byte)(0))) {
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Key_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_State_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Variants_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_SequentialDays_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_StartedAt_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Created_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AdminTitleExperimentObjectDescriptor_Context_Property(typeMap));
        }
    }
    #endregion
}
namespace Veldetro.Core.Types.Objects {
    using Veldetro.Core.WebPages.Products;
    
    #region AmazonMarketplace
    /// <summary>
    /// Registered with no properties and with the second flag set to true, like
    /// AmazonProductCategory. Its output and input names are the same.
    /// </summary>
    public class AmazonMarketplaceObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        public AmazonMarketplaceObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AmazonMarketplace", "AmazonMarketplace", typeof(AmazonMarketplace), false, true, ((byte)(0))) {
        }
    }
    #endregion

    #region AmazonProductCategory
    /// <summary>
    /// Same shape as AmazonMarketplaceObjectDescriptor: no members, same name for output and input,
    /// second flag true.
    /// </summary>
    public class AmazonProductCategoryObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        public AmazonProductCategoryObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AmazonProductCategory", "AmazonProductCategory", typeof(AmazonProductCategory), false, true, ((byte)(0))) {
        }
    }
    #endregion

    #region AmazonProductInput
    /// <summary>
    /// The AmazonProductInput getters and setters repeat the same type guard. A wrong target throws
    /// NullReferenceException that names the type received.
    /// </summary>
    public class AmazonProductInputObjectDescriptor_Id_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Id;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
      }
   }
    public class AmazonProductInputObjectDescriptor_Name_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Name_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Name;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Name = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Name");
      }
   }
    public class AmazonProductInputObjectDescriptor_Description_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Description_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Description", "description", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Description;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Description = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Description");
      }
   }
    public class AmazonProductInputObjectDescriptor_Brand_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Brand_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Brand", "brand", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Brand;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Brand = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Brand");
      }
   }
    public class AmazonProductInputObjectDescriptor_Model_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Model_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Model", "model", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Model;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Model = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Model");
      }
   }
    /// <summary>
    /// The field type is the AmazonProductCategory enum, while the default passed to the base is
    /// default(object).
    /// </summary>
    public class AmazonProductInputObjectDescriptor_Category_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Category_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Category", "category", typeof(AmazonProductCategory), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Category;
      }
      
      /// <summary>
      /// A null value becomes AmazonProductCategory.Unknown. A non-null value must be a boxed
      /// AmazonProductCategory or its exact underlying type, otherwise the unboxing throws
      /// InvalidCastException.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Category = ((AmazonProductCategory)(val ?? ((object)(AmazonProductCategory.Unknown))));
      }
   }
    public class AmazonProductInputObjectDescriptor_BaseMarketplace_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_BaseMarketplace_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "BaseMarketplace", "baseMarketplace", typeof(AmazonMarketplace), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).BaseMarketplace;
      }
      
      /// <summary>
      /// A null value becomes AmazonMarketplace.Unknown. The exact-type unboxing rule for Category
      /// applies here too.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).BaseMarketplace = ((AmazonMarketplace)(val ?? ((object)(AmazonMarketplace.Unknown))));
      }
   }
    public class AmazonProductInputObjectDescriptor_SearchQuery_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_SearchQuery_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "SearchQuery", "searchQuery", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).SearchQuery;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).SearchQuery = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "SearchQuery");
      }
   }
    /// <summary>
    /// Unsigned field whose default is default(uint), which is 0.
    /// </summary>
    public class AmazonProductInputObjectDescriptor_FlagVal_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_FlagVal_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FlagVal", "flagVal", typeof(uint), default(uint), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).FlagVal;
      }
      
      /// <summary>
      /// A null value becomes 0U. A boxed int such as 5 throws InvalidCastException, because it
      /// must be a boxed uint.
      /// </summary>
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).FlagVal = ((uint)(val ?? ((object)(0U))));
      }
   }
    public class AmazonProductInputObjectDescriptor_Asin_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Asin_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Asin", "asin", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Asin;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Asin = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Asin");
      }
   }
    public class AmazonProductInputObjectDescriptor_LocaleRows_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        /// <summary>
        /// The element type is AmazonProductLocaleSaveInput. The list is assigned through
        /// RequireReference just as Variants is.
        /// </summary>
        public AmazonProductInputObjectDescriptor_LocaleRows_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "LocaleRows", "localeRows", typeof(System.Collections.Generic.List<AmazonProductLocaleSaveInput>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsSettable = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).LocaleRows;
      }
      
      public override void SetValue(object o, object val) {
         ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).LocaleRows = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<AmazonProductLocaleSaveInput>>(val, "LocaleRows");
      }
   }
    /// <summary>
    /// Read-only and hidden like Uuid on AdminTitleExperiment. There is no SetValue.
    /// </summary>
    public class AmazonProductInputObjectDescriptor_Uuid_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).Uuid;
      }
   }
    /// <summary>
    /// Read-only, hidden dictionary, following the same pattern as AdminTitleExperiment.
    /// </summary>
    public class AmazonProductInputObjectDescriptor_EventProperties_Property: IZ.Core.Api.Types.ZPropertyDescriptor {
        
        public AmazonProductInputObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), default(object), new System.Collections.Generic.HashSet<string>(), default(IZ.Core.Data.Attributes.IApiAuthorize), false) {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
      
      public override object GetValue(object o) {
         return ((o as AmazonProductInput) ?? throw new System.NullReferenceException($"{o.GetType()} is not a AmazonProductInput")).EventProperties;
      }
   }
    public class AmazonProductInputObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        
        /// <summary>
        /// Input type name "AmazonProductInputInput" is formed by appending "Input" to the type
        /// name, the same way as "AdminTitleExperimentInput".
        /// </summary>
        public AmazonProductInputObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "AmazonProductInput", "AmazonProductInputInput", typeof(AmazonProductInput), false, false, ((byte)(0))) {
            LoadProperty(new AmazonProductInputObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Description_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Brand_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Model_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Category_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_BaseMarketplace_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_SearchQuery_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_FlagVal_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Asin_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_LocaleRows_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new AmazonProductInputObjectDescriptor_Context_Property(typeMap));
        }
    }
    #endregion
}
