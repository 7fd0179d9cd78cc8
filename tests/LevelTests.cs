/*
 * Checks a level as a player sees it. Each test starts a scene through Game.Play, drives it with
 * timed waits and clicks, and then reads texts, played sounds, animator states and the static
 * score. Some tests first set fields of the controller or the documents by hand so that the
 * verdict and its score are known in advance. Game.Played clears the flag it reads, so each sound
 * check only counts plays since the last check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void LevelStartsWithACarTheScoreAndTheDates()
    {
        // Both levels must show the dates. The checks after the loop see only level 1, the scene
        // played last.
        foreach (string level in new[] { "level 3", "level 1" })
        {
            Play(level, "wait 0.1");
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), Text("date"));
            // The document dates are a four-digit year, two spaces, a two-digit month, one space
            // and a two-digit day, such as "2031  04 09".
            Assert.Matches(@"^\d{4}  \d\d \d\d$", Text("tech"));
            Assert.Matches(@"^\d{4}  \d\d \d\d$", Text("insurance"));
        }
        Assert.Equal("car-in", CarState);
        Assert.Equal(10f, gameController.score);
        Assert.Equal(0.45f, GameObject.Find("scoreboard").transform.localScale.x, 3);
    }

    [Fact]
    public void DocumentsLockAcceptUntilBackAndShowNewDatesAfterAVerdict()
    {
        // While the documents view is open, a verdict is ignored: accept plays no sound there.
        Play("level 1", "wait 0.6", "click documents");
        string dates = Text("tech") + Text("insurance");
        Assert.Equal("10", Text("docs-timer"));
        Run("click accept");
        Assert.False(Played("accept-source"));

        // A return without a verdict restarts the documents timer at 10 and keeps the same dates.
        Run("wait 0.6", "click back-from-documents", "wait 9.5", "click documents");
        Assert.Equal("10", Text("docs-timer"));
        Assert.Equal(dates, Text("tech") + Text("insurance"));

        Run("wait 0.6", "click back-from-documents", "click accept");
        Assert.True(Played("accept-source"));
        // After a verdict and the car change, the documents show a newly drawn pair of dates.
        Run("wait 9.5", "click documents");
        Assert.Equal("10", Text("docs-timer"));
        Assert.NotEqual(dates, Text("tech") + Text("insurance"));
    }

    [Fact]
    public void VerdictPlaysTheClipScoresAndBringsTheNextCar()
    {
        Play("level 1", "wait 0.1");
        // A list with room to spare brings only the cars that it holds.
        Controller.cars.Capacity = 10;
        for (int i = 0; i < 20; i++)
        {
            Controller.NextCar(0);
        }
        // With valid documents an accept earns 2 points, so the score goes from 10 to 12.
        Documents.invalidTech = Documents.invalidInsurance = false;
        GameObject car = Controller.currentCar;
        // The reject right after the accept is ignored, because a verdict is already under way.
        Run("click accept", "click reject");
        Assert.True(Played("accept-source"));
        Assert.False(Played("reject-source"));

        Run("wait 1.1");
        Assert.Equal("car-accept", CarState);
        // About 4.1 s after the accept, the next car has arrived and is in its car-in state.
        Run("wait 3");
        Assert.Equal(12f, gameController.score);
        Assert.NotSame(car, Controller.currentCar);
        Assert.Equal("car-in", CarState);
        Assert.True(Played("enter-source"));

        // A reject right after the car arrives is refused. About 1.3 s later it is taken and plays
        // its sound.
        Run("click reject");
        Assert.False(Played("reject-source"));
        Run("wait 1.3", "click reject", "wait 1.1");
        Assert.True(Played("reject-source"));
        Assert.Equal("car-reject", CarState);
    }

    [Fact]
    public void CameraTurnsToEachTarget()
    {
        Play("level 2", "click documents", "wait 2");
        Assert.Equal("documents-view", Player.Faces());
        Run("click back-from-documents", "wait 2");
        Assert.Equal("lane-view", Player.Faces());
        Run("click x-ray", "wait 2");
        Assert.Equal("x-ray-view", Player.Faces());
        Run("click back-from-x-ray", "wait 2");
        Assert.Equal("lane-view", Player.Faces());
    }

    [Fact]
    public void XrayLightsTheContrabandAndShowsTheXrayModelUntilBack()
    {
        // The camera waits 0.6 s on the lane before the x-ray button is clicked.
        Play("level 2", "wait 0.6");
        // No score drain, so that the car can wait out the cooldown.
        Controller.timeScoreMultipler = 0;
        Contraband(3);
        Transform car = Controller.currentCar.transform;
        Run("click x-ray");
        Assert.Equal(3, car.Find("Cubes").Cast<Transform>().Count(cube => cube.gameObject.activeSelf));
        Assert.Equal("30", Text("x-ray-timer"));
        // After 1.1 s the car still shows its normal model. By 1.3 s the x-ray model default1 has
        // replaced default.
        Run("wait 1.1");
        Assert.True(car.Find("default").gameObject.activeSelf);
        Run("wait 0.2");
        Assert.False(car.Find("default").gameObject.activeSelf);
        Assert.True(car.Find("default1").gameObject.activeSelf);

        Run("click back-from-x-ray");
        Assert.True(car.Find("default").gameObject.activeSelf);
        Assert.False(car.Find("default1").gameObject.activeSelf);
        // The timer now reads 1, 29.3 s after the first look, so the click does not start a new
        // run. One second later it restarts at 30, and the same car keeps its three lit cubes.
        Run("wait 28", "click x-ray");
        Assert.Equal("1", Text("x-ray-timer"));
        Run("wait 1", "click x-ray");
        Assert.Equal("30", Text("x-ray-timer"));
        Assert.Equal(3, car.Find("Cubes").Cast<Transform>().Count(cube => cube.gameObject.activeSelf));

        // Each later car draws its own places.
        HashSet<int> places = new HashSet<int>();
        for (int i = 0; i < 10; i++)
        {
            Controller.NextCar(0);
            Run("click back-from-x-ray", "wait 30");
            Contraband(1);
            Run("click x-ray");
            // FindIndex gives the place of the single lit cube. Two or more distinct places over
            // ten cars show that the places are drawn per car.
            places.Add(Controller.currentCar.transform.Find("Cubes").Cast<Transform>().ToList().FindIndex(cube => cube.gameObject.activeSelf));
        }
        Assert.True(places.Count > 1);
    }

    [Fact]
    public void ScaleShowsTheRealMassAndTheDocumentsTheDeclaredOne()
    {
        // The scale reads "----" for 3 s, so it is still blank at 2.9 s and shows the real mass by
        // 3.1 s.
        Play("level 2", "wait 0.6", "click svarstykles");
        Assert.Equal("----", Text("text"));
        Run("wait 2.9");
        Assert.Equal("----", Text("text"));
        Run("wait 0.2");
        Assert.Equal(Car.RealMass().ToString(), Text("text"));

        Run("click documents");
        // The documents give the declared mass, and this can differ from the real mass that the
        // scale shows.
        Assert.Equal(Car.Mass().ToString(), Text("mass"));
    }

    [Fact]
    public void CarLeftOverTwentySecondsHonksAndDrainsTheScore()
    {
        // The horn is silent at 19.5 s and has sounded by 20.1 s. By then the score has fallen
        // from 10 to zero or less, and the lose menu shows.
        Play("level 1", "wait 19.5");
        Assert.False(Played("horn-source"));
        Run("wait 0.6");
        Assert.True(Played("horn-source"));
        Assert.True(gameController.score <= 0);
        Assert.Equal("restart-menu", Visible("restart-menu"));
    }

    [Fact]
    public void AmbientCarGetsAVerdictAndTheNextOneComes()
    {
        Play("level 1");
        AmbientTraffic traffic = UnityEngine.Object.FindObjectOfType<AmbientTraffic>();
        // A list with room to spare brings only the cars that it holds.
        traffic.cars.Capacity = 10;
        GameObject first = traffic.currentAmbientCar;
        Assert.Equal("a-in", first.GetComponent<Animator>().state);
        string verdict = null;
        // The loop waits at most 100 steps of 0.1 s. It keeps the first car's last state before
        // the swap, so verdict holds that car's final animation.
        for (int i = 0; i < 100 && traffic.currentAmbientCar == first; i++)
        {
            verdict = first.GetComponent<Animator>().state;
            Run("wait 0.1");
        }
        Assert.Contains(verdict, new[] { "a-accept", "a-reject" });
        Assert.NotSame(first, traffic.currentAmbientCar);
        Assert.Equal("a-in", traffic.currentAmbientCar.GetComponent<Animator>().state);
        // Traffic runs for another 40 s after the checks, and nothing more is asserted.
        Run("wait 40");
    }
}
