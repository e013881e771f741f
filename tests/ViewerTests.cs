/*
 * Checks through Engine, which calls the browser's own error sink, that ViewWebBrowser raises
 * NavigateError with itself as sender and with the url, frame and status given. It also checks
 * that the handler's Cancel is handed back, and that a Viewer's private NavigateError field goes
 * from 0 to -2.
 */
using System.Reflection;
using lorveto;
using Xunit;

public class ViewerTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    [Fact]
    public void BrowserRaisesNavigateErrorAndHandsBackCancel()
    {
        ViewWebBrowser browser = new ViewWebBrowser();
        WebBrowserNavigateErrorEventArgs got = null;
        browser.NavigateError += delegate(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            Assert.Same(browser, sender);
            got = e;
            e.Cancel = true;
        };
        Assert.True(Engine.ReportNavigateError(browser, "http://host.invalid/", "main", 404, false));
        Assert.Equal("http://host.invalid/", got.Url);
        Assert.Equal("main", got.Frame);
        Assert.Equal(404, got.StatusCode);
    }

    [Fact]
    public void BrowserWithoutHandlerHandsBackCancelUnchanged()
    {
        // With no handler attached, the true passed in comes back unchanged.
        Assert.True(Engine.ReportNavigateError(new ViewWebBrowser(), "http://host.invalid/", "", 404, true));
    }

    [Fact]
    public void ViewerRecordsMinusTwoWhenItsBrowserReportsAnError()
    {
        Viewer viewer = new Viewer();
        FieldInfo navigateError = typeof(Viewer).GetField("NavigateError", Private);
        Assert.Equal(0, navigateError.GetValue(viewer));
        // The error goes to the browser held in Viewer's private WB field.
        Engine.ReportNavigateError((ViewWebBrowser)typeof(Viewer).GetField("WB", Private).GetValue(viewer), "http://host.invalid/", "", 404, false);
        Assert.Equal(-2, navigateError.GetValue(viewer));
    }
}
