// Stand-in for Spine.Animation: named timelines applied to a skeleton at a time, and the bone rotate timeline.
namespace Spine
{
    public enum MixBlend
    {
        Setup,
        First,
        Replace,
        Add
    }

    public enum MixDirection
    {
        In,
        Out
    }

    public class Event
    {
        public Event(float time, string name)
        {
            Time = time;
            Name = name;
        }

        public float Time { get; }

        public string Name { get; }
    }

    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha, MixBlend blend, MixDirection direction);
    }

    public class Animation
    {
        public Animation(string name, ExposedList<Timeline> timelines, float duration)
        {
            Name = name;
            Timelines = timelines;
            Duration = duration;
        }

        public string Name { get; }

        public ExposedList<Timeline> Timelines { get; }

        public float Duration { get; set; }

        public void Apply(Skeleton skeleton, float lastTime, float time, bool loop, ExposedList<Event> events, float alpha, MixBlend blend, MixDirection direction)
        {
            if (loop && Duration > 0)
            {
                time %= Duration;
                if (lastTime > 0)
                {
                    lastTime %= Duration;
                }
            }
            foreach (var timeline in Timelines)
            {
                timeline.Apply(skeleton, lastTime, time, events, alpha, blend, direction);
            }
        }
    }

    public class RotateTimeline : Timeline
    {
        private readonly int _boneIndex;
        private readonly float[] _times;
        private readonly float[] _angles;

        public RotateTimeline(int boneIndex, float[] times, float[] angles)
        {
            _boneIndex = boneIndex;
            _times = times;
            _angles = angles;
        }

        /// <summary>
        /// Ignores blend and direction and always sets the setup rotation plus angle times alpha,
        /// easing in a straight line between keys; Spine's timeline also honours First, Replace and
        /// Add and curves, and before the first key under Setup resets to the setup rotation.
        /// </summary>
        public void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha, MixBlend blend, MixDirection direction)
        {
            if (_times.Length == 0 || time < _times[0])
            {
                return;
            }
            int key = System.Array.FindLastIndex(_times, t => t <= time);
            float angle = _angles[key];
            if (key + 1 < _times.Length)
            {
                float along = (time - _times[key]) / (_times[key + 1] - _times[key]);
                angle += (_angles[key + 1] - angle) * along;
            }
            var bone = skeleton.Bones.Items[_boneIndex];
            bone.Rotation = bone.Data.Rotation + angle * alpha;
        }
    }
}
