/*
 * Checks the TextMeshPro example scripts: phone number formatting in an input field, and the
 * benchmark spawn counts.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

// Static state is shared between the game's scripts, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TmpExamplesTests
{
    [Fact]
    public void PhoneNumberIsFormattedAsTypedAndLettersAreRefused()
    {
        // Ten digits become "(555) 123-4567". A letter typed after them leaves the text as it was.
        Play("tmp examples", "type 5551234567");
        TMP_InputField field = UnityEngine.Object.FindObjectOfType<TMP_InputField>();
        Assert.Equal("(555) 123-4567", field.text);
        Run("type x");
        Assert.Equal("(555) 123-4567", field.text);
    }

    [Fact]
    public void BenchmarkSpawnsTwelveYellowTextsOfEachKind()
    {
        Play("tmp examples");
        // The benchmark's texts are root objects. Each kind must come out as 12 yellow "@"
        // characters at size 96, and the legacy TextMesh ones must use the material named font.
        GameObject[] spawned = SceneManager.GetActiveScene().GetRootGameObjects();
        TextMeshPro[] texts = spawned.Select(go => go.GetComponent<TextMeshPro>()).Where(text => text != null).ToArray();
        TextMesh[] legacyTexts = spawned.Select(go => go.GetComponent<TextMesh>()).Where(text => text != null).ToArray();
        Assert.Equal(12, texts.Length);
        Assert.All(texts, text => Assert.Equal(("@", 96f, new Color(1f, 1f, 0f)), (text.text, text.fontSize, text.color)));
        Assert.Equal(12, legacyTexts.Length);
        Assert.All(legacyTexts, text => Assert.Equal(("@", 96, new Color(1f, 1f, 0f), "font"), (text.text, text.fontSize, text.color, text.GetComponent<Renderer>().sharedMaterial.name)));
    }
}
