// Stand-in for DevExpress.XtraEditors, which no package registry serves, built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors;

public class XtraForm : Form
{
    protected override void OnLoad(EventArgs e)
    {
        var location = Location;
        base.OnLoad(e);
        // Windows places the form before Load, so a place set in Load stands; Mono places it after.
        if (Location != location)
        {
            StartPosition = FormStartPosition.Manual;
        }
    }
}

public static class XtraMessageBox
{
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // Shows the plain system message box rather than a DevExpress skinned one, so the chosen
        // skin never applies to it.
        return MessageBox.Show(text, caption, buttons, icon);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
        MessageBoxDefaultButton defaultButton)
    {
        return MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }
}

public class PanelControl : Panel, ISupportInitialize
{
    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
}

/// <summary>
/// Shows a picture centred; Squeeze shrinks a larger one to fit. Ctrl + mouse wheel zooms when allowed.
/// </summary>
public class PictureEdit : Control
{
    private Image _image;
    private float _zoom = 1;

    public PictureEdit()
    {
        AllowDrop = true;
        DoubleBuffered = true;
        ResizeRedraw = true;
    }

    public RepositoryItemPictureEdit Properties { get; } = new();

    public Image Image
    {
        get => _image;
        set
        {
            _image = value;
            _zoom = 1;
            Invalidate();
        }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        // The wheel goes to the focused control.
        Focus();
        base.OnMouseEnter(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        if (Properties.AllowZoomOnMouseWheel == DefaultBoolean.True && ModifierKeys == Keys.Control)
        {
            _zoom *= e.Delta > 0 ? 1.25f : 0.8f;
            Invalidate();
        }

        base.OnMouseWheel(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_image == null)
        {
            return;
        }

        var scale = _zoom;
        if (Properties.SizeMode == PictureSizeMode.Squeeze)
        {
            scale *= Math.Min(1, Math.Min((float)ClientSize.Width / _image.Width, (float)ClientSize.Height / _image.Height));
        }

        var width = _image.Width * scale;
        var height = _image.Height * scale;
        e.Graphics.DrawImage(_image, (ClientSize.Width - width) / 2, (ClientSize.Height - height) / 2, width, height);
    }
}

public class RepositoryItemPictureEdit
{
    public DefaultBoolean AllowZoomOnMouseWheel { get; set; }
    /// <summary>
    /// ReadOnly is stored but never read, since this control has none of the context menu for
    /// loading, pasting or saving that a DevExpress PictureEdit offers.
    /// </summary>
    public bool ReadOnly { get; set; }
    public PictureSizeMode SizeMode { get; set; }
}
