// The start: does Unity's part for the scripts in src/. It builds each job's scene (Scenes.cs), gives
// a player's input through the stand-in's pointer, sends what Unity's physics and Animator would, and
// prints what a player would see and hear after each step.
using System;
using UnityEngine;

// Each numbered part builds a fresh scene, and the scene's ProjectManager replaces the one before
// it.
Console.WriteLine("1. Baby reveal, blue mom");
var baby = Scenes.Baby("bluemom");
// At(0, 0) is the screen centre, over the packet at the origin. The press picks boy or girl from
// the mom and a random roll.
Host.Press(Scenes.At(0, 0));
Say("press on the packet", $"boy {Is(Scenes.Shown(baby.boy))}, girl {Is(Scenes.Shown(baby.girl))}");
// 2.5 s is when the next packet shows. The tests find it still hidden at 2.4 s.
Host.Run(2.5f);
Say("2.5 s later", $"next packet {Is(baby.nextPacket.activeSelf)}, packet {Is(baby.currentPacket.activeSelf)}, stitches {Is(baby.stitches_layer.activeSelf)}");

Console.WriteLine("2. Same baby later");
// The later scene gets no press. After one frame it shows the baby that the reveal above showed.
var later = Scenes.Baby("bluemom", AsfScene: true);
Host.Frame();
Say("the later scene starts", $"boy {Is(Scenes.Shown(later.boy))}, girl {Is(Scenes.Shown(later.girl))}");

Console.WriteLine("3. Drive to the shops");
var car = Scenes.Car();
Transform bg = GameObject.Find("bg").transform;
Say("the scene starts", $"bg at x {bg.position.x}");
car.BgMoveDown();
// The car moves only while the button is held. After 1 s, bg has reached x -3.
Host.Run(1);
Say("hold the button 1 s", $"bg at x {bg.position.x}, indicator {Is(car.indicator.activeSelf)}");
car.ByMoveUp();
Host.Run(1);
Say("release, 1 s later", $"bg at x {bg.position.x}, indicator {Is(car.indicator.activeSelf)}");
car.BgMoveDown();
// With the first second, this makes 5 s held, which ends the drive: the car goes, the zoom and
// screen show, and the celebration plays.
Host.Run(4);
Say("hold it again 4 s", $"bg at x {bg.position.x}, car {Is(GameObject.Find("car") != null)}, zoomcar {Is(Scenes.Shown(GameObject.FindGameObjectWithTag("zoomcar")))}, " +
    $"carscreen {Is(Scenes.Shown(GameObject.FindGameObjectWithTag("carscreen")))}, Ending_celebrations {Is(Scenes.Effect(Particle_name.Ending_celebrations).activeSelf)}");
// The next scene is asked for 1.5 s after arrival. At 1.3 s none is asked for yet.
Host.Run(1.5f);
Say("1.5 s later", $"scene {Host.SceneToLoad} loads");

Console.WriteLine("4. Shopping cart");
// The shopping scene is built only if the drive asked for it, so a drive that never arrives stops
// the example here.
var milk = Host.SceneToLoad == "Shopping" ? Scenes.Shopping().gameObject : throw new InvalidOperationException("no scene asked for");
Host.Press(Scenes.At(-3, 0));
Say("press the milk", $"milk {Is(Scenes.Shown(milk))}");
// World x 3 lies inside the milk's drop area (x between 2 and 4, y between -1 and 1). The drop
// happens on the move, before any release.
Host.Move(Scenes.At(3, 0));
Say("drag it over the cart", $"milk in {milk.transform.parent.gameObject.name}, next item {Is(GameObject.Find("juice") != null)}, 1hand {Is(GameObject.Find("1hand") != null)}, " +
    $"Task_Complition {Is(Scenes.Effect(Particle_name.Task_Complition).activeSelf)}");
Host.Release();
Host.Run(2);
Say("release, 2 s later", $"milk at {milk.transform.position} {Is(Scenes.Shown(milk))}, in the cart at {milk.transform.GetChild(0).localPosition} " +
    $"{Is(Scenes.Shown(milk.transform.GetChild(0).gameObject))}, 2hand {Is(Scenes.Shown(GameObject.Find("2hand")))}");

Console.WriteLine("5. Cotton and medicine");
var cotton = Scenes.Cotton();
Host.Press(Scenes.At(0, 0));
Say("press the cotton", $"particle {Is(cotton.particle.activeSelf)}");
Host.Release();
Say("release", $"particle {Is(cotton.particle.activeSelf)}");
// Physics is not run, so the contact is sent as a message with an empty Collision2D.
cotton.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
Say("the cotton meets its target", $"cotton {Is(Scenes.Shown(cotton.cotton))}, medicine {Is(Scenes.Shown(cotton.medicien))}, " +
    $"icon {Is(cotton.cotton_icon.activeSelf)}, indication {Is(cotton.indication.activeSelf)}");
cotton.gameObject.SendMessage("ForNextPacket");
Say("its animation's event", $"next packet {Is(cotton.nextPacket.activeSelf)}, packet {Is(cotton.currentPacket.activeSelf)}, line {Is(cotton.line.activeSelf)}, " +
    $"Task_Complition {Is(Scenes.Effect(Particle_name.Task_Complition).activeSelf)}");

Console.WriteLine("6. Cutter");
var cutter = Scenes.Cutter();
cutter.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
Say("the icon meets its target", $"icon {Is(Scenes.Shown(cutter.Cutter_icon))}, cutter {Is(Scenes.Shown(cutter.Cutter))}, indication1 {Is(cutter.indication1.activeSelf)}");
Host.Press(Scenes.At(2, 0));
Say("press the cutter", $"first layer {Is(cutter.first_layer_Packet.activeSelf)}");
Host.Move(Scenes.At(0, 0));
Say("drag it left", $"cutter at x {cutter.transform.position.x}, packet {Is(cutter.Current_Packet.activeSelf)}");
// World x -3 is past posX -2, so the cutter stops at -2 and the cut happens there.
Host.Move(Scenes.At(-3, 0));
Say("drag it past posX", $"cutter at x {cutter.transform.position.x} {Is(Scenes.Shown(cutter.Cutter))}, packet {Is(cutter.Current_Packet.activeSelf)}, " +
    $"marker line {Is(cutter.Marker_line_Packet.activeSelf)}, next packet {Is(cutter.Next_Packet.activeSelf)}");
Host.Release();
Say("release");

Console.WriteLine("7. Spray and bandage sounds");
var treatment = Scenes.Treatment();
treatment.gameObject.SendMessage("After_AnimSpray");
Say("the spray animation's event");
treatment.gameObject.SendMessage("After_Animbandage");
Say("the bandage animation's event");

Console.WriteLine("8. Timed hide");
ProjectManager.playparticles(Particle_name.Task_Complition);
Say("an effect plays", $"Task_Complition {Is(Scenes.Effect(Particle_name.Task_Complition).activeSelf)}");
// Each effect hides itself 1 s after it was last played.
Host.Run(1);
Say("1 s later", $"Task_Complition {Is(Scenes.Effect(Particle_name.Task_Complition).activeSelf)}");

static string Is(bool shown) => shown ? "shown" : "hidden";

// The separator is left out when nothing was seen.
static void Say(string step, string seen = "") => Console.WriteLine($"  {step}: {seen}{(seen == "" ? "" : " | ")}playing: {Scenes.Playing()}");
