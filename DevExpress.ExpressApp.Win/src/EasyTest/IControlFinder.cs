/*
 * Finds a control on the active form by control type name and caption, and returns it untyped.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win.EasyTest {
    public interface IControlFinder {
        Object Find(Form activeForm, string contolType, string caption);
    }
}
