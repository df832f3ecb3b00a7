/*
 * Owns every injected screen, keeps one of them as the current screen and mounts each screen's
 * root element under the "main" element. Zenject calls Constructor, which registers the screens in
 * a fixed order and starts with no current screen. InflateUI finds "main", and both
 * UpdateVisibility and every Update attach any screen root that is not yet a child of it.
 * SetCurrentScreen first informs the navigator and may stop at a login check. It then updates the
 * side menu, hides the manager when no screen is current and starts MIDI for screens that need
 * instruments.
 */
using System.Collections.Generic;
using System.Linq;
using Components.SideMenu;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using Lib.Behaviours;
using Lib.UI;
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
using Pages.SheetMusic;
using Pages.Synthesizers;
using Pages.Tools;
using Veldetro.Core.Clients;
using Veldetro.Core.Sitemap;
using UnityEngine.UIElements;
using Zenject;

namespace Components.Screens
{
    public class ScreenManager : TuneUiBehaviour
    {
        public List<TuneScreen> Screens { get; } = new List<TuneScreen>();

        public AdminScreen Admin { get; private set; }
        public AuthScreen Auth { get; private set; }
        public HomeScreen Home { get; private set; }
        public OnboardingScreen Onboarding { get; private set; }
        public JamScreen Jam { get; private set; }
        public CreateScreen Create { get; private set; }
        public ExercisesScreen Exercises { get; private set; }
        public AccountScreen Account { get; private set; }
        public SheetMusicScreen SheetMusic { get; private set; }
        public LessonsScreen Lessons { get; private set; }
        public HelpScreen Help { get; private set; }
        public ContactScreen Contact { get; private set; }
        public AboutScreen About { get; private set; }
        public ToolsScreen Tools { get; private set; }
        public DummyScreen Dummy { get; private set; }
        public SynthesizersScreen Synthesizers { get; private set; }

        private VisualElement _main;
        private TuneScreen _currentScreen;

        /// <summary>
        /// Returns the first screen in registration order whose category matches, or null when none
        /// matches.
        /// </summary>
        public TuneScreen GetScreenByCategory(TuneSiteCategory category) => Screens.FirstOrDefault(s => s.Category == category);

        public TuneScreen CurrentScreen => _currentScreen;

        /// <summary>
        /// The navigator is updated first. If the screen requires login and RequireLogin returns
        /// false, the method returns before the current screen, side menu, visibility or MIDI state
        /// change. Passing null clears the current screen and hides the manager.
        /// </summary>
        public void SetCurrentScreen(TuneScreen value, bool changeUrl = true)
        {
            // A screen that was never registered is only logged here and is still made current
            // below.
            if (value != null && !Screens.Contains(value)) {
                Log.Warning("[SCREEN] invalid: {screen}", value);
            }
            if (value != null) {
                Tune.Navigator.SetCurrentPage(value.GetCurrentDeepLink(), new SetPageOptions {
                    Save = value.ShouldSavePageDeeplink,
                    ChangeUrl = value.ShouldChangeUrl && changeUrl
                });
                if (value.LoginRequired) {
                    if (!_appFlow.RequireLogin()) return;
                }
            }
            _currentScreen = value;
            _sideMenu.OnScreenChanged(value);
            IsHidden = _currentScreen == null;
            // Forget discards the returned task, so MIDI startup runs without being awaited and
            // the switch does not wait for it.
            if (_currentScreen?.RequiresInstruments ?? false) Tune.AudioVideo.Midi.Startup().Forget();
        }

        /// <summary>
        /// Hides every screen except the current one, so a null current screen hides them all. Each
        /// root is also attached to "main" before the base class applies visibility.
        /// </summary>
        protected override void UpdateVisibility()
        {
            foreach (TuneScreen screen in Screens) {
                screen.IsHidden = screen != _currentScreen;
                EnsureScreen(screen);
            }
            base.UpdateVisibility();
        }

        /// <summary>
        /// Jam.Open is awaited before the switch, so the jam screen becomes current only after it
        /// has finished opening.
        /// </summary>
        public async UniTask OpenJam(string verb = null, string code = null)
        {
            await Jam.Open(verb, code);
            SetCurrentScreen(Jam);
        }

        private AppFlow _appFlow = null!;
        private SideMenuController _sideMenu = null!;

        /// <summary>
        /// The mounting loop runs only if InflateUI has already found "main"; otherwise InflateUI
        /// mounts the screens later. Registration order decides which screen GetScreenByCategory
        /// returns when categories repeat.
        /// </summary>
        [Inject]
        public void Constructor(AppFlow flow, SideMenuController sideMenu, AdminScreen admin, HomeScreen home, OnboardingScreen onboarding, AuthScreen auth, JamScreen jamScreen, CreateScreen createScreen,
            ExercisesScreen exercisesScreen, AccountScreen accountScreen, LessonsScreen lessonsScreen, SheetMusicScreen sheetMusic, 
            HelpScreen helpScreen, AboutScreen aboutScreen, ContactScreen contactScreen, ToolsScreen toolsScreen, DummyScreen dummyScreen,
            SynthesizersScreen synthesizersScreen)
        {
            _appFlow = flow;
            _sideMenu = sideMenu;
            Screens.Add(Admin = admin);
            Screens.Add(Auth = auth);
            Screens.Add(Home = home);
            Screens.Add(Onboarding = onboarding);
            Screens.Add(Jam = jamScreen);
            Screens.Add(SheetMusic = sheetMusic);
            Screens.Add(Help = helpScreen);
            Screens.Add(About = aboutScreen);
            Screens.Add(Tools = toolsScreen);
            Screens.Add(Create = createScreen);
            Screens.Add(Account = accountScreen);
            Screens.Add(Exercises = exercisesScreen);
            Screens.Add(Lessons = lessonsScreen);
            Screens.Add(Dummy = dummyScreen);
            Screens.Add(Contact = contactScreen);
            Screens.Add(Synthesizers = synthesizersScreen);
            if (_main != null) {
                foreach (TuneScreen screen in Screens) EnsureScreen(screen);
            }

            // The object is activated and then given a null screen without a URL change, so the
            // manager stays hidden until a screen is chosen.
            gameObject.SetActive(true);
            SetCurrentScreen(null, changeUrl: false);
        }

        /// <summary>
        /// Attaches a screen's root to "main" at most once. It returns early when "main" is not
        /// found yet, the screen has no root, or the root is already attached. A newly attached
        /// root grows to fill the space and is displayed only if it belongs to the current screen.
        /// </summary>
        private void EnsureScreen(TuneScreen screen)
        {
            VisualElement root = screen.Root;
            if (_main == null || root == null || root.parent == _main) return;
            _main.Add(root);
            root.style.flexGrow = 1;
            root.style.display = screen == _currentScreen ? DisplayStyle.Flex : DisplayStyle.None;
        }
        
        /// <summary>
        /// Mounting runs again every frame after inflation, so screen roots that are created or
        /// replaced later still get attached.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if (!IsInflated) return;
            foreach (TuneScreen screen in Screens) EnsureScreen(screen);
        }
        
        protected override void InflateUI()
        {
            _main = Q<VisualElement>("main");
            foreach (TuneScreen screen in Screens) EnsureScreen(screen);
        }

        protected override bool RebindReplacedRoot => true;
    }
}
