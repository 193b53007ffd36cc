/*
 * Runs each job of Program as an xUnit fact and compares the whole report string it returns. The
 * constructor builds a fresh scene and plays one frame before each fact, so every job starts as it
 * does in Main, after its scripts' Start. Positions in the expected strings come from BuildScene's
 * layout: Staff at z 2, Logs at z 6 and Tree at z 10.
 */
using Xunit;
using static Program;

// One class, so the tests run one at a time on the static scene.
public class JobTests {
    /// <summary>
    /// xUnit makes a new instance for every fact, so this runs once per test.
    /// </summary>
    public JobTests() {
        BuildScene();
        Play(1);
    }

    [Fact] public void LookHoldsPitchAt60() => Assert.Equal("cursor visible False, Locked; facing: Target <0.5, -0.9, 0.0>, Player <1.0, 0.0, 0.0>, camera <0.3, -1.0, 0.0>", Look());

    [Fact] public void WalkMovesAndTurns() => Assert.Equal("Player at <0.2, 0.0, -0.2>, faces <1.0, 0.0, -0.1>", Walk());

    [Fact] public void JumpOnlyFromRest() => Assert.Equal("two jumps: velocity <0.0, 9000000.0, 0.0>", Jump());

    [Fact] public void HealthShowsOnHud() => Assert.Equal("Health: 200, then Health: 170", Health());

    [Fact] public void PickUpHoldsOneItem() => Assert.Equal("Staff held by Player, kinematic True, mass 0, at <0.1, 0.7, -1.2>; Sword at <0.0, 0.0, 4.0>", PickUp());

    [Fact] public void DropEmptiesHands() => Assert.Equal("Sword held by none, kinematic False, mass 1; then Staff at <1.0, 0.7, 0.0>", Drop());

    [Fact] public void ThrowPushesForwardAndUp() => Assert.Equal("Sword held by none, kinematic False, mass 1, velocity <20.0, 5.0, 0.0>", Throw());

    [Fact] public void StaffShotLastsFiveSeconds() => Assert.Equal("Projectile(Clone) at <1.0, 1.7, 0.0>; gone at 5.04 s", StaffShot());

    [Fact] public void ProjectileSparesTipAndStaff() => Assert.Equal("after 20 frames, Tip and Staff: <1.0, 1.6, 10.0>; after Sword: gone", Projectile());

    [Fact] public void IgniteLightsLogs() => Assert.Equal("Fire(Clone) at <0.0, 0.0, 6.0>; gone at 75.06 s", Ignite());

    [Fact] public void OnlyProjectileFellsTree() => Assert.Equal("Tree after Sword: <0.0, 0.0, 10.0>; after a projectile: gone, Logs(Clone) at <0.0, 0.0, 10.0>", FellTree());

    [Fact] public void ThrowingKnifeIsHeldShotAndDropped() => Assert.Equal("ThrowingKnife held by Player, kinematic True, mass 0, ThrowingKnife(Clone) at <1.0, 0.7, 0.0>; then ThrowingKnife held by none, kinematic False, mass 1", ThrowingKnife());

    /// <summary>
    /// Time counts from Scene.Clear and includes the constructor's frame, so 5.04 s is 252 frames
    /// of 0.02 s.
    /// </summary>
    [Fact] public void DeathQuitsFiveSecondsLater() => Assert.Equal("Player gone, GameOver shown True, quit at 5.04 s", Death());
}
