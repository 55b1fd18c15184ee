/*
 * Tests UtsSend once against a local Python stub process and once against an unparseable address,
 * setting the process-wide UTS_URL variable in each test.
 */
using System;
using System.Diagnostics;
using Xunit;

public class UtsGatewayTests
{
    [Fact]
    public void PostsPathTokenAndBodyAndReturnsTheAnswer()
    {
        var stub = Process.Start(new ProcessStartInfo("python3", "../../../../stubs/uts.py 0") { RedirectStandardOutput = true });
        // The stub's first line of output is the address the gateway is pointed at through
        // UTS_URL.
        Environment.SetEnvironmentVariable("UTS_URL", stub.StandardOutput.ReadLine());
        int result = UtsGateway.UtsSend(1, "/UTS/rest/urun/sorgula", "token-1", "{\"UNO\":\"8680001\"}", out string eadres);
        stub.Kill();
        stub.WaitForExit();
        Assert.Equal(1, result);
        Assert.Equal("/UTS/rest/urun/sorgula token-1 {\"UNO\":\"8680001\"}", eadres);
        // The stub has been killed and has exited by now, so nothing answers and the result must
        // be 0.
        Assert.Equal(0, UtsGateway.UtsSend(1, "/UTS/rest/urun/sorgula", "token-1", "{}", out eadres));
    }

    [Fact]
    public void ReturnsZeroWithTheExceptionMessageForABadAddress()
    {
        Environment.SetEnvironmentVariable("UTS_URL", "nonsense");
        Assert.Equal(0, UtsGateway.UtsSend(1, "/x", "t", "{}", out string eadres));
        Assert.Contains("Invalid URI", eadres);
    }
}
