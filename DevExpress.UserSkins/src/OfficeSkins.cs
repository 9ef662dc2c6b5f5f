/*
 * Registers three named skins with the default skin manager, each created from this assembly with
 * the "SkinData." prefix.
 */
using System.Reflection;

using DevExpress.Skins;
using DevExpress.Skins.Info;

namespace DevExpress.UserSkins {
    public class OfficeSkins {
        public static void Register() {
            // All three creators share the same assembly and prefix, so only the skin name tells
            // them apart.
            SkinManager.Default.RegisterSkin(new SkinBlobXmlCreator("Office 2007 Blue", "SkinData.", typeof(OfficeSkins).Assembly, null));
			SkinManager.Default.RegisterSkin(new SkinBlobXmlCreator("Office 2007 Black", "SkinData.", typeof(OfficeSkins).Assembly, null));
			SkinManager.Default.RegisterSkin(new SkinBlobXmlCreator("Office 2007 Silver", "SkinData.", typeof(OfficeSkins).Assembly, null));
        }
    }
}
