/*
 * Checks the menus and the level goals. The tests click through the main menu, the tutorial and
 * the pause menu, and they set the static score to reach each win or loss. Quitting is seen
 * through Game.quit, which the Application.quitting event sets.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void PlayOpensTheFirstLevelAndQuitEndsTheGame()
    {
        Play("main menu", "click play");
        Assert.Equal("level 1", Scene);

        Play("main menu", "click quit");
        Assert.True(quit);
    }

    [Fact]
    public void TutorialPagesShowTheirButtons()
    {
        // Visible keeps the order of this array, so each expected string lists the active parts in
        // that order.
        string[] parts = { "menu", "page-1", "page-2", "page-3", "next", "previous", "back" };
        Play("main menu", "click tutorial");
        Assert.Equal("page-1 next", Visible(parts));
        Run("click next");
        Assert.Equal("page-2 next previous", Visible(parts));
        Run("click next");
        Assert.Equal("page-3 previous back", Visible(parts));
        Run("click previous");
        Assert.Equal("page-2 next previous", Visible(parts));
        Run("click next", "click back");
        Assert.Equal("menu", Visible(parts));
    }

    [Fact]
    public void EscapePausesAndTheMenuResumesLeavesOrQuits()
    {
        // Pausing sets Time.timeScale to 0, and resuming sets it back to 1.
        Play("level 1", "key Escape");
        Assert.True(PauseMenu.gameIsPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("pause-menu", Visible("pause-menu"));

        Run("click resume");
        Assert.False(PauseMenu.gameIsPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", Visible("pause-menu"));

        Run("key Escape", "click menu");
        Assert.Equal("main menu", Scene);

        Play("level 1", "key Escape", "click pause-quit");
        Assert.True(quit);
    }

    [Fact]
    public void GoalOpensTheNextLevel()
    {
        Play("level 1", "wait 0.1");
        // A valid accept adds 2, so 18 becomes 20, which is enough for level 1. After about 4.1 s
        // the next-level menu shows and time stops.
        gameController.score = 18;
        Documents.invalidTech = Documents.invalidInsurance = false;
        Run("click accept", "wait 4.1");
        Assert.Equal("next-level-menu", Visible("next-level-menu"));
        Assert.True(Played("win-source"));
        Assert.Equal(0f, Time.timeScale);
        Run("click new-level");
        Assert.Equal("level 2", Scene);

        // On level 2, a score of 29 shows no menu, and 30 does.
        gameController.score = 29;
        Run("wait 0.1");
        Assert.Equal("", Visible("next-level-menu"));
        gameController.score = 30;
        Run("wait 0.1", "click new-level");
        Assert.Equal("level 3", Scene);
    }

    [Fact]
    public void FiftyOnTheLastLevelWinsAndTheGameStartsAgainOrQuits()
    {
        Play("level 3", "wait 0.1");
        // A score of 50 on level 3 opens the win menu. Play again returns to level 1 and restores
        // Time.timeScale to 1.
        gameController.score = 50;
        Run("wait 0.1");
        Assert.Equal("win-menu", Visible("win-menu"));
        Assert.True(Played("win-source"));
        Assert.Equal(0f, Time.timeScale);
        Run("click play-again");
        Assert.Equal("level 1", Scene);
        Assert.Equal(1f, Time.timeScale);

        Play("level 3", "wait 0.1");
        gameController.score = 50;
        Run("wait 0.1", "click win-quit");
        Assert.True(quit);
    }

    [Fact]
    public void ScoreOfZeroLosesAndTheLevelRestartsOrQuits()
    {
        Play("level 1", "wait 0.1");
        gameController.score = 1;
        Documents.invalidTech = Documents.invalidInsurance = false;
        // Rejecting a valid car costs 2, so 1 becomes -1. The lose state turns the scoreboard red.
        Run("click reject", "wait 4.1");
        Assert.Equal(-1f, gameController.score);
        Assert.Equal("restart-menu", Visible("restart-menu"));
        Assert.Equal("red", GameObject.Find("scoreboard").GetComponent<Renderer>().sharedMaterial.name);
        Assert.True(Played("lose-source"));

        Run("click restart-level");
        Assert.Equal("level 1", Scene);
        Assert.Equal(10f, gameController.score);
        Assert.Equal("", Visible("restart-menu"));

        // A score of exactly 0 is enough to bring back the restart menu.
        gameController.score = 0;
        Run("wait 0.1", "click restart-quit");
        Assert.True(quit);
    }
}
