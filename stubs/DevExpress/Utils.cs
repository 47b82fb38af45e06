// Stand-in for DevExpress.Utils, which no package registry serves. No images ship, so the image
// collection only keeps its key names.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils;

public enum DefaultBoolean
{
    True,
    False,
    Default
}

public class SuperToolTip
{
    public List<ToolTipItem> Items { get; } = new();
}

public class ToolTipItem
{
    public string Text { get; set; }
    public int LeftIndent { get; set; }
}

public class ToolTipTitleItem : ToolTipItem
{
}

public class SharedImageCollection : Component, ISupportInitialize
{
    public ImageCollection ImageSource { get; } = new();
    public Control ParentControl { get; set; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
}

public class ImageCollection : ISupportInitialize
{
    public ImageCollectionStreamer ImageStream { get; set; }
    public ImageKeyNames Images { get; } = new();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
}

public class ImageKeyNames : Dictionary<int, string>
{
    public void SetKeyName(int index, string name)
    {
        this[index] = name;
    }
}

/// <summary>
/// Carries no image data in this stub, while in DevExpress it holds the collection's serialized
/// images.
/// </summary>
public class ImageCollectionStreamer
{
}
