/*
 * A page appearance that builds its AppearanceObjects two ways. With notifications suppressed it
 * returns a plain object chained to the given parent. Otherwise it returns an object whose Changed
 * event calls the base handler.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraTab;

namespace DevExpress.XtraLayout {
    public class LayoutPageAppearance :  PageAppearance {


        protected override AppearanceObject CreateAppearance(bool suppressNotifications, AppearanceObject parent) {
            if(suppressNotifications) return new AppearanceObject(parent);
            AppearanceObject app = new AppearanceObject(this, new AppearanceObject());
            app.Changed += new EventHandler(base.OnApperanceChanged);
            return app;
        }
    }
}
