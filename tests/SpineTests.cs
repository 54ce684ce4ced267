/*
 * Checks RotateTimeline on a one-bone skeleton: Turn keys angles at times given as pairs, applies
 * them at one time with an alpha, and returns the bone's rotation.
 */
using Spine;
using Xunit;

public class SpineTests
{
    static float Turn(float setup, float start, float time, float alpha, params float[] keys)
    {
        var skeleton = new Skeleton();
        // The setup rotation is the base that keyed angles are added to; start is the bone's value
        // before the apply.
        skeleton.bones.Add(new Bone(new BoneData { rotation = setup }) { rotation = start });
        var timeline = new RotateTimeline(keys.Length / 2);
        for (int i = 0; i < keys.Length; i += 2) timeline.SetFrame(i / 2, keys[i], keys[i + 1]);
        timeline.Apply(skeleton, 0, time, null, alpha);
        return skeleton.bones.Items[0].rotation;
    }

    // Untouched before the first key, interpolated between keys, held after the last, the
    // short way round past 180, and mixed by alpha.
    [Fact]
    public void RotateTimelineTurnsTheBoneToTheKeyedAngle()
    {
        // Keys of 0 at 1, 90 at 2 and 60 at 3 over setup 10: time 1.5 gives 45+10 = 55, 2.5 gives
        // 75+10 = 85, 9 holds 60+10 = 70, and 0.5 leaves start at 7.
        float[] keys = { 1, 0, 2, 90, 3, 60 };
        Assert.Equal(7, Turn(10, 7, 0.5f, 1, keys));
        Assert.Equal(55, Turn(10, 0, 1.5f, 1, keys), 3);
        Assert.Equal(85, Turn(10, 0, 2.5f, 1, keys), 3);
        Assert.Equal(70, Turn(10, 0, 9, 1, keys), 3);
        // From 170 to -170 the turn passes through 180, not 0; held at -170 from a start of 170,
        // the bone ends at 190; alpha .5 of 60, starting from 0, gives 30.
        Assert.Equal(180, Turn(0, 180, 1.5f, 1, 1, 170, 2, -170), 3);
        Assert.Equal(190, Turn(0, 170, 4, 1, 1, 170, 2, -170), 3);
        Assert.Equal(30, Turn(0, 0, 1.5f, 0.5f, 1, 20, 2, 100), 3);
    }
}
