/*
 * A WinForms panel that also carries a PanelType value.
 */
namespace ObroVik.AddIns.ObdelixControls {
    public class Panel : System.Windows.Forms.Panel {
        public PanelType PanelType { get; set; }
    }
}
