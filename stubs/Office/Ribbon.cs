// Stand-in for the VSTO ribbon (Microsoft.Office.Tools.Ribbon, Microsoft.Office.Core): the
// controls the add-in's ribbon uses, kept as plain objects, and PerformLoad, Select and
// PerformClick for a host to raise what Outlook raises when a window opens or the user acts.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular,
        RibbonControlSizeLarge
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public abstract class RibbonComponent
    {
        public string Name { get; set; }
        public string Label { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonControl : RibbonComponent
    {
        public bool ShowLabel { get; set; } = true;
    }

    public class RibbonTab : RibbonComponent
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        /// <summary>
        /// Controls can be added at any time in this stub; in VSTO a group's items are fixed once
        /// the ribbon has loaded.
        /// </summary>
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonButton : RibbonControl
    {
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public string OfficeImageId { get; set; }
        public string ScreenTip { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;

        /// <summary>What a click of the user raises.</summary>
        public void PerformClick()
        {
            if (Click != null) Click(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonMenu : RibbonControl
    {
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }
        public bool Dynamic { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        /// <summary>
        /// Changes here are never checked against Dynamic; VSTO allows them after load only when
        /// Dynamic is true.
        /// </summary>
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }
        public object Tag { get; set; }
        public string OfficeImageId { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        private int m_Selected;
        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
        public event RibbonControlEventHandler SelectionChanged;

        public int SelectedItemIndex
        {
            get { return Items.Count == 0 ? -1 : m_Selected; }
            set
            {
                if (value < 0 || value >= Items.Count) throw new ArgumentOutOfRangeException("value");
                m_Selected = value;
            }
        }

        public RibbonDropDownItem SelectedItem
        {
            get { return Items.Count == 0 ? null : Items[m_Selected]; }
        }

        /// <summary>What a choice of the user raises.</summary>
        public void Select(int index)
        {
            SelectedItemIndex = index;
            if (SelectionChanged != null) SelectionChanged(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonLabel CreateRibbonLabel() { return new RibbonLabel(); }
        public RibbonDropDown CreateRibbonDropDown() { return new RibbonDropDown(); }
        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
        }

        public RibbonFactory Factory { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        /// <summary>What Outlook raises when it shows the ribbon in a new window.</summary>
        public void PerformLoad()
        {
            if (Load != null) Load(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonCollectionBase
    {
        public RibbonCollectionBase(RibbonFactory factory)
        {
        }
    }
}
