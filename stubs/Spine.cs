// Stand-in for the Spine runtime: Spine.Unity.SkeletonAnimation, which keeps its animation name,
// loop and time scale and draws nothing, and the Spine core members that src/Spine/RotateTimeline.cs
// calls, doing their work as it needs it. Not Spine.
using System;

namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public string AnimationName;
        public bool loop = true;
        public float timeScale = 1;
    }
}

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length) Array.Resize(ref Items, Count * 2 + 1);
            Items[Count++] = item;
        }
    }

    public class Event { }

    public class BoneData
    {
        /// <summary>The setup rotation.</summary>
        public float rotation;
    }

    public class Bone
    {
        public BoneData data;
        public float rotation;

        public Bone(BoneData data)
        {
            this.data = data;
            rotation = data.rotation;
        }
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones = new ExposedList<Bone>();
    }

    public abstract class CurveTimeline
    {
        protected CurveTimeline(int frameCount) { }

        /// <summary>A new timeline's curves are linear: the percent is returned as it is.</summary>
        public float GetCurvePercent(int frameIndex, float percent) => percent;

        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }

    public class Animation
    {
        /// <summary>The index of the first key, stepping by step, whose time is after target.</summary>
        public static int binarySearch(float[] values, float target, int step)
        {
            int low = 1, high = values.Length / step - 1;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (values[mid * step] <= target) low = mid + 1;
                else high = mid;
            }
            return low * step;
        }
    }
}
