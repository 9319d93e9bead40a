// Stand-in for Microsoft.Office.Core: MsoTriState, plus the plumbing the Word, Excel and PowerPoint stand-ins share.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Unlike Office's MsoTriState, this stub has no msoCTrue (1) or msoTriStateToggle (-3).
    /// </summary>
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
        msoTriStateMixed = -2
    }

    // Office's HTTP: each request carries the cookie and user agent the add-in handed to Win32.
    internal static class Web
    {
        [DllImport("wininet.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern bool InternetGetCookieW(string url, string name, StringBuilder data, ref int size);

        [DllImport("urlmon.dll", ExactSpelling = true)]
        static extern int UrlMkGetSessionOption(int option, byte[] buffer, int bufferLength, out int length, int reserved);

        internal static byte[] Get(string url)
        {
            using (WebResponse response = Request(url, "GET").GetResponse())
            using (MemoryStream content = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(content);
                return content.ToArray();
            }
        }

        internal static void Put(string url, byte[] data)
        {
            HttpWebRequest request = Request(url, "PUT");
            using (Stream body = request.GetRequestStream())
            {
                body.Write(data, 0, data.Length);
            }
            request.GetResponse().Close();
        }

        static HttpWebRequest Request(string url, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            int size = 0;
            if (InternetGetCookieW(url, null, null, ref size))
            {
                StringBuilder cookie = new StringBuilder(size);
                if (InternetGetCookieW(url, null, cookie, ref size))
                {
                    request.Headers[HttpRequestHeader.Cookie] = cookie.ToString();
                }
            }
            byte[] agent = new byte[4096];
            int length;
            if (UrlMkGetSessionOption(0x10000001 /* URLMON_OPTION_USERAGENT */, agent, agent.Length, out length, 0) == 0)
            {
                request.UserAgent = Encoding.Default.GetString(agent, 0, Math.Min(length, agent.Length)).TrimEnd('\0');
            }
            return request;
        }

        static bool IsUrl(string pathOrUrl)
        {
            return pathOrUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                || pathOrUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        internal static byte[] Load(string pathOrUrl)
        {
            return IsUrl(pathOrUrl) ? Get(pathOrUrl) : File.ReadAllBytes(pathOrUrl);
        }

        internal static void Store(string pathOrUrl, byte[] data)
        {
            if (IsUrl(pathOrUrl))
            {
                Put(pathOrUrl, data);
            }
            else
            {
                File.WriteAllBytes(pathOrUrl, data);
            }
        }

        // The file name part of a path or URL, as Office shows it.
        internal static string FileName(string pathOrUrl)
        {
            return IsUrl(pathOrUrl) ? Uri.UnescapeDataString(Path.GetFileName(new Uri(pathOrUrl).AbsolutePath)) : Path.GetFileName(pathOrUrl);
        }
    }

    // A document window: an Office frame with the document window as its child.
    internal class HostWindow
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern IntPtr CreateWindowExW(int exStyle, string className, string title, int style, int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern bool ShowWindow(IntPtr window, int command);

        readonly IntPtr frame, child;

        internal HostWindow(string frameClass, string childClass, string title)
        {
            frame = CreateWindowExW(0, frameClass, title, 0, 0, 0, 0, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            child = CreateWindowExW(0, childClass, title, 0x40000000 /* WS_CHILD */, 0, 0, 0, 0, frame, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        internal int Frame => (int)frame.ToInt64();

        internal void Show()
        {
            ShowWindow(frame, 5);
            ShowWindow(child, 5);
        }

        internal void Hide()
        {
            ShowWindow(child, 0);
            ShowWindow(frame, 0);
        }
    }

    // Pictures added to a document, sheet or slide: their file names, and their bytes read at once.
    public abstract class HostPictures : IEnumerable<string>
    {
        readonly List<string> names = new List<string>();
        readonly List<byte[]> data = new List<byte[]>();

        internal HostPictures()
        {
        }

        public int Count => names.Count;

        internal void Add(string fileName)
        {
            data.Add(File.ReadAllBytes(fileName));
            names.Add(Path.GetFileName(fileName));
        }

        public IEnumerator<string> GetEnumerator() => names.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // The open documents, workbooks or presentations of an application.
    public abstract class HostDocuments<T> : IEnumerable<T> where T : HostDocument
    {
        internal readonly FileSet Set;

        internal HostDocuments(FileSet set)
        {
            Set = set;
        }

        public int Count => Set.Items.Count;

        public T Add() => (T)Set.Add();

        public IEnumerator<T> GetEnumerator() => Set.Items.Cast<T>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // What a Word document, Excel workbook and PowerPoint presentation have in common.
    public abstract class HostDocument
    {
        internal FileSet Set;
        internal byte[] Content;
        internal HostWindow HostWindow;

        internal HostDocument()
        {
        }

        public string Name { get; internal set; }

        // The path or URL once opened or saved; Office gives an unsaved document's name.
        public string FullName { get; internal set; }

        // As Office's SaveAs, a file name without extension gets the host's default one.
        internal void Save(object fileName)
        {
            string path = Convert.ToString(fileName);
            if (Path.GetExtension(Web.FileName(path)) == "")
            {
                path += Set.Extension;
            }
            Web.Store(path, Content);
            FullName = path;
            Name = Web.FileName(path);
        }

        internal void MakeActive()
        {
            Set.Active = this;
            Set.Changed?.Invoke();
        }

        public void Close()
        {
            HostWindow.Hide();
            Set.Items.Remove(this);
            Set.Active = Set.Items.Count > 0 ? Set.Items[Set.Items.Count - 1] : null;
            Set.Changed?.Invoke();
        }
    }

    // The open documents of one application and the active one.
    internal class FileSet
    {
        internal readonly List<HostDocument> Items = new List<HostDocument>();
        internal HostDocument Active;
        internal Action<HostDocument> Opened;
        internal Action Changed;
        internal readonly string Extension;
        readonly string prefix, frameClass, childClass;
        readonly Func<HostDocument> create;
        int added;

        internal FileSet(string prefix, string extension, string frameClass, string childClass, Func<HostDocument> create)
        {
            this.prefix = prefix;
            Extension = extension;
            this.frameClass = frameClass;
            this.childClass = childClass;
            this.create = create;
        }

        internal HostDocument Add()
        {
            string name = prefix + ++added;
            return Show(name, name, new byte[0], null);
        }

        internal HostDocument Open(string fileName)
        {
            return Show(Web.FileName(fileName), fileName, Web.Load(fileName), Opened);
        }

        HostDocument Show(string name, string fullName, byte[] content, Action<HostDocument> opened)
        {
            HostDocument document = create();
            document.Set = this;
            document.Name = name;
            document.FullName = fullName;
            document.Content = content;
            document.HostWindow = new HostWindow(frameClass, childClass, name);
            Items.Add(document);
            Active = document;
            document.HostWindow.Show();
            opened?.Invoke(document);
            Changed?.Invoke();
            return document;
        }
    }
}
