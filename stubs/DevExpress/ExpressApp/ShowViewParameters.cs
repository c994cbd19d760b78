// Stand-in for the DevExpress XAF framework (not available here): how a view asked for by an action is shown.
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp
{
    public struct TemplateContext
    {
        private readonly string name;
        public TemplateContext(string name) { this.name = name; }
        public string Name { get { return name; } }

        public static readonly TemplateContext View = new TemplateContext("View");
        public static readonly TemplateContext ApplicationWindow = new TemplateContext("ApplicationWindow");
        public static readonly TemplateContext NestedFrame = new TemplateContext("NestedFrame");

        public override string ToString() { return name; }
    }

    public enum TargetWindow { Default, Current, NewWindow, NewModalWindow }

    public class ShowViewParameters
    {
        public ShowViewParameters() { Controllers = new List<Controller>(); CreateAllControllers = true; }
        public ShowViewParameters(View view) : this() { CreatedView = view; }

        public View CreatedView { get; set; }
        public TargetWindow TargetWindow { get; set; }
        public TemplateContext Context { get; set; }
        public bool CreateAllControllers { get; set; }
        public List<Controller> Controllers { get; private set; }
    }

    public class ShowViewSource
    {
        public ShowViewSource(Frame sourceFrame, ActionBase sourceAction)
        {
            SourceFrame = sourceFrame;
            SourceAction = sourceAction;
        }
        public Frame SourceFrame { get; private set; }
        public ActionBase SourceAction { get; private set; }
    }

    public abstract class ShowViewStrategyBase
    {
        protected ShowViewStrategyBase(XafApplication application) { Application = application; }
        public XafApplication Application { get; private set; }
        public abstract void ShowView(ShowViewParameters parameters, ShowViewSource showViewSource);
    }
}
