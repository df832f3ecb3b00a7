/*
 * A Zenject installer for the scene. It first binds the instance returned by the app's
 * InstallBindings, which receives this installer's game object. It then binds each listed scene
 * component as one shared instance found in the hierarchy. A component is injectable only once it
 * has a BindScene line here.
 */
using Audio.Midi.VirtualKeyboard;
using Components.AppBar;
using Components.Popups;
using Components.Screens;
using Components.SideMenu;
using Components.Splash;
using Components.Toasts;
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
using Pages.Play.Prompts;
using Pages.SheetMusic;
using Pages.Synthesizers;
using Pages.Tools;
using Zenject;

namespace Lib {
  /// <summary>
  /// The scene's installer, on the scene-context object that also holds the theme and the frame
  /// driver. Hands the scene to the app and binds the scene's components for injection.
  /// </summary>
  public class TuneSceneInstaller : MonoInstaller {

    public override void InstallBindings() {
      // The app receives this game object and returns the instance that is bound for injection.
      Container.BindInstance(TuneUnityApp.Singleton.InstallBindings(gameObject));

      BindScene<AppFlow>();
      BindScene<AppBarUI>();
      BindScene<LoadingScreen>();
      BindScene<PopupManager>();
      BindScene<SideMenuController>();
      BindScene<ToastManager>();
      BindScene<ScreenManager>();
      BindScene<PlayBehaviour>();
      BindScene<VirtualKeyboardUI>();
      BindScene<InfiniteScrollViz>();
      BindScene<InfiniteScrollUI>();
      BindScene<BeginPlayPrompt>();

      BindScene<AdminScreen>();
      BindScene<HomeScreen>();
      BindScene<OnboardingScreen>();
      BindScene<AuthScreen>();
      BindScene<JamScreen>();
      BindScene<CreateScreen>();
      BindScene<ExercisesScreen>();
      BindScene<AccountScreen>();
      BindScene<LessonsScreen>();
      BindScene<SheetMusicScreen>();
      BindScene<HelpScreen>();
      BindScene<AboutScreen>();
      BindScene<ContactScreen>();
      BindScene<ToolsScreen>();
      BindScene<DummyScreen>();
      BindScene<SynthesizersScreen>();
    }

    private void BindScene<T>() {
      // FromComponentInHierarchy looks up an existing component in the scene rather than creating
      // one. AsSingle shares that one instance with every injection point. A listed type absent
      // from the scene fails when it is resolved.
      Container.Bind<T>().FromComponentInHierarchy().AsSingle();
    }
  }
}
