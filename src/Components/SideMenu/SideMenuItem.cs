/*
 * A serializable side menu entry set up in the inspector, holding a name, an icon, a disabled
 * flag, a target screen and an optional deep link path. The name also serves as its item id.
 */
using System;
using Veldetro.Core.Sitemap;
using IZ.Core.Contexts;
using IZ.Core.Data;
using Lib.Behaviours;
using UnityEngine;

namespace Components.SideMenu
{
    [Serializable]
    public class SideMenuItem : IItemizable<string>
    {
        [SerializeField] 
        public string Name;
        [SerializeField]
        public Texture2D Icon;
        [SerializeField]
        public bool Disabled;
        [SerializeField]
        public TuneScreen Screen;
        [SerializeField]
        public string DeepLinkPath = "";

        private Sprite _icon;

        public TuneDeepLink GetDeepLink(IZContext context)
        {
            // A null, empty or whitespace-only path falls back to the link of the screen's page.
            if (!string.IsNullOrWhiteSpace(DeepLinkPath)) {
                return TuneDeepLink.FromPath(context, DeepLinkPath);
            } else {
                return Screen.Page.GetTuneDeepLink();
            }
        }
        
        /// <summary>
        /// The sprite is created on first access and cached, so later changes to Icon are not
        /// picked up.
        /// </summary>
        public Sprite IconSprite => _icon ?? (_icon = Sprite.Create(Icon, new Rect(0, 0, Icon.width, Icon.height), Vector2.zero));

        public string ItemId => Name;
    }
}
