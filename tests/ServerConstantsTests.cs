/*
 * Checks that messages come back intact through encryption and JSON, and which gang names pass
 * validation.
 */
using System.Collections.Generic;
using Xunit;

public class ServerConstantsTests
{
    [Fact]
    public void MessagesSurviveEncryptionAsJson()
    {
        string sent = ServerConstants.GetJSONFromObject(new Dictionary<string, string> { { "ResponseStatus", "1" } });
        // The key must not appear in plain text in the encrypted output.
        Assert.DoesNotContain("ResponseStatus", sent);
        var back = ServerConstants.GetValueFromJSON<Dictionary<string, string>>(ServerConstants.GetDecryptedText(sent));
        Assert.Equal("1", back["ResponseStatus"]);
    }

    [Fact]
    public void GangNamesAreShortWordsOnly()
    {
        // Letters, digits, underscore and hyphen pass; a space or 21 characters fails.
        Assert.True(ServerConstants.ValidateGangName("Red_Gang-7"));
        Assert.False(ServerConstants.ValidateGangName("red gang"));
        Assert.False(ServerConstants.ValidateGangName(new string('a', 21)));
    }
}
