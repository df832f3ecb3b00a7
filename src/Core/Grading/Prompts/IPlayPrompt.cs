/*
 * Prompt identified by ScreenName, shown for a grader asynchronously and hidden synchronously.
 */
using System.Threading.Tasks;
using Veldetro.Core.Grading.Gradings;

namespace Veldetro.Core.Grading.Prompts {
  public interface IPlayPrompt {
    string ScreenName { get; }
    Task ShowPrompt(Grader grader);
    void HidePrompt();
  }
}
