/*
 * Checks the machines' own controls by driving levels through the shared Play host. Each test
 * loads a level and waits 3.5 seconds past its start-up. It then sets axes, holds buttons or makes
 * touches, and reads back part transforms, panel visibility and printed output. Bounds are ranges
 * because parts move over timed waits, and localEulerAngles reports 0 to 360, so negative turns
 * show just under 360. Later Run calls continue the same level, so each step builds on the state
 * the one before left.
 */
using UnityEngine;
using Xunit;

/// <summary>The machines' own controls, their limits, and the decorations.</summary>
public class MachineTests : Play
{
    /// <summary>
    /// Shorthand for the transform of an object found by its path through Obj.
    /// </summary>
    static Transform Part(string name)
    {
        return Obj(name).transform;
    }

    [Fact]
    public void StaticCraneTurnsMovesItsTrolleyAndWindsItsRope()
    {
        // The horizontal axis runs for 0.5 s and is then set back to 0, while the vertical axis
        // stays at 1 into the next Run, so the trolley keeps moving as the rope is wound.
        Level(6, "wait 3.5;axis SCranRotateHor 1;axis SCranRotateVer 1;wait 0.5;axis SCranRotateHor 0");
        // About 10 degrees in half a second, so roughly 20 degrees per second.
        Assert.InRange(Part("Crane/rotatPart").localEulerAngles.y, 9, 11);
        Assert.InRange(Part("Crane/scrollPart").localPosition.z, 5, 6);
        Run("wait 1;press CraneUp;wait 0.5;release CraneUp;axis SCranRotateVer 0");
        Assert.InRange(Part("Crane/rope").localScale.y, 0.3f, 0.4f);
        // Holding CraneDown for 0.2 s brings the rope's scale back below 0.3.
        Run("press CraneDown;wait 0.2;release CraneDown");
        Assert.InRange(Part("Crane/rope").localScale.y, 0.2f, 0.3f);
    }

    [Fact]
    public void MobileCraneTurnsRaisesItsRodAndPaysItsRopeOutAndIn()
    {
        Level(7, "wait 3.5;axis CranBodyHor -1;axis MCraneVer 1;press MCraneDown;wait 0.5;release MCraneDown;axis CranBodyHor 0;axis MCraneVer 0");
        // A turn at -1 for 0.5 s lands near -11 degrees, which reads as 347 to 350.
        Assert.InRange(Part("MobileCran/body").localEulerAngles.y, 347, 350);
        Assert.InRange(Part("MobileCran/cranRod").localScale.y, 1.5f, 1.9f);
        Assert.InRange(Part("MobileCran/rope").localScale.y, 1.2f, 1.3f);
        Run("press MCraneUp;wait 0.3;release MCraneUp;wait 0.3");
        Assert.InRange(Part("MobileCran/rope").localScale.y, 1.0f, 1.1f);
    }

    [Fact]
    public void MobileTowerCraneFollowsItsFourAxes()
    {
        Level(1, "wait 3.5;axis MobilerCranRH 1;axis MobilerCraneRV 1;axis MobilerCraneLH 1;axis MobilerCraneLV 1;wait 0.5");
        Assert.InRange(Part("MobileTowerCrane/body").localEulerAngles.y, 10, 12);
        Assert.InRange(Part("MobileTowerCrane/lBow").localEulerAngles.x, 7, 8.5f);
        Assert.InRange(Part("MobileTowerCrane/extendPart1").localPosition.z, -0.55f, -0.45f);
        Assert.InRange(Part("MobileTowerCrane/rope").localScale.y, 1.2f, 1.3f);
        // Reversing both left-side axes for 0.3 s moves the second extension and winds the rope
        // back to about 1.1.
        Run("axis MobilerCraneLH -1;axis MobilerCraneLV -1;wait 0.3");
        Assert.InRange(Part("MobileTowerCrane/extendPart2").localPosition.z, -0.25f, -0.15f);
        Assert.InRange(Part("MobileTowerCrane/rope").localScale.y, 1.05f, 1.15f);
    }

    [Fact]
    public void PalletJackLiftsMovesItsBaseAndFinishesOnlyOncePlaced()
    {
        // MoveBaseUp is clicked while still hidden, so the host refuses it.
        Level(5, "wait 3.5;press LifterUp;wait 3;release LifterUp;click MoveBaseUp");
        Assert.InRange(Part("PalletJack/lifter").localPosition.y, 1.6f, 1.7f);
        Assert.Contains("Refused: MoveBaseUp is hidden", Output);
        // Touching the box makes MoveBaseUp appear, and clicking it hides it again.
        Run("touch PalletJack Warehouse/Box;click MoveBaseUp");
        Assert.False(Shown("MoveBaseUp"));
        // Placing the base and reaching Final restores the button and activates the object, but
        // the level does not complete while the lifter is up.
        Run("click MoveBaseDown;touch PalletJack Warehouse/Base;touch PalletJack Warehouse/Final;wait 3.5");
        Assert.True(Shown("MoveBaseUp"));
        Assert.True(Obj("Warehouse/MyObject").activeSelf);
        Assert.False(Shown("pnLevelComplete"));
        Run("press LifterDown;wait 5;release LifterDown;touch PalletJack Warehouse/Final;wait 3.5");
        Assert.True(Shown("pnLevelComplete"));

        // Touching PickObjects and raising the lifter parents the load to the jack.
        Level(6, "wait 3.5;touch PalletJack PickObjects;press LifterUp;wait 3;release LifterUp");
        Assert.Equal(Part("PalletJack"), Part("PickObjects").parent);
        // Lowering and raising again detaches the load, and Assert.Single shows that lifting again
        // leaves exactly one Rigidbody.
        Run("press LifterDown;wait 1;release LifterDown;press LifterUp;wait 1.5;release LifterUp");
        Assert.Single(Obj("PickObjects").GetComponents<Rigidbody>());
        Assert.Null(Part("PickObjects").parent);
    }

    [Fact]
    public void ExhaustsRunWithThePedalOfCarsThatMayBeDriven()
    {
        Level(7, "wait 3.5;gas MobileCran 1;gas PalletJack 1;gas Loader 1;gas Truck 1");
        Assert.True(Shown("MobileCran/SilencerParticles"));
        Assert.True(Shown("PalletJack/SilencerParticles"));
        // activeSelf is used so that false comes from the particle object itself, not from an
        // inactive parent.
        Assert.False(Obj("Loader/SilencerParticles").activeSelf);
        Assert.False(Obj("Truck/SilencerParticles").activeSelf);
        Run("gas MobileCran 0;gas PalletJack 0");
        Assert.False(Obj("MobileCran/SilencerParticles").activeSelf);
        Assert.False(Obj("PalletJack/SilencerParticles").activeSelf);
    }

    [Fact]
    public void TruckHitchesTheTrailerThenFinishesAtTheCheckpoint()
    {
        // Touching the checkpoint before hitching the trailer does not complete the level.
        Level(2, "wait 3.5;touch Truck Box;wait 3.5");
        Assert.False(Shown("pnLevelComplete"));
        Run("touch Truck TrailerPick;wait 2.5");
        Assert.Equal("Drive truck to the checkpoint", Text("txtStory"));
        Assert.Equal(Part("Truck"), Part("TrailerPick").parent);
        Run("touch Truck Box;wait 3.5");
        Assert.True(Shown("pnLevelComplete"));
    }

    [Fact]
    public void LoaderUnloadsOnceAtItsDestination()
    {
        // The first UnloadLoader click comes before the destination is reached and is refused, and
        // the second starts the unload.
        Level(4, "wait 3.5;click UnloadLoader;touch Loader Destination;click UnloadLoader;wait 3");
        Assert.Contains("Refused: UnloadLoader is hidden", Output);
        // Three seconds in, the trailer is tipped to about -40 degrees, which reads as 320.
        Assert.InRange(Part("Loader/trailer").localEulerAngles.z, 319, 321);
        Run("wait 5");
        Assert.Equal(0, Part("Loader/trailer").localEulerAngles.z, 1);
    }

    [Fact]
    public void JointsStopAtTheirLimits()
    {
        // Six seconds at about 20 degrees per second would pass 90, so the turn stops at its limit
        // of 90 and the trolley stops at 7.
        Level(6, "wait 3.5;axis SCranRotateHor 1;axis SCranRotateVer 1;wait 6");
        Assert.InRange(Part("Crane/rotatPart").localEulerAngles.y, 89.9f, 90.5f);
        Assert.InRange(Part("Crane/scrollPart").localPosition.z, 7, 7.11f);
        Run("axis SCranRotateHor -1;axis SCranRotateVer -1;wait 8;axis SCranRotateVer 0;press CraneUp;wait 10");
        // Eight seconds back from 90 would go about 70 degrees past zero, but the stop holds the
        // turn at -90, which reads as 270.
        Assert.InRange(Part("Crane/rotatPart").localEulerAngles.y, 269.5f, 270.1f);
        Assert.InRange(Part("Crane/scrollPart").localPosition.z, 0.89f, 1);
        Assert.InRange(Part("Crane/rope").localScale.y, 0.85f, 0.87f);
        // After CraneUp capped the rope near 0.86, holding CraneDown for 10 s drives it to its
        // floor near 0.1.
        Run("release CraneUp;press CraneDown;wait 10");
        Assert.InRange(Part("Crane/rope").localScale.y, 0.09f, 0.11f);

        Level(4, "wait 3.5;axis ExcvatorHor 1;axis ArmHandHor -1;wait 6");
        Assert.InRange(Part("Excavator/body").localEulerAngles.y, 89.9f, 90.5f);
        // The arm hand stops at -60 degrees, which reads as 300.
        Assert.InRange(Part("Excavator/hand").localEulerAngles.z, 299.5f, 300.1f);
    }

    [Fact]
    public void DecorationsAnimateInTheScene()
    {
        Level(5, "wait 0.3");
        Assert.Equal("mat2", Obj("Decor/blinkObject").GetComponent<MeshRenderer>().material.name);
        Assert.Equal(0.2f, Part("Decor/blinkObject").localScale.z, 3);
        Assert.InRange(Part("Decor/animateArea").localScale.x, 0.8f, 0.95f);
        Assert.InRange(Part("Decor/animateObject").localPosition.y, 0.05f, 0.1f);
        Assert.InRange(Part("Bush").localEulerAngles.z, 355, 357);
        Assert.True(Obj("Water").GetComponent<MeshRenderer>().material.mainTextureOffset.x > 0);
        // By 0.5 s the blinking object has switched from mat2 to mat1.
        Run("wait 0.2");
        Assert.Equal("mat1", Obj("Decor/blinkObject").GetComponent<MeshRenderer>().material.name);
    }
}
