// The rules and error paths the jobs rest on.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test sets game state directly on Player.Data, the character or the scene, then steps one
/// frame or calls one game method, so a single rule is checked at a time.
/// </summary>
public class RuleTests
{
    [Fact]
    public void LandingScoresByBandFromTheScorePoint()
    {
        Player player = new Player();
        player.StartStage(0);
        DifficultyData difficulty = Player.VB.CurrentDiffculty;
        BuildingBase next = Player.VB.NextBuilding;
        float[] bands = next.BuildingWidthScale;
        // Each band's middle, then just beyond the outer edge.
        float[] offsets = { bands[0] / 2, (bands[0] + bands[1]) / 2, (bands[1] + bands[2]) / 2, (bands[2] + bands[3]) / 2, bands[3] + 1 };
        int[] expected = { difficulty.BUILDING_SCALE_SCORE[0], difficulty.BUILDING_SCALE_SCORE[1], difficulty.BUILDING_SCALE_SCORE[2], difficulty.BUILDING_SCALE_SCORE[3], difficulty.BUILDING_SCALE_SCORE[3] };
        for (int i = 0; i < offsets.Length; i++)
        {
            CharacterBase character = Player.Character;
            // The state, score and swing count are reset on every pass, so one landing's result
            // does not carry into the next.
            Player.Data.CharacterState = CharacterState.Falling;
            Player.Data.TotalScorePerRounds = 0;
            character.SwingCountPreJump = 0;
            // The character is put offsets[i] to the left of the score point, at next.Position.x
            // minus PositionToScoreXDistance minus the offset.
            character.Position = new Vector2(next.Position.x - next.PositionToScoreXDistance - offsets[i], character.Position.y);
            character.ChangeState(CharacterState.Landing);
            Assert.Equal(expected[i], Player.Data.TotalScorePerRounds);
            // Bands 3 and beyond give the danger effect and Shake instead of Landing. Only the
            // landing past the edge counts as out of range.
            Assert.Equal(i >= 3, character.IsJumpDangerEffect);
            Assert.Equal(i == 4, character.IsCalcJumpOutRange);
            Assert.Equal(i >= 3 ? CharacterState.Shake : CharacterState.Landing, Player.Data.CharacterState);
        }
    }

    [Fact]
    public void AFirstSwingLandingEarnsTheBonus()
    {
        Player player = new Player();
        player.StartStage(0);
        BuildingBase next = Player.VB.NextBuilding;
        Player.Data.CharacterState = CharacterState.Falling;
        Player.Character.SwingCountPreJump = 1;
        // The landing is put exactly on the score point, offset 0 in the first band, so the only
        // extra is FIRST_SWING_SCORE for a swing count of 1.
        Player.Character.Position = new Vector2(next.Position.x - next.PositionToScoreXDistance, Player.Character.Position.y);
        Player.Character.ChangeState(CharacterState.Landing);
        Assert.Equal(Player.VB.CurrentDiffculty.BUILDING_SCALE_SCORE[0] + Player.VB.CurrentDiffculty.FIRST_SWING_SCORE, Player.Data.TotalScorePerRounds);
        Assert.True(player.Logged("vibrate"));
    }

    [Fact]
    public void SaveMeCostDoublesUpToItsCap()
    {
        Player player = new Player();
        player.StartStage(0);
        int[] counts = { 0, 1, 2, 3, 4, 9 };
        // The cost doubles from 1 through 8 for counts 0 to 3, and is 32 from a count of 4 on, so
        // a count of 9 also gives 32.
        int[] costs = { 1, 2, 4, 8, 32, 32 };
        for (int i = 0; i < counts.Length; i++)
        {
            Player.Data.SaveMeCount = counts[i];
            Player.Data.SaveMe = true;
            // SaveMe is set again and one frame is stepped on every pass, so the cost is worked
            // out anew for each count.
            PlayScene.ChangeStateTo(GameState.SaveMe);
            Engine.Step(Host.FrameTime);
            Assert.Equal(costs[i], Player.Data.CostEnergyCount);
        }
    }

    [Fact]
    public void WindAndGravityStayInTheirListsAndAreKeptForTheirCount()
    {
        Player player = new Player();
        player.StartStage(0);
        DifficultyData difficulty = Player.VB.CurrentDiffculty;
        Time.timeScale = 0;
        Player.Data.CharacterState = CharacterState.Walking;
        for (int jumps = 0; jumps < 21; jumps++)
        {
            Player.Data.JumpBuildingCount = jumps;
            // The period indexes the level lists: the jump count divided by
            // KeepValueUnChangedCount + 1, capped at the last entry. For example, with a keep
            // count of 2, jumps 0 to 2 give period 0 and jumps 3 to 5 give period 1.
            int period = Math.Min(jumps / (difficulty.KeepValueUnChangedCount + 1), difficulty.Reverse_Min_WindLevel.Length - 1);
            int wind = Player.VB.CurrentWindLevel;
            int gravity = Player.VB.CurrentGravityLevel;
            Player.VB.IsCheckWind = true;
            Player.VB.IsCheckGravity = true;
            Engine.Step(Host.FrameTime);
            Assert.False(Player.VB.IsCheckWind);
            // Only a jump count that is a multiple of KeepValueUnChangedCount + 1 may change the
            // levels. On any other count, wind and gravity must keep the values they had before
            // the step.
            if (jumps % (difficulty.KeepValueUnChangedCount + 1) != 0)
            {
                Assert.Equal(wind, Player.VB.CurrentWindLevel);
                Assert.Equal(gravity, Player.VB.CurrentGravityLevel);
            }
            int maxWind = Math.Max(difficulty.Forward_Max_WindLevel[period], difficulty.Reverse_Max_WindLevel[period]);
            int maxGravity = Math.Max(difficulty.Forward_Max_GravityLevel[period], difficulty.Reverse_Max_GravityLevel[period]);
            // The absolute level stays below the larger of the forward and reverse maxima for the
            // period, or at 0 when that maximum is 0.
            Assert.InRange(Math.Abs(Player.VB.CurrentWindLevel), 0, Math.Max(maxWind - 1, 0));
            Assert.InRange(Math.Abs(Player.VB.CurrentGravityLevel), 0, Math.Max(maxGravity - 1, 0));
        }
    }

    [Fact]
    public void DifficultyListsDropSpacesAndThrowOnABadEntry()
    {
        // Spaces around entries are trimmed. An empty entry between two commas, as in "5,,1",
        // throws FormatException only when that list is read.
        DifficultyData data = new DifficultyData { S_BUILDING_WIDTH_VALUE = "1, 2 ,3", S_BUILDING_WIDTH_SCALE = "0.5, 1", S_BUILDING_SCALE_SCORE = "5,,1" };
        Assert.Equal(new[] { 1, 2, 3 }, data.BUILDING_WIDTH_VALUE);
        Assert.Equal(new[] { 0.5f, 1f }, data.BUILDING_WIDTH_SCALE);
        Assert.Throws<FormatException>(() => data.BUILDING_SCALE_SCORE);
    }

    [Fact]
    public void ClampTakesTheMinimumWhenItIsAboveTheMaximum()
    {
        // With minimum (3,0) and maximum (1,4), x has its minimum above its maximum and takes 3. y
        // is 2, which lies between 0 and 4, so it stays.
        Assert.Equal(new Vector2(3, 2), new Vector2(5, 2).Clamp(new Vector2(3, 0), new Vector2(1, 4)));
    }

    [Fact]
    public void ASavedRoundIsKeptByGetOldGameDataAndClearedBySetNewGameData()
    {
        new Player();
        GameData data = Player.Data;
        data.TotalScorePerRounds = 12;
        data.JumpBuildingCount = 3;
        data.CurrentState = GameState.Jumping;
        data.CharacterState = CharacterState.Jumping;
        // Both states are set before saving, so the test shows they come back as None while the
        // score and jump count are kept. SetNewGameData then clears the score and jump count.
        GameDataManager.Init.GetOldGameData(true);
        GameDataManager.Init.LoadData();
        Assert.Equal(12, Player.Data.TotalScorePerRounds);
        Assert.Equal(3, Player.Data.JumpBuildingCount);
        Assert.Equal(GameState.None, Player.Data.CurrentState);
        Assert.Equal(CharacterState.None, Player.Data.CharacterState);
        GameDataManager.Init.SetNewGameData(true);
        GameDataManager.Init.LoadData();
        Assert.Equal(0, Player.Data.TotalScorePerRounds);
        Assert.Equal(0, Player.Data.JumpBuildingCount);
    }

    [Fact]
    public void AnUnknownProductChangesNothing()
    {
        new Player();
        // An unlisted pid leaves a fresh game's values: 3 energy balls, only stage 0 unlocked, and
        // the success flag false.
        IAPHelper.Init.ProcessPurchaseFinished("{\"pid\":\"com.melrarel.cityjump.other\",\"pld\":\"1\"}");
        Assert.Equal(3, Player.Data.TotalEnergyBallCount);
        Assert.Equal(new[] { true, false, false, false, false }, Player.Data.UnLockLevel);
        Assert.False(Player.VB.IsIAPSccuessS);
    }
}
