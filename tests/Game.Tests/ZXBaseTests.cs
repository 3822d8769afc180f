/*
 * Checks ZXBase helpers: inclusive index slicing, lowercase hex MD5, and CheckKey, which checks
 * length bounds before the regex.
 */
using ElteNo.GameHall;
using Xunit;

public class ZXBaseTests
{
    [Fact]
    public void SplitArrayTakesBothEndsInclusive()
    {
        Assert.Equal(new[] { "c", "d", "e" }, ZXBase.SplitArray(new[] { "a", "b", "c", "d", "e", "f" }, 2, 4));
        // A start past the end yields an empty result, not an exception.
        Assert.Empty(ZXBase.SplitArray(new[] { "a" }, 1, 0));
    }

    [Fact]
    public void Md5IsLowerCaseHex()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", ZXBase.getMD5String("abc"));
    }

    [Fact]
    public void CheckKeyBoundsLengthThenMatchesPattern()
    {
        Assert.True(ZXBase.CheckKey("^[0-9]+$", "12345", 5, 5));
        Assert.False(ZXBase.CheckKey("^[0-9]+$", "1234", 5, 8));
        Assert.False(ZXBase.CheckKey("^[0-9]+$", "12a45", 1, 8));
        // An empty pattern is rejected even when the length fits.
        Assert.False(ZXBase.CheckKey("", "12345", 1, 8));
        // A negative minimum length is rejected although "1" matches.
        Assert.False(ZXBase.CheckKey("[0-9]", "1", -1, 8));
    }
}
