/*
 * Builds the whole scene in code, loading each view's UXML from the Views folder beside the
 * program and leaving a missing file as a null asset. Build makes an inactive root and a separate
 * inactive scene context, and hangs every behaviour under the root through Child and Ui. It then
 * wires templates, prefabs and the side menu, and only at the end activates the context and the
 * root. Every UIDocument shares one panel settings object, so sortingOrder alone stacks the
 * layers: the screen manager at 0, page screens at 1, chrome and play from 10 to 60, then loading
 * at 90, popups at 95 and splash at 100. Child and Ui need Build to have set the root first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Audio.Midi.VirtualKeyboard;
using Components.AppBar;
using Components.Pausing;
using Components.Popups;
using Components.Screens;
using Components.SideMenu;
using Components.Splash;
using Components.Theme;
using Components.Toasts;
using Lib;
using Lib.Behaviours;
using Pages;
using Pages.About;
using Pages.Account;
using Pages.Admin;
using Pages.Auth;
using Pages.Contact;
using Pages.CreateMusic;
using Pages.Exercises;
using Pages.Help;
using Pages.Home;
using Pages.Jams;
using Pages.Lessons;
using Pages.Play;
using Pages.Play.InfiniteScroll;
using Pages.Play.Engraving;
using Pages.Play.Prompts;
using Pages.SheetMusic;
using Pages.Synthesizers;
using Pages.Tools;
using UnityEngine;
using UnityEngine.UIElements;
using Zenject;

namespace Example
{
    /// <summary>
    /// The scene as the editor would have saved it: the scene context with the program's installer,
    /// theme and frame driver, then the flow, the chrome, play and the screens, each with its view.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Root of the view files; the paths passed to View are relative to it and written with
        /// forward slashes.
        /// </summary>
        private static readonly string Views = Path.Combine(AppContext.BaseDirectory, "Views");
        /// <summary>
        /// Parent of every object Child creates.
        /// </summary>
        private static GameObject _scene;
        /// <summary>
        /// The one panel every UIDocument is drawn on, which makes their sortingOrder values
        /// comparable.
        /// </summary>
        private static PanelSettings _panel;

        public static void Build()
        {
            _panel = ScriptableObject.CreateInstance<PanelSettings>();
            _panel.name = "PanelSettings";

            _scene = new GameObject("Scene");
            // Kept inactive so the components added below run no Awake or OnEnable until every
            // field is assigned.
            _scene.SetActive(false);
            // The context is a root of its own, not a child of the scene root, so activating it
            // wakes the injector without waking the rest.
            var context = new GameObject("SceneContext");
            context.SetActive(false);
            var sceneContext = context.AddComponent<SceneContext>();
            var theme = context.AddComponent<ComponentTheme>();
            theme.EmptyTemplate = View("Components/Theme/Empty.uxml");
            theme.LabelTemplate = View("Components/Theme/Label.uxml");
            theme.ListTemplate = View("Components/Theme/List.uxml");
            theme.SongCardTemplate = View("Components/Theme/SongCard.uxml");
            theme.WebPageSectionTemplate = View("Components/Theme/WebPageSection.uxml");
            // The installer component lives on the context object itself and is its only
            // installer.
            sceneContext.Installers = new MonoInstaller[] { context.AddComponent<TuneSceneInstaller>() };
            context.AddComponent<TuneUnityDriver>();

            // The numbers are sortingOrder values: the splash, at 100, draws over everything,
            // including popups at 95 and loading at 90.
            var splash = Ui<SplashScreen>("Splash", "Components/Splash/SplashScreen.uxml", 100);
            var loading = Ui<LoadingScreen>("Loading", "Components/Splash/LoadingScreen.uxml", 90);
            var flow = Child("AppFlow").AddComponent<AppFlow>();
            flow.SplashScreen = splash;
            flow.SelectInstrumentPromptTemplate = View("Pages/SelectInstrumentPrompt.uxml");
            Ui<ScreenManager>("Screens", "Components/Screens/ScreenManager.uxml", 0);
            Ui<AppBarUI>("AppBar", "Components/AppBar/AppBarUI.uxml", 10);
            var sideMenu = Ui<SideMenuController>("SideMenu", "Components/SideMenu/SideMenuController.uxml", 20);
            var popups = Ui<PopupManager>("Popups", "Components/Popups/PopupManager.uxml", 95);
            popups.PopupTemplate = View("Components/Popups/Popup.uxml");
            popups.YesNoFooterTemplate = View("Components/Popups/YesNoFooter.uxml");
            var toasts = Ui<ToastManager>("Toasts", "Components/Toasts/ToastManager.uxml", 60);
            toasts.ToastTemplate = View("Components/Toasts/Toast.uxml");
            Ui<PauseScreen>("Pause", "Components/Pausing/PauseScreen.uxml", 40);

            var play = Child("Play").AddComponent<PlayBehaviour>();
            play.LoadingScreen = loading;
            var viz = Child("InfiniteScrollViz").AddComponent<InfiniteScrollViz>();
            // Rect adds a RectTransform, which replaces the plain Transform, before the strip is
            // moved under the visualiser with worldPositionStays false, so its local values are
            // kept.
            var strip = Rect(new GameObject("MusicContainer"));
            strip.transform.SetParent(viz.transform, false);
            viz.MusicContainer = strip.AddComponent<InfiniteScrollContainer>();
            // The renderer is set as its own container prefab, and the scroll container below
            // points at this same object as its container prefab too.
            var renderer = Rect(PrefabAsset.Create("MusicRenderer")).AddComponent<MusicRenderer>();
            renderer.containerPrefab = renderer;
            renderer.glyphPrefab = Rect(PrefabAsset.Create("Glyph")).AddComponent<Pages.Play.Engraving.GlyphRenderer>();
            renderer.linePrefab = Rect(PrefabAsset.Create("Line")).AddComponent<EngravedLineRenderer>();
            renderer.pathPrefab = Rect(PrefabAsset.Create("Path")).AddComponent<Pages.Play.Engraving.EngravedPathRenderer>();
            // The text prefab carries both the engraved text renderer and the TextMeshPro
            // component that the renderer's TextMesh field points to.
            var text = Rect(PrefabAsset.Create("Text"));
            renderer.textPrefab = text.AddComponent<Pages.Play.Engraving.EngravedTextRenderer>();
            renderer.textPrefab.TextMesh = text.AddComponent<TMPro.TextMeshPro>();
            viz.MusicContainer.containerPrefab = renderer;
            // Ui parents the object under the scene root; this call moves it under Play instead,
            // keeping local values.
            Ui<InfiniteScrollUI>("InfiniteScroll", "Pages/Play/InfiniteScroll/InfiniteScrollUI.uxml", 30).transform.SetParent(play.transform, false);
            Ui<VirtualKeyboardUI>("VirtualKeyboard", "Audio/Midi/VirtualKeyboard/VirtualKeyboard.uxml", 35);
            // Deactivated right away, so the prompt stays hidden until something activates it.
            Ui<BeginPlayPrompt>("BeginPlayPrompt", "Pages/Play/Prompts/BeginPlayPrompt.uxml", 33).gameObject.SetActive(false);

            var admin = Ui<AdminScreen>("Admin", "Pages/Admin/AdminScreen.uxml", 1);
            var home = Ui<HomeScreen>("Home", "Pages/Home/HomeScreen.uxml", 1);
            Ui<OnboardingScreen>("Onboarding", "Pages/Home/OnboardingScreen.uxml", 1);
            Ui<AuthScreen>("Auth", "Pages/Auth/AuthScreen.uxml", 1);
            var jam = Ui<JamScreen>("Jam", "Pages/Jams/JamScreen.uxml", 1);
            jam.JamMemberSettingsTemplate = View("Pages/Jams/Members/JamMemberSettings.uxml");
            jam.ShareJamTemplate = View("Pages/Jams/ShareJam.uxml");
            Ui<CreateScreen>("CreateMusic", "Pages/CreateMusic/CreateScreen.uxml", 1);
            var exercises = Ui<ExercisesScreen>("Exercises", "Pages/Exercises/ExercisesScreen.uxml", 1);
            Ui<AccountScreen>("Account", "Pages/Account/AccountScreen.uxml", 1);
            var lessons = Ui<LessonsScreen>("Lessons", "Pages/Lessons/LessonsScreen.uxml", 1);
            var sheetMusic = Ui<SheetMusicScreen>("SheetMusic", "Pages/SheetMusic/SheetMusicScreen.uxml", 1);
            var help = Ui<HelpScreen>("Help", "Pages/Help/HelpScreen.uxml", 1);
            var about = Ui<AboutScreen>("About", "Pages/About/AboutScreen.uxml", 1);
            Ui<ContactScreen>("Contact", "Pages/Contact/ContactScreen.uxml", 1);
            var tools = Ui<ToolsScreen>("Tools", "Pages/Tools/ToolsScreen.uxml", 1);
            Ui<DummyScreen>("Dummy", "Components/Screens/DummyScreen.uxml", 1);
            Ui<SynthesizersScreen>("Synthesizers", "Pages/Synthesizers/SynthesizersScreen.uxml", 1);

            // Eight entries in display order; only Install App carries a deep-link path, opening
            // the home screen at install. Screens such as Auth, Jam or Account are built but have
            // no entry here.
            sideMenu.Items = new List<SideMenuItem>
            {
                new SideMenuItem { Name = "Lessons", Screen = lessons },
                new SideMenuItem { Name = "Exercises", Screen = exercises },
                new SideMenuItem { Name = "Sheet Music", Screen = sheetMusic },
                new SideMenuItem { Name = "Tools", Screen = tools },
                new SideMenuItem { Name = "Install App", Screen = home, DeepLinkPath = "install" },
                new SideMenuItem { Name = "About", Screen = about },
                new SideMenuItem { Name = "Help", Screen = help },
                new SideMenuItem { Name = "Admin", Screen = admin },
            };

            // The scene context wakes first, so injection is done before the others' Awake; what
            // the injected methods switch off stays off.
            context.SetActive(true);
            // Every child built above wakes here in one pass, with all its fields already set; the
            // begin-play prompt stays asleep because its own object is inactive.
            _scene.SetActive(true);
        }

        /// <summary>
        /// Adding a RectTransform replaces the object's Transform; the same object is returned so
        /// calls can chain.
        /// </summary>
        private static GameObject Rect(GameObject go)
        {
            go.AddComponent<RectTransform>();
            return go;
        }

        /// <summary>
        /// Creates a named object under the scene root; worldPositionStays false leaves its local
        /// transform at defaults.
        /// </summary>
        private static GameObject Child(string name)
        {
            var gameObject = new GameObject(name);
            gameObject.transform.SetParent(_scene.transform, false);
            return gameObject;
        }

        /// <summary>
        /// Makes a child with behaviour T and sets up the UIDocument on the same object: shared
        /// panel, layer order and view. GetComponent expects that adding T brought a UIDocument
        /// along; without one, the next line throws.
        /// </summary>
        private static T Ui<T>(string name, string view, float sortingOrder) where T : TuneUiBehaviour
        {
            var gameObject = Child(name);
            var behaviour = gameObject.AddComponent<T>();
            var document = gameObject.GetComponent<UIDocument>();
            document.panelSettings = _panel;
            document.sortingOrder = sortingOrder;
            document.visualTreeAsset = View(view);
            return behaviour;
        }

        /// <summary>
        /// A missing file gives null instead of an error, so the caller's template or view field is
        /// left empty.
        /// </summary>
        private static VisualTreeAsset View(string path)
        {
            var file = Path.Combine(Views, path);
            return File.Exists(file) ? VisualTreeAsset.FromFile(file) : null;
        }
    }
}
