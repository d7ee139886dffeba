// Stand-in for System.Windows.Forms.WebBrowser, compiled into GWP only off Windows: Mono's
// WebBrowser has no engine here and its Document stays null. This one holds the page's body as
// HTML, as the log pane writes it, and shows it as plain text. It has only the members Client
// uses.
using System.Net;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    public class WebBrowser : Control
    {
        #region Fields
        private TextBox _Text;
        private WebBrowserDocument _Document;
        #endregion

        #region Constructors
        public WebBrowser()
        {
            _Text = new TextBox();
            _Text.Multiline = true;
            _Text.ReadOnly = true;
            _Text.ScrollBars = ScrollBars.Vertical;
            _Text.Dock = DockStyle.Fill;
            Controls.Add(_Text);
        }
        #endregion

        #region Properties
        public bool AllowWebBrowserDrop { get; set; }

        public bool IsWebBrowserContextMenuEnabled { get; set; }

        public bool ScriptErrorsSuppressed { get; set; }

        public bool WebBrowserShortcutsEnabled { get; set; }

        public bool AllowNavigation { get; set; }

        public WebBrowserDocument Document
        {
            get { return _Document; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens an empty page; there is no engine to load any other address.
        /// </summary>
        public void Navigate(string url)
        {
            _Document = new WebBrowserDocument(this);
        }

        /// <summary>
        /// Shows the body as text: a line break for each br tag, the other tags left out.
        /// </summary>
        internal void ShowBody(string html)
        {
            string text = Regex.Replace(html, @"<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            _Text.Text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
        }

        internal void ScrollToEnd()
        {
            _Text.SelectionStart = _Text.TextLength;
            _Text.ScrollToCaret();
        }
        #endregion
    }

    public class WebBrowserDocument
    {
        #region Fields
        private WebBrowserElement _Body;
        private WebBrowserWindow _Window;
        #endregion

        #region Constructors
        internal WebBrowserDocument(WebBrowser browser)
        {
            _Body = new WebBrowserElement(browser);
            _Window = new WebBrowserWindow(browser);
        }
        #endregion

        #region Properties
        public WebBrowserElement Body
        {
            get { return _Body; }
        }

        public WebBrowserWindow Window
        {
            get { return _Window; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes the page; its body becomes the body's HTML.
        /// </summary>
        public void Write(string html)
        {
            Match body = Regex.Match(html, @"<body[^>]*>(.*?)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            _Body.InnerHtml = body.Success ? body.Groups[1].Value : html;
        }
        #endregion
    }

    public class WebBrowserElement
    {
        #region Fields
        private WebBrowser _Browser;
        private string _InnerHtml = "";
        #endregion

        #region Constructors
        internal WebBrowserElement(WebBrowser browser)
        {
            _Browser = browser;
        }
        #endregion

        #region Properties
        public string InnerHtml
        {
            get { return _InnerHtml; }
            set
            {
                _InnerHtml = value ?? "";
                _Browser.ShowBody(_InnerHtml);
            }
        }
        #endregion
    }

    public class WebBrowserWindow
    {
        #region Fields
        private WebBrowser _Browser;
        #endregion

        #region Constructors
        internal WebBrowserWindow(WebBrowser browser)
        {
            _Browser = browser;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The log only ever scrolls to its end.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            _Browser.ScrollToEnd();
        }
        #endregion
    }
}
