/*
 * Keys one bone's rotation over time and applies it in Apply as an offset from the bone's setup
 * rotation, blended by alpha. Keys sit in one array as (time, angle) pairs. Before the first key
 * Apply does nothing, and at or past the last key it targets the last angle. Otherwise it
 * interpolates between the two bracketing keys through the base curve. Every angle difference is
 * wrapped into [-180, 180], so the bone turns the short way.
 */
namespace Spine
{
	public class RotateTimeline : CurveTimeline
	{
		protected const int PREV_FRAME_TIME = -2;

		protected const int FRAME_VALUE = 1;

		internal int boneIndex;

		internal float[] frames;

		public int BoneIndex
		{
			get
			{
				return boneIndex;
			}
			set
			{
				boneIndex = value;
			}
		}

		public float[] Frames
		{
			get
			{
				return frames;
			}
			set
			{
				frames = value;
			}
		}

		public RotateTimeline(int frameCount)
			: base(frameCount)
		{
			// Two floats per key, so 3 keys use 6 slots: time at even indices, angle right after
			// it.
			frames = new float[frameCount << 1];
		}

		public void SetFrame(int frameIndex, float time, float angle)
		{
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + FRAME_VALUE] = angle;
		}

		public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Spine.Event> firedEvents, float alpha)
		{
			if (time < frames[0])
			{
				return;
			}
			Bone bone = skeleton.bones.Items[boneIndex];
			if (time >= frames[frames.Length - 2])
			{
				float amount;
				// Example: setup 0, last key 350 and current rotation 0 give 350, which wraps to
				// -10.
				for (amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation; amount > 180f; amount -= 360f)
				{
				}
				for (; amount < -180f; amount += 360f)
				{
				}
				bone.rotation += amount * alpha;
				return;
			}
			int frameIndex = Animation.binarySearch(frames, time, 2);
			float prevFrameValue = frames[frameIndex - 1];
			float frameTime = frames[frameIndex];
			// frameIndex is used as the later key's time and frameIndex-2 as the earlier one's;
			// with times 1 and 2 and time 1.25 this gives 1 - (-0.75 / -1) = 0.25.
			float percent = 1f - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
			percent = GetCurvePercent((frameIndex >> 1) - 1, (percent < 0f) ? 0f : ((percent > 1f) ? 1f : percent));
			float delta;
			for (delta = frames[frameIndex + FRAME_VALUE] - prevFrameValue; delta > 180f; delta -= 360f)
			{
			}
			for (; delta < -180f; delta += 360f)
			{
			}
			for (delta = bone.data.rotation + (prevFrameValue + delta * percent) - bone.rotation; delta > 180f; delta -= 360f)
			{
			}
			for (; delta < -180f; delta += 360f)
			{
			}
			bone.rotation += delta * alpha;
		}
	}
}
