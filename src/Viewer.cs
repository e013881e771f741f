/*
 * Defines a browser control that adds a NavigateError event, whose arguments carry the target
 * address, frame, status code and a writable cancel flag, and a nested event-sink class that keeps
 * a reference back to the browser that created it. Viewer owns one such browser, two lists, a
 * BaiduNode record, a thread field and an integer flag that its error handler sets to -2. Each
 * type's static constructor calls SystemBrinerel.Startup, so that call happens once per type the
 * first time the type is used.
 */
using System;
using System.Collections;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace lorveto
{
	/// <summary>
	/// Viewer 的摘要说明。
	/// </summary>
	public class Viewer
	{
        /// <summary>
        /// This integer shares its name with the browser's event but is a separate value, written
        /// only by the handler below.
        /// </summary>
        private int NavigateError;

        private System.Threading.Thread thr;

        /// <summary>
        /// The signature matches WebBrowserNavigateErrorEventHandler, so this can be attached to
        /// ViewWebBrowser.NavigateError; it ignores both arguments and records only -2.
        /// </summary>
        void NavigateError_WebBrowserNavigateError(object o, WebBrowserNavigateErrorEventArgs e)
        {
                NavigateError=-2;
        }

        #region 类声明

        /// <summary>
        /// Each Viewer gets its own browser instance when the Viewer is constructed.
        /// </summary>
        private ViewWebBrowser WB = new ViewWebBrowser();

        private ArrayList PrevBookmark = new ArrayList();
        private ArrayList CandiNodes = new ArrayList();
        private BaiduNode BN;
        #endregion

		#region 构造函数

        static Viewer()
        {
             SystemBrinerel.Startup();
        }

        public Viewer()
        {
            WB.NavigateError += new WebBrowserNavigateErrorEventHandler(NavigateError_WebBrowserNavigateError);
        }
		#endregion
	}

    /// <summary>
    /// ViewWebBrowser 的摘要说明。
    /// </summary>
    public partial class ViewWebBrowser : WebBrowser
    {
        /// <summary>
        /// 扩展导航错误
        /// </summary>
        public event WebBrowserNavigateErrorEventHandler NavigateError;

        /// <summary>
        /// These three fields hold the connection-point cookie, the sink object and the handler
        /// delegate for the extended event.
        /// </summary>
        AxHost.ConnectionPointCookie cookie;
        WebBrowserExtendedEvents events;
        WebBrowserNavigateErrorEventHandler navigateErrorHandler;

        static ViewWebBrowser()
        {
          SystemBrinerel.Startup();
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            events = new WebBrowserExtendedEvents(this);
            cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, events, typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        protected virtual void OnNavigateError(WebBrowserNavigateErrorEventArgs e)
        {
            if (NavigateError != null)
                NavigateError(this, e);
        }

        /// <summary>
        /// Deriving from StandardOleMarshalObject makes COM callbacks use standard marshaling
        /// instead of the free-threaded marshaler.
        /// </summary>
        class WebBrowserExtendedEvents : StandardOleMarshalObject, DWebBrowserEvents2
        {
            /// <summary>
            /// This back reference lets the sink reach the browser that owns it.
            /// </summary>
            ViewWebBrowser el;

            public WebBrowserExtendedEvents(ViewWebBrowser el)
            {
                this.el = el;
            }

            static WebBrowserExtendedEvents()
            {
                SystemBrinerel.Startup();
            }

            public void NavigateError(object pDisp, ref object URL, ref object frame, ref object statusCode, ref bool cancel)
            {
                WebBrowserNavigateErrorEventArgs e = new WebBrowserNavigateErrorEventArgs((string)URL, (string)frame, (int)statusCode, cancel);
                el.OnNavigateError(e);
                cancel = e.Cancel;
            }
        }

    }

    /// <summary>
    /// 浏览器引擎的事件接口
    /// </summary>
    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DWebBrowserEvents2
    {
        [DispId(271)]
        void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object URL, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
    }

    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    /// <summary>
    /// BaiduNode 的摘要说明。
    /// </summary>
    internal struct BaiduNode
    {
        private string keyWord;
        private string reWord;
        private string url;

        public string KeyWord
        {get{return keyWord;}set{keyWord=value;}}
        public string ReWord
        {get{return reWord;}set{reWord=value;}}
        public string Url
        {get{return url;}set{url=value;}}

        static BaiduNode()
        {
            SystemBrinerel.Startup();
        }
    }

    /// <summary>
    ///发生无法导航错误时返回的一组信息
    /// </summary>
    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        #region 常量，变量，类

        string url;
        string frame;
        int statusCode;
        bool cancel;

        #endregion

        #region 函数
        /// <summary>
        /// 构造时要赋值.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="frame"></param>
        /// <param name="statusCode"></param>
        /// <param name="cancel"></param>
        public WebBrowserNavigateErrorEventArgs(string url, string frame, int statusCode, bool cancel)
        {
            // The constructor copies all four values in unchanged, and each property below exposes
            // one of them for both reading and writing.
            this.url = url;
            this.frame = frame;
            this.statusCode = statusCode;
            this.cancel = cancel;
        }

        static WebBrowserNavigateErrorEventArgs()
        {
            SystemBrinerel.Startup();
        }
        #endregion

        /// <summary>
        /// 目标地址
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        /// <summary>
        /// 导航页
        /// </summary>
        public string Frame
        {
            get { return frame; }
            set { frame = value; }
        }
        /// <summary>
        /// 导航状态码
        /// </summary>
        public int StatusCode
        {
            get { return statusCode; }
            set { statusCode = value; }
        }
        /// <summary>
        /// 是否要取消
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
    internal class LorvetoInfoMan//处理传入参数Command的类
    {
        static LorvetoInfoMan() { SystemBrinerel.Startup(); }

    }
    internal class OperateStringCode
    {
        static OperateStringCode() { SystemBrinerel.Startup(); }
     }
}
