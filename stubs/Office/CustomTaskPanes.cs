// Stands in for VSTO custom task panes (Microsoft.Office.Tools). The host hands the collection
// the control the panes are shown in (null shows nothing); a visible pane fills it, Width sizes it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IDisposable
    {
        private readonly Control host;
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public CustomTaskPaneCollection(Control host)
        {
            this.host = host;
        }

        public int Count { get { return panes.Count; } }

        public CustomTaskPane this[int index] { get { return panes[index]; } }

        public CustomTaskPane Add(UserControl control, string title, object window)
        {
            CustomTaskPane pane = new CustomTaskPane(host, control, title, window);
            panes.Add(pane);
            return pane;
        }

        /// <summary>Removes the pane and disposes its control.</summary>
        public void Remove(CustomTaskPane customTaskPane)
        {
            panes.Remove(customTaskPane);
            customTaskPane.Control.Dispose();
        }

        public void RemoveAt(int index)
        {
            Remove(panes[index]);
        }

        public void Dispose()
        {
            for (int i = panes.Count; --i >= 0; )
            {
                RemoveAt(i);
            }
        }
    }

    public class CustomTaskPane
    {
        private readonly Control host;

        internal CustomTaskPane(Control host, UserControl control, string title, object window)
        {
            this.host = host;
            Control = control;
            Title = title;
            Window = window;
            control.Visible = false;
            control.Dock = DockStyle.Fill;
            if (host != null)
            {
                host.Controls.Add(control);
            }
        }

        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public object Window { get; private set; }

        /// <summary>
        /// Width and Visible are write-only in this stub, unlike VSTO, where both properties can
        /// also be read.
        /// </summary>
        public int Width
        {
            set
            {
                Control.Width = value;
                if (host != null)
                {
                    host.Width = value;
                }
            }
        }

        public bool Visible
        {
            set
            {
                Control.Visible = value;
                if (value)
                {
                    Control.BringToFront();
                }
                if (host != null)
                {
                    host.Visible = value;
                }
            }
        }
    }
}
