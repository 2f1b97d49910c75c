/*
 * Plays each of the twelve levels from a command script and checks that each ends on its
 * level-complete panel, then pins three mission rules: the road cleaner's percentage and finish
 * marks, the excavator's dumps over the stand, and the bulldozer's blade. Scripts are
 * semicolon-separated commands given to Run, or to Level as a second argument.
 */
using UnityEngine;
using Xunit;

/// <summary>Each level played to its end, then the rules its missions rest on.</summary>
public class LevelTests : Play
{
    /// <summary>
    /// Each row gives a level, a walkthrough that meets its mission, and the story text expected in
    /// txtStory.
    /// </summary>
    [Theory]
    [InlineData(1, "click StartMission;wait 2;touch Character Truck;wait 1;gas Truck 1;touch Truck Box", "You have to construct President House! Drive to the construction area")]
    [InlineData(2, "click StartMission;touch Pivot Tree;click StartWork;touch Pivot Tree;wait 0.5;touch Pivot Tree;wait 0.5;touch Pivot Stone;wait 0.5;touch Pivot Stone", "Bulldoze the area")]
    [InlineData(3, "touch Loader Destination;click FillLaoder;wait 6.5;touch Loader Destination", "Drive loader and park at the marked area")]
    [InlineData(4, "axis ArmHandHor 1;touch Excavator Sand;part Excavator Sand;touch Excavator Stand;axis ArmHandHor -1;wait 4;"
        + "axis ArmHandHor 1;wait 1;touch Excavator Sand;part Excavator Sand;touch Excavator Stand;axis ArmHandHor -1;wait 4;"
        + "touch Mixture Destination;click UnloadMixture;wait 5", "Throw mixer in hole to make base")]
    [InlineData(5, "touch RoadRoller Stone;wait 1.5;touch RoadRoller Stone;wait 1.5;touch RoadRoller Stone;wait 1.5;touch RoadRoller Stone;wait 1", "Flatten the marked area")]
    [InlineData(6, "axis SCranRotateHor 1;touch Hook PickObjects;touch Hook Climber;wait 2;touch Hook PickObjects;touch Hook Climber;wait 2", "Place pillars at marked area")]
    [InlineData(7, "touch MHook Wall1;touch MHook Box;wait 2.5;touch MHook Wall2;touch MHook Box;wait 2.5;touch Loader Destination", "Drive to the destination")]
    [InlineData(8, "touch Hook Warehouse/Box;touch Hook Wall1;touch Hook Climber;wait 2;touch Hook Wall2;touch Hook Climber2/Climber;wait 2", "Place Windows")]
    [InlineData(9, "touch Hook Roof;touch Hook Climber;wait 1", "Pick roof parts and place them on the highlighted area")]
    [InlineData(10, "touch Hook Dome;touch Hook Climber;wait 2", "Make dome to enhance the beauty of President House")]
    [InlineData(11, "touch RoadCreator Quad;touch RoadCreator Quad;touch RoadCreator Quad;touch RoadCreator Quad", "Clean road")]
    [InlineData(12, "touch RoadCreator Grass;touch RoadCreator Grass;touch RoadCreator Grass;touch RoadCreator Grass;wait 41", "Cut the unnecessary grass and grow tress")]
    public void EachLevelPlaysToTheLevelCompletePanel(int level, string walkthrough, string story)
    {
        Level(level);
        Run(walkthrough);
        Assert.Equal(story, Text("txtStory"));
        // Only after this further 3.5 s is pnLevelComplete expected. The facts below also open
        // their scripts with wait 3.5.
        Run("wait 3.5");
        Assert.True(Shown("pnLevelComplete"));
        // Engine.Call catches what a script's message throws and prints it with an "Exception:"
        // prefix instead of rethrowing, so a level whose scripts throw fails here.
        Assert.DoesNotContain("Exception", Output);
        Assert.Null(Obj("Level" + level + "/Climber/slot"));
    }

    [Fact]
    public void RoadCleanerCompletesAtEightyPercentOrWhenItsParticlesCoverEveryFinishMark()
    {
        // Three of the four Quad touches leave 60%, below the 80% the name gives, so the panel
        // stays hidden. The level 11 row makes the fourth touch.
        Level(11, "wait 3.5;touch RoadCreator Quad;touch RoadCreator Quad;touch RoadCreator Quad;wait 4");
        Assert.Equal("60%", Text("progressCount"));
        Assert.False(Shown("pnLevelComplete"));

        // Two hits on Finish1 alone do not cover every finish mark. A hit on Finish2 and 6.5 s
        // more then show the panel.
        Level(11, "wait 3.5;particle SandParticles Finish1;wait 3;particle SandParticles Finish1;wait 4");
        Assert.False(Shown("pnLevelComplete"));
        Run("particle SandParticles Finish2;wait 6.5");
        Assert.True(Shown("pnLevelComplete"));
    }

    [Fact]
    public void ExcavatorDumpsOnlyOverTheStandAndCountsEachDumpOnce()
    {
        // The arm swings with sand, but the excavator never touched Stand, so nothing is counted.
        Level(4, "wait 3.5;axis ArmHandHor 1;touch Excavator Sand;part Excavator Sand;axis ArmHandHor -1;wait 3");
        Assert.Equal("0%", Text("progressCount"));
        Run("touch Excavator Stand");
        // The stand's material is greenTran while the excavator touches it and redTrans after
        // part.
        Assert.Equal("greenTran", Obj("Stand").GetComponent<MeshRenderer>().material.name);
        Run("axis ArmHandHor 1;wait 1;axis ArmHandHor -1;wait 3");
        // One dump over the stand gives 50%, so the level 4 row dumps twice.
        Assert.Equal("50%", Text("progressCount"));
        Run("part Excavator Stand");
        Assert.Equal("redTrans", Obj("Stand").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void BulldozerClearsNothingWithItsBladeUpAndCountsNoObjectTwice()
    {
        // Without StartWork a tree touch removes nothing, so four PickAble objects stay.
        Level(2, "wait 3.5;touch Pivot Tree;wait 0.5");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("PickAble").Length);
        // Two touches of one tree in the same step remove it once, and the touch after StopWork
        // removes nothing, leaving three.
        Run("click StartWork;touch Pivot Tree;touch Pivot Tree;wait 0.5;click StopWork;touch Pivot Tree;wait 0.5");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("PickAble").Length);
        Run("click StartWork;touch Pivot Tree;wait 0.5;touch Pivot Stone;wait 4");
        Assert.Single(GameObject.FindGameObjectsWithTag("PickAble"));
        Assert.False(Shown("pnLevelComplete"));
        // Stone is already gone, so this touch prints a No contact line instead of counting again
        // or throwing.
        Run("touch Pivot Stone;wait 0.5;touch Pivot Stone");
        Assert.Contains("No contact: Stone is not active in the scene", Output);
        Assert.DoesNotContain("Exception", Output);
    }
}
