// Stand-in for DevExpress.XtraEditors.Controls, which no package registry serves.
namespace DevExpress.XtraEditors.Controls;

public enum PictureSizeMode
{
    Clip,
    Stretch,
    Zoom,
    Squeeze
}
