/*
 * Drives a ViewWebBrowser through Engine, which calls the browser's own error sink, and prints
 * what the handler sees and the cancel handed back. It then reports an error to the browser in a
 * Viewer's private WB field and prints that Viewer's private NavigateError.
 */
using System;
using System.Reflection;
using lorveto;

class Program
{
    static void Main()
    {
        ViewWebBrowser browser = new ViewWebBrowser();
        browser.NavigateError += delegate(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            Console.WriteLine("NavigateError: url={0} frame={1} status={2}", e.Url, e.Frame, e.StatusCode);
            // Negative statuses cancel, so the first call's -2146697211 hands back true and the
            // 404 call hands back false.
            e.Cancel = e.StatusCode < 0;
        };
        Console.WriteLine("cancel handed back: " + Engine.ReportNavigateError(browser, "http://host.invalid/", "", -2146697211, false));
        Console.WriteLine("cancel handed back: " + Engine.ReportNavigateError(browser, "http://localhost/missing.html", "main", 404, false));

        Viewer viewer = new Viewer();
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        Engine.ReportNavigateError((ViewWebBrowser)typeof(Viewer).GetField("WB", flags).GetValue(viewer), "http://host.invalid/", "", 404, false);
        Console.WriteLine("Viewer.NavigateError: " + typeof(Viewer).GetField("NavigateError", flags).GetValue(viewer));
    }
}
