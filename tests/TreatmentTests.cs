/*
 * Exercises the treatment steps by sending collision and animation-event messages straight to the
 * scripts and checking which objects, sounds and effects each one switches.
 */
using UnityEngine;
using Xunit;

public class TreatmentTests
{
    [Fact]
    public void CottonOnItsTargetStartsTheMedicineAndItsAnimationEventMovesOn()
    {
        var cotton = Scenes.Cotton();
        ProjectManager.PlaySound(SoundName.mainmenu, true, 0f);
        ProjectManager.PlaySound(SoundName.selection, true, 0f);
        // Turning the script off and on again leaves no sound playing, including the two looping
        // ones started just above.
        cotton.enabled = false;
        cotton.enabled = true;
        Assert.Equal("", Scenes.Playing());
        // The particle shows only on release, not on press.
        Host.Press(Scenes.At(0, 0));
        Assert.False(cotton.particle.activeSelf);
        Host.Release();
        Assert.True(cotton.particle.activeSelf);
        // Sending the message with an empty Collision2D runs the handler without physics; it
        // starts dragdrop and cotton, hides the hint and icon, and animates cotton and medicine.
        cotton.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
        Assert.Equal("dragdrop, cotton", Scenes.Playing());
        Assert.False(cotton.indication.activeSelf || cotton.cotton_icon.activeSelf);
        Assert.True(Scenes.Shown(cotton.cotton) && cotton.cotton.GetComponent<Animator>().enabled);
        Assert.True(Scenes.Shown(cotton.medicien) && cotton.medicien.GetComponent<Animator>().enabled);
        // ForNextPacket is called by name, as an animation event would call it; it completes the
        // task, swaps packets and stops the cotton sound.
        cotton.gameObject.SendMessage("ForNextPacket");
        Assert.True(Scenes.Effect(Particle_name.Task_Complition).activeSelf && cotton.nextPacket.activeSelf && cotton.line.activeSelf);
        Assert.False(cotton.currentPacket.activeSelf || Scenes.Playing(SoundName.cotton));
    }

    [Fact]
    public void TheCutterSlidesOnlyLeftAndCutsAtPosX()
    {
        var cutter = Scenes.Cutter();
        cutter.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
        Assert.True(Scenes.Playing(SoundName.dragdrop) && Scenes.Shown(cutter.Cutter));
        Assert.False(Scenes.Shown(cutter.Cutter_icon) || cutter.indication1.activeSelf);
        Host.Press(Scenes.At(2, 0));
        Assert.True(cutter.first_layer_Packet.activeSelf);
        // Moving right to x 3 leaves the cutter at 2, so it never slides right of where it is.
        Host.Move(Scenes.At(3, 0));
        Assert.Equal(2, cutter.transform.position.x);
        Host.Move(Scenes.At(0, 0));
        Assert.Equal(0, cutter.transform.position.x);
        Assert.True(cutter.Current_Packet.activeSelf);
        // The pointer at -5 is held back to x -2, where the cut happens.
        Host.Move(Scenes.At(-5, 0));
        Assert.Equal(-2, cutter.transform.position.x);
        Assert.False(Scenes.Shown(cutter.Cutter) || cutter.Current_Packet.activeSelf || cutter.Marker_line_Packet.activeSelf || cutter.otherGameObject.activeSelf);
        Assert.True(cutter.Next_Packet.activeSelf && Scenes.Effect(Particle_name.Task_Complition).activeSelf);
        // skin_cut is started by hand so that the release can be seen stopping it.
        ProjectManager.PlaySound(SoundName.skin_cut, true, 0f);
        Host.Release();
        Assert.False(Scenes.Playing(SoundName.skin_cut));
    }

    [Fact]
    public void SprayAndBandageAnimationEventsPlayTheirSounds()
    {
        var treatment = Scenes.Treatment();
        // Each event name adds its own sound without stopping the one before.
        treatment.gameObject.SendMessage("After_AnimSpray");
        Assert.Equal("spray", Scenes.Playing());
        treatment.gameObject.SendMessage("After_Animbandage");
        Assert.Equal("spray, bandage", Scenes.Playing());
    }
}
