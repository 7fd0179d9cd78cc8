using TMPro;
using Xunit;

// Static state is shared between the game's scripts, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TmpExamplesTests
{
    [Fact]
    public void PhoneNumberIsFormattedAsTypedAndLettersAreRefused()
    {
        TMP_PhoneNumberValidator validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        foreach (char ch in "5551234567")
        {
            validator.Validate(ref text, ref pos, ch);
        }
        Assert.Equal("(555) 123-4567", text);

        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'x'));
        Assert.Equal("(555) 123-4567", text);
    }
}
