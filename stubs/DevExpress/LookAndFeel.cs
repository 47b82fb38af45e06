// Stand-in for DevExpress.LookAndFeel, which no package registry serves. A skin here is only its
// name: the active one is kept and checked in the Skins menu; nothing is repainted.
namespace DevExpress.LookAndFeel;

public class UserLookAndFeel
{
    public static readonly string[] SkinNames = { "Office 2016 Colorful", "Office 2016 Dark", "Office 2019 Black", "Basic" };

    public static UserLookAndFeel Default { get; } = new();

    public string ActiveSkinName { get; private set; } = SkinNames[0];

    public void SetSkinStyle(string skinName)
    {
        ActiveSkinName = skinName;
    }
}
