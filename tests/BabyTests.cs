/*
 * Drives the baby-reveal packet through Scenes.Baby, Host.Press and Host.Run. It checks which
 * press counts, which baby a mom message and a seeded roll reveal, and the sounds and timing that
 * follow. It also checks that a later scene repeats the revealed baby.
 */
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class BabyTests
{
    /// <summary>Seeds Random so that the next roll has the parity asked for.</summary>
    static void NextRoll(int parity)
    {
        // Tries seeds from 0 upward and leaves the loop only on a match; a seed whose first
        // Range(0, 10) has the wrong parity is skipped, so parity 1 waits for an odd roll.
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            if (Random.Range(0, 10) % 2 != parity) continue;
            // Reseeding with the same seed rewinds the sequence so the scene code draws that same
            // roll; without it the matching roll would already be spent.
            Random.InitState(seed);
            return;
        }
    }

    /// <summary>
    /// A blue mom gives a boy on an odd roll and a pink mom gives a boy on an even one, so each mom
    /// flips which parity means boy.
    /// </summary>
    [Theory]
    [InlineData("bluemom", 1, true)]
    [InlineData("bluemom", 0, false)]
    [InlineData("pinkmom", 0, true)]
    [InlineData("pinkmom", 1, false)]
    public void APressRevealsTheBabyThatMomAndTheRollGiveThenTheNextPacketFollows(string msg, int parity, bool boy)
    {
        NextRoll(parity);
        var baby = Scenes.Baby(msg);
        Host.Press(Scenes.At(0, 0));
        GameObject shown = boy ? baby.boy : baby.girl, other = boy ? baby.girl : baby.boy;
        Assert.True(Scenes.Shown(shown) && shown.GetComponent<Animator>().enabled);
        Assert.False(Scenes.Shown(other));
        Assert.Equal(boy ? "baby_crying, its_a_boy" : "baby_crying, its_a_girl", Scenes.Playing());
        Assert.Null(baby.GetComponent<BoxCollider2D>());
        // The next packet appears after 2.4 but by 2.5 seconds past the press, which is also when
        // the current packet hides and the crying stops.
        Host.Run(2.4f);
        Assert.False(baby.nextPacket.activeSelf);
        Host.Run(0.1f);
        Assert.True(baby.nextPacket.activeSelf && baby.stitches_layer.activeSelf);
        Assert.False(baby.currentPacket.activeSelf || Scenes.Playing(SoundName.baby_crying));
    }

    [Fact]
    public void OnlyAPressOverThePacketCountsAndNoneOnceItsColliderIsRemoved()
    {
        var baby = Scenes.Baby("bluemom");
        // Only the press at (0.4, -0.4) lands on the packet; the one at (2, 2) misses and i stays
        // 0.
        Host.Press(Scenes.At(2, 2));
        Assert.Equal(0, baby.i);
        Host.Press(Scenes.At(0.4f, -0.4f));
        Assert.Equal(1, baby.i);
        // The counted press removed the collider, so this press at the centre no longer reaches
        // the packet.
        Host.Press(Scenes.At(0, 0));
        Assert.Equal(1, baby.i);
    }

    [Fact]
    public void AMsgThatIsNeitherMomUsesUpTheFirstPressAndRevealsNothing()
    {
        var baby = Scenes.Baby("grandma");
        Host.Press(Scenes.At(0, 0));
        // Switching msg after the first press reveals nothing: the second press still counts,
        // taking i to 2, but shows no baby or next packet and plays no sound.
        baby.msg = "bluemom";
        Host.Press(Scenes.At(0, 0));
        Host.Run(3);
        Assert.Equal(2, baby.i);
        Assert.False(Scenes.Shown(baby.boy) || Scenes.Shown(baby.girl) || baby.nextPacket.activeSelf);
        Assert.Equal("", Scenes.Playing());
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void TheLaterSceneShowsTheBabyThatABlueMomRevealShowed(int parity)
    {
        NextRoll(parity);
        var reveal = Scenes.Baby("bluemom");
        Host.Press(Scenes.At(0, 0));
        bool boy = Scenes.Shown(reveal.boy);
        // No roll is reseeded here: the later scene copies the reveal's baby, and its press leaves
        // i at 0.
        var later = Scenes.Baby("bluemom", AsfScene: true);
        Host.Press(Scenes.At(0, 0));
        Assert.Equal(boy, Scenes.Shown(later.boy));
        Assert.Equal(!boy, Scenes.Shown(later.girl));
        Assert.Equal(0, later.i);
    }
}
