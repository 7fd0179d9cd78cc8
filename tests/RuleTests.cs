/*
 * Checks the scoring rules for a verdict and the expiry of the documents. Private fields and the
 * validity check are reached by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    /// <summary>
    /// Level 1 judges only the documents: a right verdict gives +2 for a valid car and +1 for an
    /// invalid one, and a wrong one costs the same. Level 2 judges only contraband, where 3 units
    /// give +3 or -3. Level 3 judges both, so accepting a car with both faults costs 4.
    /// </summary>
    [Theory]
    [InlineData("level 1", false, 0, true, 12f)]
    [InlineData("level 1", true, 0, true, 9f)]
    [InlineData("level 1", false, 0, false, 8f)]
    [InlineData("level 1", true, 0, false, 11f)]
    [InlineData("level 1", false, 3, true, 12f)]
    [InlineData("level 2", true, 0, true, 12f)]
    [InlineData("level 2", true, 3, true, 7f)]
    [InlineData("level 2", false, 3, false, 13f)]
    [InlineData("level 3", true, 3, true, 6f)]
    [InlineData("level 3", true, 3, false, 14f)]
    [InlineData("level 3", false, 3, true, 7f)]
    public void VerdictIsScoredByTheChecksOfTheLevel(string level, bool invalidDocuments, int contraband, bool accept, float score)
    {
        Play(level, "wait 0.1");
        Documents.invalidTech = Documents.invalidInsurance = invalidDocuments;
        Contraband(contraband);
        // The score is set after Play, so every row starts from 10.
        gameController.score = 10;
        if (accept)
        {
            Car.AcceptCar();
        }
        else
        {
            Car.RejectCar();
        }
        Assert.Equal(score, gameController.score);
    }

    [Fact]
    public void DocumentIsValidUpToItsShownDate()
    {
        Play("level 1");
        CheckingDocuments documents = Documents;
        foreach ((TextMesh shown, Func<bool> invalid) in new (TextMesh, Func<bool>)[] { (documents.Tech, () => documents.invalidTech), (documents.Insurance, () => documents.invalidInsurance) })
        {
            // The shown date splits on spaces into year, month and day. RemoveEmptyEntries drops
            // the empty part between the two spaces.
            int[] date = shown.text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            // A shown date is valid through that day itself. One day, month or year later it has
            // expired, and one unit earlier it is valid.
            foreach ((int year, int month, int day, bool expired) in new[] { (0, 0, 0, false), (0, 0, 1, true), (0, 1, 0, true), (1, 0, 0, true), (0, 0, -1, false), (0, -1, 0, false), (-1, 0, 0, false) })
            {
                Today(documents, date[0] + year, date[1] + month, date[2] + day);
                Assert.Equal(expired, invalid());
            }
        }
    }

    /// <summary>
    /// Sets the day that the documents are checked on, and checks them again.
    /// </summary>
    static void Today(CheckingDocuments documents, int year, int month, int day)
    {
        foreach ((string field, int value) in new[] { ("currentYear", year), ("currentMonth", month), ("currentDay", day) })
        {
            typeof(CheckingDocuments).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(documents, value);
        }
        // The fields alone do not change the flags. The validity check must run again to recompute
        // invalidTech and invalidInsurance.
        typeof(CheckingDocuments).GetMethod("CheckingDocsValidity", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(documents, null);
    }
}
