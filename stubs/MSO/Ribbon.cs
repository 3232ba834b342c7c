// Stand-in for the Office add-in framework (ObroVik.MSO): ribbon components, delegates and enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace ObroVik.MSO {
    public delegate void OBDELIXEvents_EventHandler(object sender, EventArgs e);
    public delegate void OBDELIXRibbonBeforeCreate_EventHandler(object sender, string ribbonId);
    public delegate void OBDELIXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void OBDELIXHostWindow_EventHandler(object sender, object hostObj, object window);
    public delegate void OBDELIXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    public enum OBDELIXRibbons { msrExcelWorkbook }
    public enum OBDELIXRibbonXControlSize { Regular, Large }
    public enum OBDELIXRibbonXItemSize { Normal, Large }
    public enum OBDELIXOfficeHostApp { ohaExcel }

    public interface IRibbonControl { string Id { get; } }
    public interface IADXRibbonComponent { bool Enabled { get; set; } }

    public class OBDELIXCommandBarControl : Component {
        public bool Enabled { get; set; } = true;
    }

    // The control Office hands to an action callback.
    class RibbonControl : IRibbonControl {
        public string Id { get; set; }
    }

    public class OBDELIXRibbonComponent : Component, IADXRibbonComponent {
        public OBDELIXRibbonComponent(IContainer container) { container.Add(this); }

        public string Id { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Shared { get; set; }
        public OBDELIXRibbons Ribbons { get; set; }
        public OBDELIXRibbonXControlSize Size { get; set; }
        public OBDELIXRibbonXItemSize ItemSize { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public string KeyTip { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Icon Glyph { get; set; }
        public List<OBDELIXRibbonComponent> Controls { get; } = new List<OBDELIXRibbonComponent>();
        public event OBDELIXRibbonOnAction_EventHandler OnClick;

        internal void Click() => OnClick?.Invoke(this, new RibbonControl { Id = Id }, false);

        // This control and its children as customUI XML: OBDELIXRibbonSplitButton gives <splitButton>.
        internal XElement Xml(XNamespace ns) {
            var name = GetType().Name.Substring("OBDELIXRibbon".Length);
            var e = new XElement(ns + (char.ToLowerInvariant(name[0]) + name.Substring(1)),
                new XAttribute("id", Id ?? ""), new XAttribute("label", Caption ?? ""), new XAttribute("enabled", Enabled ? "true" : "false"));
            if (Size == OBDELIXRibbonXControlSize.Large) {
                e.Add(new XAttribute("size", "large"));
            }
            if (!string.IsNullOrEmpty(KeyTip)) {
                e.Add(new XAttribute("keytip", KeyTip));
            }
            e.Add(Controls.Select(c => c.Xml(ns)));
            return e;
        }
    }

    public class OBDELIXRibbonTab : OBDELIXRibbonComponent { public OBDELIXRibbonTab(IContainer container) : base(container) { } }
    public class OBDELIXRibbonGroup : OBDELIXRibbonComponent { public OBDELIXRibbonGroup(IContainer container) : base(container) { } }
    public class OBDELIXRibbonBox : OBDELIXRibbonComponent { public OBDELIXRibbonBox(IContainer container) : base(container) { } }
    public class OBDELIXRibbonButton : OBDELIXRibbonComponent { public OBDELIXRibbonButton(IContainer container) : base(container) { } }
    public class OBDELIXRibbonMenu : OBDELIXRibbonComponent { public OBDELIXRibbonMenu(IContainer container) : base(container) { } }
    public class OBDELIXRibbonSplitButton : OBDELIXRibbonComponent { public OBDELIXRibbonSplitButton(IContainer container) : base(container) { } }
}
