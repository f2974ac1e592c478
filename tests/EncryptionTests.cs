/*
 * Round-trips text through the control's EncryptVBScript/DecryptVBScript and
 * EncryptString/DecryptString pairs, and checks the error XML returned for a non-cipher input or a
 * null source.
 */
using SOLTENIA;
using Xunit;

public class EncryptionTests
{
    /// <summary>
    /// xUnit creates a new test-class instance for every test, so each test gets its own control.
    /// </summary>
    private readonly BELMEVEL control = new BELMEVEL();

    [Fact]
    public void EncryptVBScriptThenDecryptVBScriptGivesTheScriptBack()
    {
        string cipher = control.EncryptVBScript("MsgBox \"hi\"", "");

        Assert.DoesNotContain("MsgBox", cipher);
        Assert.Equal("MsgBox \"hi\"", control.DecryptVBScript(cipher, ""));
    }

    [Fact]
    public void DecryptingWhatIsNoCipherGivesTheErrorXml()
    {
        // AAAA is valid Base64 yet no cipher the control made; DecryptVBScript also reports
        // failure under MethodName DecryptString.
        Assert.StartsWith("<BELMEVELClass><MethodName>DecryptString</MethodName><ErrorMessage>", control.DecryptVBScript("AAAA", ""));
        Assert.StartsWith("<BELMEVELClass><MethodName>DecryptString</MethodName><ErrorMessage>", control.DecryptString("AAAA", ""));
    }

    [Fact]
    public void EncryptStringGivesACipherAndANullSourceGivesItsErrorXml()
    {
        string cipher = control.EncryptString("hello", "");

        // Decoding and re-encoding must give the same text, so the cipher is canonical Base64.
        Assert.Equal(System.Convert.ToBase64String(System.Convert.FromBase64String(cipher)), cipher);
        Assert.NotEqual(cipher, control.EncryptString("hello!", ""));
        Assert.Equal("<BELMEVELClass><MethodName>EncryptString</MethodName><ErrorMessage>No Source String Provided</ErrorMessage></BELMEVELClass>", control.EncryptString(null, ""));
    }

    [Fact]
    public void EncryptStringThenDecryptStringGivesTheTextBack()
    {
        Assert.Equal("hello <world>", control.DecryptString(control.EncryptString("hello <world>", ""), ""));
    }
}
