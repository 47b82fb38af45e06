// Stand-in for DevExpress.XtraBars, which no package registry serves, built on System.Windows.Forms:
// when its init ends, the bar manager builds a MenuStrip from its main menu in the top dock control
// and a StatusStrip from its status bar in the bottom one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraBars;

public enum BarDockStyle
{
    None,
    Left,
    Top,
    Right,
    Bottom,
    Standalone
}

public enum BarCanDockStyle
{
    Floating = 1,
    Left = 2,
    Top = 4,
    Right = 8,
    Bottom = 16,
    Standalone = 32,
    All = 63
}

public enum BarStaticItemSize
{
    None,
    Content,
    Spring
}

public class BarManager : Component, ISupportInitialize
{
    public List<Bar> Bars { get; } = new();
    public List<BarDockControl> DockControls { get; } = new();
    public List<BarItem> Items { get; } = new();
    public Form Form { get; set; }
    public SharedImageCollection Images { get; set; }
    public Bar MainMenu { get; set; }
    public Bar StatusBar { get; set; }
    public int MaxItemId { get; set; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
        var menu = new MenuStrip { Dock = DockStyle.Fill };
        // MainMenu, StatusBar and a top and a bottom dock control must all be set before EndInit,
        // or this stub throws; a DevExpress bar manager works without a main menu or status bar.
        menu.Items.AddRange(MainMenu.LinksPersistInfo.Select(link => link.Item.CreateToolStripItem(true)).ToArray());
        DockControls.First(control => control.Dock == DockStyle.Top).Controls.Add(menu);
        Form.MainMenuStrip = menu;

        var status = new StatusStrip { Dock = DockStyle.Fill, ShowItemToolTips = true, SizingGrip = StatusBar.OptionsBar.DrawSizeGrip };
        status.Items.AddRange(StatusBar.LinksPersistInfo.Select(link => link.Item.CreateToolStripItem(false)).ToArray());
        DockControls.First(control => control.Dock == DockStyle.Bottom).Controls.Add(status);
    }
}

public class BarDockControl : Control
{
    public BarManager Manager { get; set; }
}

public class Bar
{
    public string BarName { get; set; }
    /// <summary>
    /// DockCol, DockRow, DockStyle and CanDockStyle are only stored; the bars always sit in the top
    /// and bottom strips and can't be dragged or floated as in DevExpress.
    /// </summary>
    public int DockCol { get; set; }
    public int DockRow { get; set; }
    public BarDockStyle DockStyle { get; set; }
    public BarCanDockStyle CanDockStyle { get; set; }
    public List<LinkPersistInfo> LinksPersistInfo { get; } = new();
    public BarOptions OptionsBar { get; } = new();
    public string Text { get; set; }
}

public class BarOptions
{
    public bool AllowQuickCustomization { get; set; }
    public bool DisableClose { get; set; }
    public bool DisableCustomization { get; set; }
    public bool DrawDragBorder { get; set; }
    public bool DrawSizeGrip { get; set; }
    public bool MultiLine { get; set; }
    public bool UseWholeRow { get; set; }
}

public class LinkPersistInfo
{
    public LinkPersistInfo(BarItem item)
    {
        Item = item;
    }

    public BarItem Item { get; }
}

public class BarShortcut
{
    public BarShortcut(Keys key)
    {
        Key = key;
    }

    public Keys Key { get; }
}

public class BarItemImageOptions
{
    public int ImageIndex { get; set; }
}

/// <summary>
/// A menu or status bar entry; Caption and Enabled show at once on the item built from it.
/// </summary>
public class BarItem
{
    private string _caption;
    private bool _enabled = true;
    private ToolStripItem _toolStripItem;

    public string Caption
    {
        get => _caption;
        set
        {
            _caption = value;
            if (_toolStripItem != null)
            {
                _toolStripItem.Text = value;
            }
        }
    }

    public bool Enabled
    {
        get => _enabled;
        set
        {
            _enabled = value;
            if (_toolStripItem != null)
            {
                _toolStripItem.Enabled = value;
            }
        }
    }

    public int Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// ImageIndex is kept but no image is drawn on the built item, unlike DevExpress, which shows
    /// that image from the manager's Images.
    /// </summary>
    public BarItemImageOptions ImageOptions { get; } = new();
    public SuperToolTip SuperTip { get; set; }

    public event EventHandler ItemClick;

    internal ToolStripItem CreateToolStripItem(bool inMenu)
    {
        _toolStripItem = Create(inMenu);
        _toolStripItem.Name = Name;
        _toolStripItem.Text = _caption;
        _toolStripItem.Enabled = _enabled;
        // A super tip becomes plain tooltip text, its items' texts one per line, with none of the
        // title styling DevExpress draws.
        _toolStripItem.ToolTipText = SuperTip == null ? null : string.Join(Environment.NewLine, SuperTip.Items.Select(item => item.Text));
        _toolStripItem.Click += (sender, e) => ItemClick?.Invoke(this, EventArgs.Empty);
        return _toolStripItem;
    }

    protected virtual ToolStripItem Create(bool inMenu)
    {
        return inMenu ? new ToolStripMenuItem() : new ToolStripButton();
    }
}

public class BarButtonItem : BarItem
{
    public BarShortcut ItemShortcut { get; set; }

    protected override ToolStripItem Create(bool inMenu)
    {
        var item = base.Create(inMenu);
        if (item is ToolStripMenuItem menuItem && ItemShortcut != null)
        {
            menuItem.ShortcutKeys = ItemShortcut.Key;
        }

        return item;
    }
}

public class BarStaticItem : BarItem
{
    public BarStaticItemSize AutoSize { get; set; }

    protected override ToolStripItem Create(bool inMenu)
    {
        return new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring, TextAlign = ContentAlignment.MiddleLeft };
    }
}

public class BarSubItem : BarItem
{
    public List<LinkPersistInfo> LinksPersistInfo { get; } = new();

    protected override ToolStripItem Create(bool inMenu)
    {
        var item = new ToolStripMenuItem();
        item.DropDownItems.AddRange(LinksPersistInfo.Select(link => link.Item.CreateToolStripItem(true)).ToArray());
        return item;
    }
}

/// <summary>
/// A menu of the skin names, the active one checked; a click makes that skin active.
/// </summary>
public class SkinBarSubItem : BarItem
{
    protected override ToolStripItem Create(bool inMenu)
    {
        var item = new ToolStripMenuItem();
        foreach (var name in UserLookAndFeel.SkinNames)
        {
            item.DropDownItems.Add(name, null, (sender, e) => UserLookAndFeel.Default.SetSkinStyle(name));
        }

        item.DropDownOpening += (sender, e) =>
        {
            foreach (ToolStripMenuItem skin in item.DropDownItems)
            {
                skin.Checked = skin.Text == UserLookAndFeel.Default.ActiveSkinName;
            }
        };
        return item;
    }
}
