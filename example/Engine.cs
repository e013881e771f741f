// Internet Explorer's engine is absent under Mono, so this plays its part and no more: it makes the
// browser's own event sink and reports a navigation error through it, as the engine would.
using System;
using System.Reflection;
using lorveto;

static class Engine
{
    // Returns the cancel that the sink hands back.
    public static bool ReportNavigateError(ViewWebBrowser browser, string url, string frame, int statusCode, bool cancel)
    {
        Type sinkType = typeof(ViewWebBrowser).GetNestedType("WebBrowserExtendedEvents", BindingFlags.NonPublic);
        DWebBrowserEvents2 sink = (DWebBrowserEvents2)Activator.CreateInstance(sinkType, browser);
        object u = url, f = frame, s = statusCode;
        sink.NavigateError(null, ref u, ref f, ref s, ref cancel);
        return cancel;
    }
}
