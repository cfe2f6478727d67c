/*
 * Covers the drive to the shops and the shopping drag-and-drop. It checks holding and releasing
 * the car, its arrival and the scene load that follows. It then checks dropping items into carts,
 * the hand hints that come after, and the drops that must snap back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopsTests
{
    [Fact]
    public void TheCarDrivesWhileHeldStopsOnReleaseAndArrivesAtTheShops()
    {
        var car = Scenes.Car();
        Transform bg = GameObject.Find("bg").transform, front = GameObject.Find("front").transform;
        // Gameplay music already loops as soon as the car scene is built.
        Assert.True(Scenes.Playing(SoundName.gameplay) && Scenes.manager.sounds[(int)SoundName.gameplay].loop);
        car.BgMoveDown();
        Host.Run(1);
        Assert.Equal(-3, bg.position.x, 3);
        Assert.Equal(-200, front.eulerAngles.z, 3);
        Assert.False(car.indicator.activeSelf);
        Assert.Equal("gameplay, carstart, carrun", Scenes.Playing());
        // Releasing freezes bg and front where they are, shows the indicator and swaps the engine
        // sounds for the brake.
        car.ByMoveUp();
        Host.Run(1);
        Assert.Equal(-3, bg.position.x, 3);
        Assert.Equal(-200, front.eulerAngles.z, 3);
        Assert.True(car.indicator.activeSelf);
        Assert.Equal("gameplay, carbreak", Scenes.Playing());
        car.BgMoveDown();
        // Driving on from x -3, the car is still there after 3.9 seconds and gone at 4, with bg at
        // -12.
        Host.Run(3.9f);
        Assert.NotNull(GameObject.Find("car"));
        Host.Run(0.1f);
        Assert.Equal(-12, bg.position.x, 3);
        // The car reference outlives its object; indicator converts to false here, as Unity does
        // for a destroyed object.
        Assert.False(car.GetComponent<Button>().interactable || car.GetComponent<Image>().enabled || car.indicator);
        Assert.Null(GameObject.Find("car"));
        Assert.True(Scenes.Shown(GameObject.FindGameObjectWithTag("zoomcar")) && Scenes.Shown(GameObject.FindGameObjectWithTag("carscreen")));
        Assert.True(Scenes.Effect(Particle_name.Ending_celebrations).activeSelf);
        Assert.Equal("", Scenes.Playing());
        // A release after arrival shows no indicator and plays no brake.
        car.ByMoveUp();
        Assert.Equal("", Scenes.Playing());
        // The Shopping load is requested between 1.3 and 1.5 seconds after arrival, and once it
        // is, bg no longer exists.
        Host.Run(1.3f);
        Assert.Null(Host.SceneToLoad);
        Host.Run(0.2f);
        Assert.Equal("Shopping", Host.SceneToLoad);
        Assert.Null(GameObject.Find("bg"));
    }

    [Fact]
    public void DroppedItemsJoinTheirCartsAndTheNextHandShows()
    {
        // Drag.count is static and shared across tests, so each test resets it first.
        Drag.count = 0;
        GameObject milk = Scenes.Shopping().gameObject, juice = milk.GetComponent<Drag>().nextItem, hand2 = GameObject.Find("2hand");
        Host.Press(Scenes.At(-3, 0));
        Assert.True(Scenes.Shown(milk) && Scenes.Playing(SoundName.buttonpress));
        // The drop happens on the move over the cart, before any release: the item is hidden,
        // loses its collider and Drag, and joins cart1, while the next item and hand become
        // active.
        Host.Move(Scenes.At(3, 0));
        Assert.True(Scenes.Effect(Particle_name.Task_Complition).activeSelf && Scenes.Playing(SoundName.dragdrop) && juice.activeSelf);
        Assert.Null(GameObject.Find("1hand"));
        Assert.True(hand2.GetComponent<iTweenMoveHelper>().enabled && hand2.transform.position.x > 0);
        Assert.False(Scenes.Shown(milk) || milk.GetComponent<BoxCollider>().enabled || milk.GetComponent<Drag>());
        Assert.Same(GameObject.Find("cart1").transform, milk.transform.parent);
        Host.Release();
        // With Drag removed, the release no longer snaps the milk back, so it stays at x 3.
        Assert.Equal(3, milk.transform.position.x);
        Assert.False(Scenes.Shown(hand2));
        // The second hand is hidden right after the release and shown again within 2 seconds.
        Host.Run(2);
        Assert.True(Scenes.Shown(hand2));
        Assert.True(Scenes.Shown(milk.transform.GetChild(0).gameObject));
        Assert.Equal(new Vector3(0, 0.5f), milk.transform.GetChild(0).localPosition);

        // The second drop, into cart2, removes the second hand and starts the third hand's delay,
        // bringing the count to 2.
        Host.Press(Scenes.At(-3, -2));
        Host.Move(Scenes.At(3, -2));
        Assert.Same(GameObject.Find("cart2").transform, juice.transform.parent);
        Assert.Null(GameObject.Find("2hand"));
        Assert.True(GameObject.Find("3hand").GetComponent<IndicatorDelay>().enabled);
        Assert.Equal(2, Drag.count);
    }

    /// <summary>
    /// (2, 0) and (3, 1) lie on the area's edge with the right tag, and (3, 0) lies inside but is
    /// tagged bread; none of them counts as a drop.
    /// </summary>
    [Theory]
    [InlineData(2f, 0f, "milk")]
    [InlineData(3f, 1f, "milk")]
    [InlineData(3f, 0f, "bread")]
    public void AnItemReleasedOnTheAreasEdgeOrWithAnotherTagSnapsBackAndMovesNoHand(float x, float y, string tag)
    {
        Drag.count = 0;
        Drag milk = Scenes.Shopping();
        milk.tag = tag;
        Host.Press(Scenes.At(-3, 0));
        Host.Move(Scenes.At(x, y));
        // While held, the item follows the pointer's x even where it cannot drop.
        Assert.Equal(x, milk.transform.position.x);
        Host.Release();
        Assert.Equal(new Vector3(-3, 0), milk.transform.position);
        Assert.False(Scenes.Shown(milk.gameObject));
        Assert.NotNull(GameObject.Find("1hand"));
        Assert.False(GameObject.Find("2hand").GetComponent<iTweenMoveHelper>().enabled);
        Assert.Equal(0, Drag.count);
    }
}
