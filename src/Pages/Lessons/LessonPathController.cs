/*
 * Renders a lesson's path as step buttons inside the "path" element, one per path node, and raises
 * OnClickedLessonStep when a step is clicked. RenderData gets the nodes from the lesson and adds
 * buttons built by MakeItem until there is one per node. It hides any extra buttons and binds each
 * visible one through the LessonPathNodeController stored in its userData. That node controller
 * turns star count, unlock state and current-step state into CSS classes. A geometry callback adds
 * a "stacked" class when the path is narrow, and Dispose removes that callback.
 */
using Lib.Behaviours;
using Lib.UI;
using IZ.Core.Contexts;
using Veldetro.Core.Lessons;
using UnityEngine.Events;
using UnityEngine.UIElements;

namespace Pages.Lessons
{
    public class LessonPathController : TuneUiItemController<LessonProgress>
    {
        /// <summary>
        /// Width below which the path gets the "stacked" class; for example a width of 599 stacks
        /// and 600 does not.
        /// </summary>
        public const int StackBelowWidth = 600;

        private readonly VisualElement _path;
        public Lesson Lesson { get; set; }

        public UnityEvent<LessonStep> OnClickedLessonStep =
            new UnityEvent<LessonStep>();

        /// <summary>
        /// Nodes from the last RenderData, which BindItem indexes into. It starts empty so that
        /// BindItem rejects every index before the first render.
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<LessonPathNode> _nodes =
            new System.Collections.Generic.List<LessonPathNode>();

        public LessonPathController(IZContext context, VisualElement root) : base(context, root)
        {
            _path = this.Q<VisualElement>("path");
            _path.RegisterCallback<GeometryChangedEvent>(OnGeometry);
        }

        /// <summary>
        /// A zero width, as before layout, leaves the class off, so the path does not stack until
        /// it has real geometry.
        /// </summary>
        private void OnGeometry(GeometryChangedEvent evt)
        {
            _path.EnableInClassList(
                "stacked",
                evt.newRect.width > 0 &&
                evt.newRect.width < StackBelowWidth);
        }

        /// <summary>
        /// Builds one step button with a title, a locked overlay and three star elements named
        /// star0 to star2, which LessonPathNodeController looks up by name. The controller is kept
        /// in userData, and BindItem reads it from there.
        /// </summary>
        private VisualElement MakeItem()
        {
            var step = new Button {name = "step"};
            step.AddToClassList("lesson-path-step");

            var title = new Label {name = "title"};
            title.AddToClassList("lesson-path-title");

            var stars = new VisualElement {name = "stars"};
            stars.AddToClassList("lesson-path-stars");

            for (var i = 0; i < 3; ++i)
            {
                var star = new VisualElement {name = "star" + i};
                star.AddToClassList("lesson-path-star");
                stars.Add(star);
            }

            step.Add(title);

            var lockedState = new VisualElement {name = "lockedState"};
            lockedState.AddToClassList("lesson-path-lock-state");

            // Ignoring picks lets a click on the icon fall through to the step button.
            var lockIcon = new VisualElement
            {
                name = "lockIcon",
                pickingMode = PickingMode.Ignore
            };
            lockIcon.AddToClassList("lesson-path-lock-icon");

            lockedState.Add(lockIcon);
            lockedState.Add(new Label {text = "Locked"});

            step.Add(lockedState);
            step.Add(stars);
            step.userData = new LessonPathNodeController(this, step);

            return step;
        }

        private void BindItem(VisualElement item, int index)
        {
            if (index < 0 || index >= _nodes.Count) return;
            var controller = item.userData as LessonPathNodeController;
            if (controller == null) return;

            var node = _nodes[index];
            // If no step matches the node's StepId, or the lesson or progress is missing, the node
            // falls back to zero stars and unlocked. It still shows, but OnClicked ignores it
            // because the step is null.
            var step = Lesson?.Steps.Find(s => s.Id == node.StepId);
            var stars = step == null || ItemData == null ? 0 : ItemData.GetStepStars(step);
            var unlocked = step == null || Lesson == null || ItemData == null ||
                           ItemData.IsStepUnlocked(Lesson, step);
            var current = ItemData != null && step != null && ItemData.CurrentStepId == step.Id;

            controller.Bind(node, step, stars, unlocked, current);
        }

        public override void RenderData()
        {
            base.RenderData();

            if (Lesson == null)
            {
                _path.SetDisplayVisible(false);
                return;
            }

            // Buttons are reused across renders: only missing ones are created, and surplus ones
            // are hidden, not removed. With 5 children and 3 nodes, children 0 to 2 are bound and
            // 3 and 4 are hidden.
            _nodes = Lesson.GetPathNodes();

            while (_path.childCount < _nodes.Count)
            {
                _path.Add(MakeItem());
            }

            for (int i = 0; i < _path.childCount; ++i)
            {
                _path[i].SetDisplayVisible(i < _nodes.Count);
                if (i < _nodes.Count) BindItem(_path[i], i);
            }

            _path.SetDisplayVisible(true);
        }

        public override void Dispose()
        {
            _path.UnregisterCallback<GeometryChangedEvent>(OnGeometry);
            base.Dispose();
        }
    }

    /// <summary>
    /// Fills one step button made by MakeItem and passes its clicks on through the owning path's
    /// OnClickedLessonStep.
    /// </summary>
    public class LessonPathNodeController : TuneUiController
    {
        private readonly LessonPathController _path;
        private readonly Button _step;
        private readonly Label _title;
        private readonly VisualElement _lockedState;
        private readonly VisualElement[] _stars;
        private LessonStep _lessonStep;

        public LessonPathNodeController(LessonPathController path, VisualElement root) : base(path.Context, root)
        {
            _path = path;
            // The cast relies on MakeItem creating the root as a Button.
            _step = (Button) root;
            _title = this.Q<Label>("title");
            _lockedState = this.Q<VisualElement>("lockedState");
            _stars = new VisualElement[3];
            for (int i = 0; i < 3; ++i)
            {
                _stars[i] = this.Q<VisualElement>("star"+i);
            }

            AddButtonCallback(_step, OnClicked);
        }

        /// <summary>
        /// A step counts as complete with at least one star. A locked step is neither complete nor
        /// current, and a complete step is never current. For example, 2 stars with unlocked and
        /// current both true gives "complete" only, with star0 and star1 earned.
        /// </summary>
        public void Bind(LessonPathNode node, LessonStep step, int stars, bool unlocked, bool current)
        {
            _lessonStep = step;
            _title.text = node.Title;

            var complete = stars > 0;
            _step.EnableInClassList("complete", complete && unlocked);
            _step.EnableInClassList("current", current && unlocked && !complete);
            _step.EnableInClassList("locked", !unlocked);
            _lockedState.style.display = unlocked ?
                DisplayStyle.None : DisplayStyle.Flex;
            _step.tooltip = unlocked ? node.Title : node.Title + " · Locked";

            // Stars fill from the left: star i is earned when i < stars, so any count of 3 or more
            // fills all three.
            for (int i = 0; i < _stars.Length; ++i)
            {
                _stars[i].EnableInClassList("earned", i < stars);
            }
        }

        /// <summary>
        /// The step is null until Bind supplies a resolved step, so nodes without a matching step
        /// ignore clicks.
        /// </summary>
        private void OnClicked()
        {
            if (_lessonStep == null) return;
            _path.OnClickedLessonStep.Invoke(_lessonStep);
        }
    }
}
