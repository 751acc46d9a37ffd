// Stand-in for the commercial Nevron WinForms UI suite (dock manager, documents, layout state),
// written from the callers in this repository only. Documents are the pages of a TabControl
// that fills the dock manager's host; removing or closing a document never disposes its control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.Serialization;
using Nevron.UI.WinForm.Controls;

namespace Nevron.UI.WinForm.Controls
{
    /// <summary>A document: a title and the control it shows, on a tab page of its own.</summary>
    public class NUIDocument
    {
        internal readonly TabPage Page;
        private Control client;

        public NUIDocument(string text, int imageIndex, Control client)
        {
            Page = new TabPage(text);
            Client = client;
        }

        public string Text { get { return Page.Text; } }

        public Control Client
        {
            get { return client; }
            set
            {
                if (client != null && client.Parent == Page) Page.Controls.Remove(client);
                client = value;
                if (client != null) Page.Controls.Add(client);
            }
        }
    }
}

namespace Nevron.Serialization
{
    public enum PersistencyFormat { Binary }
}

namespace Nevron.UI.WinForm.Docking
{
    public enum TabAlign { Top, Bottom }

    public enum DocumentStripButtons { All }

    public enum DocumentViewStyle { MDI }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(NUIDocument document)
        {
            Document = document;
        }

        public NUIDocument Document { get; }
    }

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(NUIDocument document)
        {
            Document = document;
        }

        public NUIDocument Document { get; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class NDocumentStyleBag
    {
        private readonly TabControl tabs;

        internal NDocumentStyleBag(TabControl tabs)
        {
            this.tabs = tabs;
        }

        public TabAlign TabAlign
        {
            get { return tabs.Alignment == TabAlignment.Bottom ? TabAlign.Bottom : TabAlign.Top; }
            set { tabs.Alignment = value == TabAlign.Bottom ? TabAlignment.Bottom : TabAlignment.Top; }
        }

        public DocumentStripButtons StripButtons { get; set; }
        public DocumentViewStyle DocumentViewStyle { get; set; }
    }

    /// <summary>Shows documents as tabs, optionally each with a close button ("x") drawn on it.</summary>
    public class NDocumentManager
    {
        private const int CloseButtonWidth = 16;
        internal readonly TabControl Tabs = new TabControl();
        private readonly List<NUIDocument> documents = new List<NUIDocument>();
        private NUIDocument lastActive;

        public NDocumentManager()
        {
            Tabs.Dock = DockStyle.Fill;
            Tabs.SelectedIndexChanged += (sender, e) => RaiseActiveDocumentChanged();
            Tabs.DrawItem += DrawTab;
            Tabs.MouseDown += ClickCloseButton;
        }

        public event DocumentEventHandler ActiveDocumentChanged;
        public event DocumentEventHandler DocumentActivated;
        public event DocumentCancelEventHandler DocumentClosing;
        public event DocumentEventHandler DocumentInserted;

        /// <summary>A new array on every call, so callers may remove documents while going through it.</summary>
        public NUIDocument[] Documents { get { return documents.ToArray(); } }

        public NUIDocument ActiveDocument
        {
            get { return documents.FirstOrDefault(d => d.Page == Tabs.SelectedTab); }
            set { Tabs.SelectedTab = value.Page; RaiseActiveDocumentChanged(); }
        }

        public bool ShowCloseOnEachTab
        {
            get { return Tabs.DrawMode == TabDrawMode.OwnerDrawFixed; }
            set
            {
                Tabs.DrawMode = value ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                Tabs.Padding = new Point(value ? 6 + CloseButtonWidth : 6, 3);
            }
        }

        /// <summary>Shows the document's control on a new tab and makes it the active document.</summary>
        public void AddDocument(NUIDocument document)
        {
            if (document.Client != null) document.Page.Controls.Add(document.Client);
            documents.Add(document);
            Tabs.TabPages.Add(document.Page);
            DocumentInserted?.Invoke(this, new DocumentEventArgs(document));
            ActiveDocument = document;
        }

        /// <summary>Takes the document's tab away, showing the page of the tab left selected; its control is detached, not disposed.</summary>
        public void RemoveDocument(NUIDocument document)
        {
            if (!documents.Remove(document)) return;
            if (document.Client != null && document.Client.Parent == document.Page) document.Page.Controls.Remove(document.Client);
            Tabs.TabPages.Remove(document.Page);
            // Mono keeps the index of a removed middle tab selected without showing the page that now holds it.
            Tabs.SelectedTab?.Show();
            RaiseActiveDocumentChanged();
        }

        public NUIDocument GetDocumentByText(string text)
        {
            return documents.FirstOrDefault(d => d.Text == text);
        }

        private void RaiseActiveDocumentChanged()
        {
            NUIDocument active = ActiveDocument;
            if (active == lastActive) return;
            lastActive = active;
            ActiveDocumentChanged?.Invoke(this, new DocumentEventArgs(active));
            if (active != null) DocumentActivated?.Invoke(this, new DocumentEventArgs(active));
        }

        private Rectangle CloseButtonBounds(int index)
        {
            Rectangle tab = Tabs.GetTabRect(index);
            return new Rectangle(tab.Right - CloseButtonWidth - 2, tab.Y, CloseButtonWidth, tab.Height);
        }

        private void DrawTab(object sender, DrawItemEventArgs e)
        {
            Rectangle close = CloseButtonBounds(e.Index);
            Rectangle text = new Rectangle(e.Bounds.X, e.Bounds.Y, close.X - e.Bounds.X, e.Bounds.Height);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            TextRenderer.DrawText(e.Graphics, Tabs.TabPages[e.Index].Text, Tabs.Font, text, Tabs.ForeColor, flags);
            TextRenderer.DrawText(e.Graphics, "x", Tabs.Font, close, Tabs.ForeColor, flags);
        }

        /// <summary>A click on a tab's close button asks DocumentClosing, then removes the document.</summary>
        private void ClickCloseButton(object sender, MouseEventArgs e)
        {
            if (!ShowCloseOnEachTab || e.Button != MouseButtons.Left) return;
            for (int index = 0; index < Tabs.TabCount; index++)
            {
                if (!CloseButtonBounds(index).Contains(e.Location)) continue;
                NUIDocument document = documents.First(d => d.Page == Tabs.TabPages[index]);
                DocumentCancelEventArgs closing = new DocumentCancelEventArgs(document);
                DocumentClosing?.Invoke(this, closing);
                if (!closing.Cancel) RemoveDocument(document);
                return;
            }
        }
    }

    /// <summary>Hosts the document manager, filling the given form or container control.</summary>
    public class NDockManager : Component
    {
        public NDockManager(Control host)
        {
            DocumentManager = new NDocumentManager();
            DocumentStyle = new NDocumentStyleBag(DocumentManager.Tabs);
            host.Controls.Add(DocumentManager.Tabs);
            DocumentManager.Tabs.BringToFront();
        }

        public NDocumentManager DocumentManager { get; }
        public NDocumentStyleBag DocumentStyle { get; }
        public NPalette Palette { get; set; } = new NPalette();

        public void ApplyPalette(NPalette palette)
        {
            NPalette.Apply(palette, DocumentManager.Tabs);
        }
    }

    /// <summary>Saves the titles of the open documents to a file and loads them back as documents without controls.</summary>
    public class NDockingFrameworkState
    {
        private const string Header = "NDockingFrameworkState documents";
        private readonly NDockManager manager;

        public NDockingFrameworkState(NDockManager manager)
        {
            this.manager = manager;
        }

        public PersistencyFormat Format { get; set; }

        public void Save(string file)
        {
            File.WriteAllLines(file, new[] { Header }.Concat(manager.DocumentManager.Documents.Select(d => d.Text)));
        }

        /// <summary>Replaces the open documents with the saved titles; a missing, empty or foreign file changes nothing.</summary>
        public void Load(string file)
        {
            if (!File.Exists(file)) return;
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0 || lines[0] != Header) return;
            NDocumentManager documentManager = manager.DocumentManager;
            foreach (NUIDocument document in documentManager.Documents)
                documentManager.RemoveDocument(document);
            foreach (string title in lines.Skip(1))
                documentManager.AddDocument(new NUIDocument(title, -1, null));
        }
    }
}
