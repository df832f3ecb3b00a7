/*
 * Exposes a lesson's questions as a mutable list.
 */
using System.Collections.Generic;

namespace Veldetro.Core.Lessons {
  public interface IQuestionSet {
    List<Question> Questions { get; }
  }
}
